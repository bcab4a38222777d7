/*
 * Lets XAML bind to the list of values of the enum type given as EnumType.
 */
using System;
using System.Linq;
using System.Windows.Markup;

namespace DotNet_Windows_UI.Common
{
    public class EnumCollectionExtension : MarkupExtension
    {
        /// <summary>
        /// Used when EnumType is set as a property; the enum check then happens only in
        /// ProvideValue.
        /// </summary>
        public EnumCollectionExtension()
        { _enumType = null; }

        public EnumCollectionExtension(Type enumType)
        {
            if (enumType == null || !enumType.IsEnum)
            {
                throw new ArgumentException("EnumType must be an enum type");
            }

            _enumType = enumType;
        }

        public Type EnumType
        {
            get { return _enumType; }
            set { _enumType = value; }
        }
        Type _enumType;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (EnumType == null || !EnumType.IsEnum)
            {
                throw new ArgumentException("EnumType must be an enum type");
            }

            // Returns the values boxed as Enum, ordered by their underlying numeric value.
            return Enum.GetValues(EnumType).Cast<Enum>().ToList();
        }
    }
}
