/*
 * Binding converter that looks up a localized string in the shared Strings resources. It uses the
 * bound value as the resource key or, when that value is empty, the converter parameter. It works
 * one way only.
 */
using System;
using System.Globalization;
using System.Resources;
using System.Windows.Data;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    [ValueConversion(typeof(string), typeof(string))]
    public class TextLocalizationConverter : IValueConverter
    {
        private static ResourceManager ResourceManager { get; } = Strings.ResourceManager;

      
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string text = value as string;

            // For example, a null value with parameter "strSuccess" looks up "strSuccess"; if both
            // are empty or whitespace, the result is null.
            if (string.IsNullOrWhiteSpace(text))
                text = parameter as string;

            if (string.IsNullOrWhiteSpace(text)) 
                return null;

            try
            {
                // Uses the binding's culture; a key with no entry gives null.
                return ResourceManager.GetString(text, culture);
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
