/*
 * Edits one conversion table in a dialog. The constructor copies the description, separators, bit
 * count and padding flag of the wrapped LPConversionTableInfo into editable properties, plus its
 * rows for a stored table. Save writes them back into that same object only after the field and
 * duplicate checks pass. The owner shows the dialog, then reads DialogResult and
 * ConversionTableProperties to decide whether to store the change. OnLoaded must run to obtain the
 * message box service, and Cancel closes without touching the wrapped object.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACCSInterface;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Mvvm.DataAnnotations;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.Utilities;
using System.Text;
using Messages = Brarenix.Musketeer.Shared.SharedResources.Resources.Strings;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The DevExpress POCO generator makes the virtual properties raise change notifications. It
    /// also exposes public methods such as Save and Cancel as commands, with their Can methods as
    /// guards, and implements IDataErrorInfo from the validation attributes below.
    /// </summary>
    [POCOViewModel(ImplementIDataErrorInfo = true)]
    public class ConversionTablePropertiesViewModel
    {
        #region Services

        /// <summary>
        /// Static, so it holds the service from whichever instance ran OnLoaded last; until then it
        /// is null and duplicate messages are skipped.
        /// </summary>
        private static IMessageBoxService MessageBoxService { get; set; }

        /// <summary>
        /// Returns null on the plain class; the generated POCO subclass overrides it to supply the
        /// window service that Save and Cancel use to close the dialog.
        /// </summary>
        public virtual ICurrentWindowService WindowService => null;

        #endregion

        #region Properties

        public TableView DataTableView { get; private set; }

        public string Title => Messages.strConversionTables + " " + Messages.strProperties;

        [Required(AllowEmptyStrings = false, ErrorMessage = "Description can not be empty")]
        [MaxLength(50)]
        public virtual string Description { get; set; }

        [MaxLength(50)]
        public virtual string Separators { get; set; }

        /// <summary>
        /// Matches the check in ValidateFields and lets Save convert the value to a byte without
        /// overflow.
        /// </summary>
        [Range(1, 8)]
        public virtual int NumberOfBits { get; set; }

        public virtual ObservableCollection<ConversionItemsRowViewModel> ConversionItemRows { get; } = new ObservableCollection<ConversionItemsRowViewModel>();

        public virtual ConversionItemsRowViewModel SelectedItem { get; set; }

        public LPConversionTableInfo ConversionTableProperties { get; private set; }

        /// <summary>
        /// A table not yet stored has ID 0, so this is false for new tables; a null table also
        /// gives false.
        /// </summary>
        public virtual bool IsEditMode => ConversionTableProperties?.ID > 0;

        public virtual bool RightPadZero { get; set; } = true;

        /// <summary>
        /// Starts as Cancel, so closing the window any other way reads as cancelled; only Save sets
        /// OK.
        /// </summary>
        public DialogResult DialogResult { get; private set; } = DialogResult.Cancel;

        #endregion

        #region Constructors

        /// <summary>
        /// Protected so that instances come from Create, which returns the POCO subclass.
        /// </summary>
        protected ConversionTablePropertiesViewModel(LPConversionTableInfo convertionTable)
        {
            ConversionTableProperties = convertionTable;

            Description = convertionTable.tDesc;
            Separators = convertionTable.ValidSeparators;
            RightPadZero = convertionTable.IsPadRight;
            NumberOfBits = convertionTable.NumberOfBits;

            if (convertionTable?.ID == 0) 
                return; // its new, do not need to populate the list

            // Populate list
            var items = convertionTable.ToLPConversionTableRowItems();
            foreach (var item in items)
            {
                var itemRow = new ConversionItemsRowViewModel(item);
                ConversionItemRows.Add(itemRow);
            }
        }

        #endregion

        #region Factory

        public static ConversionTablePropertiesViewModel Create(LPConversionTableInfo convertionTable)
        {
            // ViewModelSource builds the generated subclass that carries the notifications,
            // commands and services; creating this class directly would bypass all of them.
            return ViewModelSource.Create(() => new ConversionTablePropertiesViewModel(convertionTable));
        }

        #endregion

        #region Public Methods

        public void SetDataGrid(TableView dataTableView)
        {
            DataTableView = dataTableView;
        }

        #endregion

        #region LifeCycle

        public void OnLoaded()
        {
            InitPOCOServices();
        }

        #endregion

        #region Private Methods

        private void InitPOCOServices()
        {
            MessageBoxService = this.GetService<IMessageBoxService>();
        }

        /// <summary>
        /// Returns an empty string when no character and no byte value repeats; otherwise it
        /// returns one line per kind. For example, rows 'A'=1, 'A'=2, 'B'=2 give the
        /// duplicate-character text with "(A)" and the duplicate-decimal text with "(2)", each
        /// followed by a newline.
        /// </summary>
        private string ValidateDuplicates()
        {
            // Check duplicate characters:
            StringBuilder strResult = new StringBuilder();

            char[] duplicateCharacters = ConversionItemRows.GroupBy(x => x.Character)
                .Where(group => group.Count() > 1)
                .Select(group => group.Key)
                .ToArray();

            if (duplicateCharacters.Any())
            {

                strResult.AppendFormat("{0} ({1})", Messages.strDuplicateCharacter, string.Join(",", duplicateCharacters));
                strResult.Append(Environment.NewLine);
            }

            // Check duplicate value decimal:

            byte[] duplicateValuesDecimal = ConversionItemRows.GroupBy(x => x.ValueDecimal)
                .Where(group => group.Count() > 1)
                .Select(group => group.Key)
                .ToArray();

            if (duplicateValuesDecimal.Any())
            {
                strResult.AppendFormat("{0} ({1})", Messages.strDuplicateDecimal, string.Join(",", duplicateValuesDecimal));
                strResult.Append(Environment.NewLine);
            }

            return strResult.ToString();
        }

        /// <summary>
        /// Rechecks the attribute limits by hand and shows a message box for each failure, except
        /// an empty description, which returns false with no message. The first failing rule wins,
        /// so at most one message appears per call. Any exception is logged and treated as invalid.
        /// </summary>
        private bool ValidateFields()
        {
            bool isValid;
            try
            {
                // Check that is empty - required validation must not pass
                if (string.IsNullOrWhiteSpace(Description))
                {
                    isValid = false;
                }
                else if (Description.Length > 50)
                {
                    MessageBox.Show(ErrorMessagesStrings.strMaximumLengthOfCharactersFormat(Messages.strDescription, 50));
                    isValid = false;
                }
                else if (Separators?.Length > 50)
                {
                    MessageBox.Show(ErrorMessagesStrings.strMaximumLengthOfCharactersFormat(Messages.strValidSeparators, 50));
                    isValid = false;
                    }
                else if (NumberOfBits > 8 || NumberOfBits <= 0)
                    {
                        MessageBox.Show(Messages.strNumberOfBits + " - " + String.Format(ErrorMessagesStrings.errBetween, 0, 8));
                    isValid = false;
                    }
                else
                {
                    isValid = true;
                    }
            }
            catch (Exception ex)
            {
                RILCommonDebug.ErrorLog(ex);
                isValid = false;
            }

            return isValid;
        }
        #endregion

        #region Functions

        /// <summary>
        /// Order matters: nothing is written to ConversionTableProperties unless both checks pass,
        /// so a rejected Save leaves the wrapped table unchanged and the dialog open.
        /// </summary>
        public void Save()
        {
            if (!ValidateFields())
                return;

            var duplicates = ValidateDuplicates();
            if (!string.IsNullOrEmpty(duplicates))
            {
                MessageBoxService?.ShowMessage(duplicates, Messages.strConversionTables);
                return;
            }


            ConversionTableProperties.tDesc = Description;
            ConversionTableProperties.ValidSeparators = Separators;
            ConversionTableProperties.NumberOfBits = Convert.ToByte(NumberOfBits);
            ConversionTableProperties.IsPadRight = RightPadZero;

            // Rows
            ConversionTableProperties.SetLPConversionTableRowItems(ConversionItemRows.Select(item => item.ToLPConversionTableRowItem()));

            // Set before closing, so the caller resuming after ShowDialog sees OK.
            DialogResult = DialogResult.OK;
            WindowService?.Close();
        }

        /// <summary>
        /// Disables Save while the list is empty or any validation attribute reports an error.
        /// </summary>
        public bool CanSave()
        {
            // Have rows
            bool canSaveResult = ConversionItemRows.Any() && !IDataErrorInfoHelper.HasErrors(this as IDataErrorInfo, 2); 
            return canSaveResult;
        }

        public bool CanCancel()
        {
            return true;
        }

        /// <summary>
        /// Leaves the wrapped table as it was; the caller ignores it unless DialogResult is OK.
        /// </summary>
        public void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            WindowService?.Close();
        }

        #endregion
    }
}
