/*
 * Turns a byte network status bound from the UI into a WPF brush. The byte is cast to ePanelStatus
 * and handed, together with the main form's colorInfo, to MainGuiHelper.PanelColor. The resulting
 * System.Drawing color is then copied channel by channel into a Media brush. Only this one
 * direction is supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Drawing;
using System.Windows.Media;
using Brarenix.Musketeer.Shared.ACEntities;
using System.Windows.Controls;
using Brarenix.Musketeer.Shared.SharedResources;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    [ValueConversion(typeof(byte), typeof(System.Windows.Media.SolidColorBrush))]
    public class NetworkStatusToBrushConverter : System.Windows.Data.IValueConverter
    {

        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {

                // Unboxing needs a boxed byte exactly, so a boxed int or null throws and goes to
                // the catch below.
                byte networkStatus = (byte)value;
                System.Drawing.Color c = MainGuiHelper.PanelColor((ePanelStatus)networkStatus, Program.frmMainObj.colorInfo);
                var brush = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Color.FromArgb(c.A, c.R, c.G, c.B));
                return brush;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                // UnsetValue tells the binding that no value came back, so the target falls back
                // to its default.
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
