/*
 * Base window for modal pick-one dialogs. It holds the entity collection and the selected entity,
 * and sets itself as DataContext so XAML can bind to HeaderText, the collection and the OK/Cancel
 * commands. OK closes with DialogResult true and is enabled only while SelectedEntity is non-null.
 * Cancel always closes with DialogResult false.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public class WpfModalInputDialog : Window
    {
        /// <summary>
        /// A dependency property, so the header text can be bound or styled from XAML.
        /// </summary>
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register("HeaderText", typeof(string), typeof(WpfModalInputDialog), new PropertyMetadata(null));

        private ObservableCollection<BaseEntityInfo> _entityCollection;

        public BaseEntityInfo SelectedEntity { get; set; }

        public ObservableCollection<BaseEntityInfo> EntityCollection
        {
            get { return _entityCollection; }
            set { _entityCollection = value; }
        }

        public WpfModalInputDialog()
        {
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            // Self as DataContext is what lets derived XAML bind directly to this window's
            // properties and commands.
            DataContext = this;
        }
        public WpfModalInputDialog(BaseEntityInfo[] collection)
        {
            
        }

        public string HeaderText
        {
            get { return (string)GetValue(HeaderTextProperty); }
            set { SetValue(HeaderTextProperty, value); }
        }

        private DelegateCommand _cancelCommand;
        public ICommand CancelCommand
        {
            get
            {
                // Each command is created lazily on first access and then cached, so every binding
                // shares one instance.
                if (_cancelCommand == null)
                {
                    _cancelCommand = new DelegateCommand(Cancel, CanCancel);
                }
                return _cancelCommand;
            }
        }
        private void Cancel()
        {
            // In WPF, setting DialogResult only works when the window was opened with ShowDialog.
            DialogResult = false;
            Close();
        }
        public bool CanCancel()
        {
            return true;
        }

        private DelegateCommand _okCommand;

        public ICommand OkCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    _okCommand = new DelegateCommand(Ok, CanOk);
                }
                return _okCommand;
            }
        }

        private void Ok()
        {
            try
            {
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
            }
        }
        public bool CanOk()
        {
            // Keeps OK disabled until an entity has been chosen.
            return SelectedEntity != null;
        }
    }
}
