using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Reporting.UI;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// Utility class to run a smooth animation change to a progress bar control.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1053:StaticHolderTypesShouldNotHaveConstructors")]
    public class ProgressBarSmoother
    {
        /// <summary>
        /// Attached property set on a ProgressBar; each change animates the bar's Value from the
        /// old to the new number instead of jumping.
        /// </summary>
        public static readonly DependencyProperty SmoothValueProperty =
            DependencyProperty.RegisterAttached("SmoothValue", typeof(double), typeof(ProgressBarSmoother),
                new PropertyMetadata(0.0, new PropertyChangedCallback(OnValueChanged)));

        private static readonly DependencyProperty LastAnimationProperty =
            DependencyProperty.RegisterAttached("LastAnimation", typeof(DoubleAnimation), typeof(ProgressBarSmoother));

        public static double GetSmoothValue(DependencyObject obj)
        {
            return (double)obj.GetValue(SmoothValueProperty);
        }

        public static void SetSmoothValue(DependencyObject obj, double value)
        {
            obj.SetValue(SmoothValueProperty, value);
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Each change animates over 250 ms; for example, going from 10 to 40 moves the bar
            // through the values in between during that time.
            DoubleAnimation animation = new DoubleAnimation((double)e.OldValue, (double)e.NewValue, TimeSpan.FromMilliseconds(250));
            // Setting compose to false results in the previous animation stopping or freezing
            // for a split second before getting the new animation. Setting it to true (compose)
            // makes sure the old is added to the new, so there won't be a visual skip.
            ProgressBar bar = d as ProgressBar;
            double target = (double)e.NewValue;
            animation.Completed += (s, args) =>
            {
                // Once the most recent animation ends, hold its final value and release the composed clocks.
                if (bar.GetValue(LastAnimationProperty) == animation)
                {
                    bar.Value = target;
                    bar.BeginAnimation(ProgressBar.ValueProperty, null);
                }
            };
            bar.SetValue(LastAnimationProperty, animation);
            bar.BeginAnimation(ProgressBar.ValueProperty, animation, HandoffBehavior.Compose);
        }
    }    
}
