/*
 * Wraps one row of a conversion table, a character paired with a byte value, for editing in a
 * bound list. It is built from an LPConversionTableRowItem, raises change notifications as either
 * field is edited, and turns back into a new LPConversionTableRowItem when saved. The binary text
 * is derived from the byte each time it is read and is never stored.
 */
using System;
using Brarenix.Reporting.UI;
using Brarenix.Musketeer.Shared.ACEntities;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public class ConversionItemsRowViewModel : ObservableBase
    {
        #region Members
        private char character;
        private byte valueDecimal;

        #endregion

        #region Properties

        public char Character
        {
            get { return character; }
            set
            {
                // Assigning the same character again returns early, so no change notification
                // fires.
                if (character == value)
                    return;
          
                character = value;
              
                OnPropertyChanged("Character");
            }
        }

        public byte ValueDecimal
        {
            get { return valueDecimal; }
            set
            {
                if (valueDecimal == value)
                    return;
               
                valueDecimal = value;
               
                OnPropertyChanged("ValueDecimal");
                // ValueBinary has no setter of its own, so raising its name here keeps the
                // displayed text in step; for example, setting 5 shows "101".
                OnPropertyChanged("ValueBinary");
            }
        }

        /// <summary>
        /// Base 2 with no leading zeros: 0 gives "0" and 255 gives "11111111".
        /// </summary>
        public string ValueBinary => Convert.ToString(ValueDecimal, 2);

        #endregion

        #region LifeCycle

        /// <summary>
        /// Leaves the character as '\0' and the value as 0.
        /// </summary>
        public ConversionItemsRowViewModel()
        {
        }

        public ConversionItemsRowViewModel(LPConversionTableRowItem item)
        {
            Character = item.Character;
            ValueDecimal = item.ValueDecimal;
        }

        #endregion

        #region Public Methods

        public LPConversionTableRowItem ToLPConversionTableRowItem()
        {
            return new LPConversionTableRowItem
            {
                Character = Character,
                ValueDecimal = ValueDecimal
            };
        }
        #endregion
    }
}
