/*
 * Supplies read-only values for a help view. Application metadata and the icon come from
 * ApplicationHelper each time a property is read, and the three path properties return readonly
 * fields fixed at declaration.
 */
using DotNet_Windows_UI.Common;
using System;
using System.Windows.Media.Imaging;

namespace DotNet_Windows_UI.ViewModels
{
    public class HelpViewModel : BindableBase
    {
        /// <summary>
        /// A pack URI that resolves to an image resource built into the application.
        /// </summary>
        private readonly string _collageImagePath = @"pack://application:,,,/;component/Images/Additional/Collage.png";
        private readonly string _dotNetSdkPath = string.Empty;
        private readonly string _manualFilePath = string.Empty;
        private readonly string _nativeSdkPath = string.Empty;

        public HelpViewModel()
        {
        }

        public BitmapImage ApplicationIcon => ApplicationHelper.GetApplicationIcon();

        public string Build => ApplicationHelper.GetProductBuildVersion();
        /// <summary>
        /// Builds a new BitmapImage from the pack URI on every read, so each binding evaluation
        /// loads its own copy.
        /// </summary>
        public BitmapImage CollageImage => new BitmapImage(new Uri(_collageImagePath));

        public string Configuration => ApplicationHelper.GetConfiguration();
        public string Copyright => ApplicationHelper.GetCopyright();
        public string DotNetSdkPath => _dotNetSdkPath;
        public string ManualFilePath => _manualFilePath;
        public string NativeSdkPath => _nativeSdkPath;
        public string PrereleaseLabel => ApplicationHelper.GetPrereleaseLabel();

        public string Product => ApplicationHelper.GetProductName();

        public string ShortVersion => ApplicationHelper.GetProductVersion();
        public string Trademark => ApplicationHelper.GetTrademark();
    }
}
