/*
 * Builds the guard screen in code and connects it to GuardScreenServicesProvider, whose events
 * provider is read once here, so it must be registered before the window is made. Access events
 * and connection changes arrive through that provider's callbacks and are queued onto the window's
 * thread. A connection change recolours the status text. An access event rebuilds the user
 * details, swaps the photo and adds a history line. All texts pass through Localize, which falls
 * back to the key itself, and closing the window disposes the events provider when it is
 * disposable.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Brarenix.GuardScreen.View
{
    /// <summary>
    /// The guard screen: the connection state, a door button and the last user who passed a reader
    /// with their photo and details, filled from the registered services.
    /// </summary>
    public class GuardScreenWindow : Window
    {
        private readonly TextBlock status = new TextBlock { Margin = new Thickness(4), FontWeight = FontWeights.Bold };
        private readonly Image photo = new Image { Width = 160, Height = 200, Margin = new Thickness(4) };
        private readonly StackPanel details = new StackPanel { Margin = new Thickness(4) };
        private readonly ListBox history = new ListBox { Margin = new Thickness(4), Height = 150 };

        public GuardScreenWindow()
        {
            var services = GuardScreenServicesProvider.Instance;
            Width = 640;
            Height = 480;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;

            // The door button reads ToolbarService on each click, so a toolbar registered after
            // the window opens still works.
            var door = new Button { Content = services.Localize("DoorManual"), Margin = new Thickness(4), Padding = new Thickness(8, 2, 8, 2) };
            door.Click += (s, e) => services.ToolbarService?.OpenDoor();

            var top = new DockPanel();
            DockPanel.SetDock(door, Dock.Right);
            top.Children.Add(door);
            top.Children.Add(status);

            var user = new DockPanel();
            user.Children.Add(photo);
            user.Children.Add(details);

            var root = new DockPanel();
            DockPanel.SetDock(top, Dock.Top);
            DockPanel.SetDock(history, Dock.Bottom);
            root.Children.Add(top);
            root.Children.Add(history);
            root.Children.Add(user);
            Content = root;

            var events = services.EventsProvider;
            if (events != null)
            {
                // BeginInvoke queues the update on the window's dispatcher and returns at once, so
                // the callbacks can be raised off the UI thread without touching controls there.
                events.AccessEvent = e => Dispatcher.BeginInvoke(new Action(() => ShowEvent(e)));
                events.ConnectionEvent = e => Dispatcher.BeginInvoke(new Action(() => ShowStatus(e)));
            }
            // This disposes the provider captured above, not whatever is registered when the
            // window closes.
            Closed += (s, e) => (events as IDisposable)?.Dispose();
        }

        private void ShowStatus(SystemStatusEventDTO e)
        {
            status.Text = e.Status;
            status.Foreground = e.Connected ? Brushes.Green : Brushes.Red;
        }

        private void ShowEvent(GuradScreenUserEventDTO e)
        {
            var services = GuardScreenServicesProvider.Instance;
            // Details are rebuilt for each event, so only the latest user shows, while history
            // keeps earlier events.
            details.Children.Clear();
            Action<string, string> line = (key, value) =>
                details.Children.Add(new TextBlock { Text = services.Localize(key) + ": " + value });
            Func<bool, string> yesNo = b => services.Localize(b ? "Yes" : "No");

            line("FirstName", e.FirstName);
            line("LastName", e.LastName);
            line("UserNumber", e.UserNumber.ToString());
            line("Department", e.Department);
            line("AccessGroup", e.AccessGroup);
            line("Handicapped", yesNo(e.Handicapped));
            line("Extended", yesNo(e.Extended));
            line("Antipassback", e.Antipassback);
            line("OutputGroup", e.OutputGroup);
            photo.Source = ToImage(e.Pic);

            if (e.EventDetails != null)
            {
                // Insert at 0 puts the newest event on top; the {0:g} format gives short date and
                // short time in the current culture.
                history.Items.Insert(0, string.Format("{0:g}  {1}  {2} {3}", e.EventDetails.Date,
                    e.EventDetails.EventDescription, e.FirstName, e.LastName));
            }
        }

        private static ImageSource ToImage(byte[] bytes)
        {
            // A null or empty Pic clears the photo, because Source becomes null.
            if (bytes == null || bytes.Length == 0)
                return null;
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad decodes the whole stream inside EndInit. A bad image therefore throws
                // there, and the catch turns it into no photo.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = new MemoryStream(bytes);
                image.EndInit();
                return image;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
