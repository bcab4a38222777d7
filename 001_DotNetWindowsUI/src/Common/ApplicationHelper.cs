using System;
using System.IO;
using System.Reflection;
using System.Windows.Media.Imaging;

namespace DotNet_Windows_UI.Common
{
    public static class ApplicationHelper
    {
        private static readonly string _appicationIconPath = "pack://application:,,,/;component/Images/Icons/Thorlabs_Icon.png";
        private static readonly string _pathCopyright = _pathRoot + _propertyNameCopyright;
        private static readonly string _pathProduct = _pathRoot + _propertyNameProduct;
        private static readonly string _pathTrademark = _pathRoot + _propertyNameTrademark;
        private static readonly string _pathRoot = "ApplicationInfo/";
        private static readonly string _prereleaseLabel = string.Empty;
        private static readonly int _productMajorVersion = 1;
        private static readonly int _productMinorVersion = 6;
        private static readonly int _productRevisionVersion = 3;
        private static readonly int _productBuildNumber = 26681;
        private static readonly string _propertyNameCopyright = "Copyright";
        private static readonly string _propertyNameProduct = "Product";
        private static readonly string _propertyNameTrademark = "Trademark";

        public static BitmapImage GetApplicationIcon()
        {
            return new BitmapImage(new Uri(_appicationIconPath));
        }

        public static string GetApplicationPath()
        {
            // Uses the location of the assembly holding this class, so the result is the folder
            // this code was loaded from.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        public static string GetCalibrationPath()
        {
            // The Personal special folder is the user's Documents folder; Path.Combine only builds
            // the path and nothing is created here.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Thorlabs\XA\Calibration");
        }

        public static string GetConfiguration()
        {
            // Reports the process bitness, not the operating system's, so a 32-bit process on
            // 64-bit Windows yields "32-bit".
            return (Environment.Is64BitProcess ? "64" : "32") + "-bit";
        }

        public static string GetCopyright()
        {
            return CalculatePropertyValue<AssemblyCopyrightAttribute>(_propertyNameCopyright, _pathCopyright);
        }

        public static string GetDefaultLogPath()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), @"Thorlabs\XA\Logs");
        }

        public static string GetPrereleaseLabel()
        {
            return _prereleaseLabel;
        }

        public static string GetProductBuildVersion()
        {
            return _productBuildNumber.ToString();
        }

        public static string GetProductName()
        {
            return CalculatePropertyValue<AssemblyProductAttribute>(_propertyNameProduct, _pathProduct);
        }

        public static string GetProductVersion()
        {
            // The build number is left out, so with the fields as set this returns "1.6.3", and
            // GetProductBuildVersion returns "26681" separately.
            return $"{_productMajorVersion}.{_productMinorVersion}.{_productRevisionVersion}";
        }

        public static string GetTrademark()
        {
            return CalculatePropertyValue<AssemblyTrademarkAttribute>(_propertyNameTrademark, _pathTrademark);
        }

        /// <summary>
        /// Takes the first attribute of type T declared on the executing assembly, ignoring
        /// inherited ones, and reads its public instance property named propertyName by reflection;
        /// for example, AssemblyProductAttribute with "Product" yields that attribute's Product
        /// text. Returns an empty string when the attribute is absent or lacks the property, and
        /// null when the property's value is not a string.
        /// </summary>
        private static string CalculatePropertyValue<T>(string propertyName, string xpathQuery)
        {
            string value = string.Empty;
            object[] propertyValues = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false);
            if (propertyValues.Length > 0)
            {
                T propertyValue = (T)propertyValues[0];
                PropertyInfo propertyInfo = propertyValue.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
                if (propertyInfo is not null)
                {
                    value = propertyInfo.GetValue(propertyValues[0], null) as string;
                }
            }

            return value;
        }
    }
}
