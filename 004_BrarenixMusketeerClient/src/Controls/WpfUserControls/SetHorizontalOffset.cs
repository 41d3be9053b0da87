using System.Windows;
using System.Windows.Controls;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Custom dependency property handler.
    /// </summary>
    public class SetHorizontalOffset
    {
        /// <summary>
        /// ScrollViewer.HorizontalOffset is read-only, so this attached property lets the
        /// horizontal position be set from a binding or style. Default is 0.
        /// </summary>
        public static readonly DependencyProperty OffsetProperty =
            DependencyProperty.RegisterAttached("Offset", typeof(double), typeof(SetHorizontalOffset),
                new UIPropertyMetadata(0d, OnOffsetChanged));

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="obj">Current dependency object.</param>
        /// <returns>Current property value.</returns>
        public static double GetOffset(DependencyObject obj)
        {
            return (double)obj.GetValue(OffsetProperty);
        }

        /// <summary>
        /// Set the property value.
        /// </summary>
        /// <param name="obj">Current dependency object.</param>
        /// <param name="value">Value to set.</param>
        public static void SetOffset(DependencyObject obj, double value)
        {
            obj.SetValue(OffsetProperty, value);
        }

        /// <summary>
        /// Handles the Value changes.
        /// </summary>
        /// <param name="d">Current object.</param>
        /// <param name="e">Dependency property data.</param>
        private static void OnOffsetChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            // On anything other than a ScrollViewer the value is stored but has no effect.
            var ScrollViewer = d as ScrollViewer;
            if (ScrollViewer != null)
            {
                // Runs only when the value changes, so setting the same offset again does not
                // scroll back.
                ScrollViewer.ScrollToHorizontalOffset((double)e.NewValue);
            }
        }
    }
}
