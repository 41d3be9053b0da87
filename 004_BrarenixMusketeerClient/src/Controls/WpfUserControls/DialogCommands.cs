using System.Windows.Input;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The StaticResource for commands that relate to dialogs
    /// </summary>
    public class DialogCommands
    {
        /// <summary>
        /// These commands are shared by every dialog; replacing one through its setter affects only
        /// bindings resolved after the change.
        /// </summary>
        static RoutedCommand _cancelCommand = new RoutedCommand();
        static RoutedCommand _okCommand = new RoutedCommand();
        static RoutedCommand _newCommand = new RoutedCommand();


        /// <summary>
        /// Command for cancelling a dialog.
        /// </summary>
        public static RoutedCommand CancelCommand
        {
            // A command with no handler bound in a dialog stays disabled, because a RoutedCommand
            // is only executable where a CommandBinding handles it.
            get { return _cancelCommand; }
            set { _cancelCommand = value; }
        }


        /// <summary>
        /// Command for confirming a dialog.
        /// </summary>
        public static RoutedCommand OkCommand
        {
            get { return _okCommand; }
            set { _okCommand = value; }
        }

        /// <summary>
        /// Command for creating a new object.
        /// </summary>
        public static RoutedCommand NewCommand
        {
            get { return _newCommand; }
            set { _newCommand = value; }
        }

    }
}
