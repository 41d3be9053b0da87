using Brarenix.Musketeer.Client.Properties;
using Brarenix.Musketeer.Shared.ACEntities.Entities;
using Brarenix.Musketeer.Shared.RILShared;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Reporting.Data;
using Brarenix.Reporting.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Controls;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// FeedbackModel holds the properties for the Feedback
    /// This model handles the IDataErrorInfo which is intended for client-side validation 
    /// </summary>
    public class FeedbackModel : ObservableBase, IDataErrorInfo
    {
        /// <summary>
        /// How to send message based on region
        /// </summary>
        Dictionary<string, string> RegionDictionary = new Dictionary<string, string>()
        {
            { Strings.strSelect_a_Region, string.Empty},
            { Strings.strNorthAmerica, Settings.Default.EmailNorthAmerica},
            { Strings.strEurope, Settings.Default.EmailEurope},
            { Strings.strLatinAmerica, Settings.Default.EmailLatinAmerica},
            { Strings.strApac_MiddleEest_Africa , Settings.Default.EmailMiddleEast},
            { Strings.strChina, Settings.Default.EmailChina},
            { Strings.strIndia , Settings.Default.EmailIndia}
        };

        /// <summary>
        /// region ComboBox. Prompt to select a region
        /// </summary>
        public string PleaseSelect { get { return Strings.strSelect_a_Region; } }
        /// <summary>
        /// region ComboBox. North America
        /// </summary>
        public string NorthAmerica { get { return Strings.strNorthAmerica; } }
        /// <summary>
        ///region ComboBox. Europe
        /// </summary>
        public string Europe { get { return Strings.strEurope; } }
        /// <summary>
        /// region ComboBox. Latin America
        /// </summary>
        public string LatinAmerica { get { return Strings.strLatinAmerica; } }
        /// <summary>
        /// region ComboBox. Middle East
        /// </summary>
        public string MiddleEast { get { return Strings.strApac_MiddleEest_Africa; } }
        /// <summary>
        /// region ComboBox. China
        /// </summary>
        public string China { get { return Strings.strChina; } }
        /// <summary>
        /// region ComboBox. India
        /// </summary>
        public string India { get { return Strings.strIndia; } }
        /// <summary>
        /// Items of the region ComboBox, including the saved support contact if any.
        /// </summary>
        public ObservableCollection<String> Regions
        {
            get
            {
                // The list is rebuilt on every read, so each read reflects the current settings.
                ObservableCollection<String> region = new ObservableCollection<string>()
                {
                    PleaseSelect,
                    NorthAmerica,
                    Europe,
                    LatinAmerica,
                    MiddleEast,
                    China,
                    India
                };

                // The saved contact is added only when both name and email are non-blank; its name
                // becomes a dictionary key so ToFeedbackInfo can find the email.
                if (!string.IsNullOrWhiteSpace(Settings.Default.SupportName) && !string.IsNullOrWhiteSpace(Settings.Default.SupportEmail))
                {
                    RegionDictionary[Settings.Default.SupportName]= Settings.Default.SupportEmail;
                    // The saved contact goes right after the prompt, at index 1, which the control
                    // selects after saving.
                    region.Insert(1, Settings.Default.SupportName);
                }
                return region;
            }
            
        }
        private string selectedRegion;
        /// <summary>
        /// Gets or sets the selected item of the region ComboBox.
        /// </summary>
        public string SelectedRegion {
            get
            {
                return selectedRegion;
            }
            set
            {
                // Setters raise a change only when the value really differs, which keeps binding
                // updates from looping.
                if (selectedRegion != value)
                {
                    selectedRegion = value;
                    OnPropertyChanged("SelectedRegion");
                }
            }
        }
        private string textName;
        /// <summary>
        /// Gets or sets the sender name.
        /// </summary>
        public string TextName
        {
            get
            {
                return textName;
            }
            set
            {
                if (textName != value)
                {
                    textName = value;
                    OnPropertyChanged("TextName");
                }
            }
        }
        private string textcompany;
        /// <summary>
        /// Gets or sets the text company.
        /// </summary>
        public string TextCompany
        {
            get
            {
                return textcompany;
            }
            set
            {
                if (textcompany != value)
                {
                    textcompany = value;
                    OnPropertyChanged("TextCompany");
                }
            }
        }

        private string textEmail;
        /// <summary>
        /// Gets or sets the sender email.
        /// </summary>
        public string TextEmail
        {
            get
            {
                return textEmail;
            }
            set
            {
                if (textEmail != value)
                {
                    textEmail = value;
                    OnPropertyChanged("TextEmail");
                }
            }
        }

        private string textFeedback;
        /// <summary>
        /// Gets or sets the sender feedback.
        /// </summary>
        public string TextFeedback
        {
            get
            {
                return textFeedback;
            }
            set
            {
                if (textFeedback != value)
                {
                    textFeedback = value;
                    OnPropertyChanged("TextFeedback");
                }
            }
        }

        /// <summary>
        /// Gets the error.
        /// </summary>
        public string Error { get; private set; }

        /// <summary>
        /// Indicates whether the component has no validation errors (true only when all fields are valid)
        /// </summary>
        public bool HasNoErrors
        {
            get
            {
                // The Send button binds here: every field must be filled, the email must pass
                // validation, and a real region must be chosen.
                return !string.IsNullOrEmpty(TextName) &&
                       !string.IsNullOrEmpty(TextCompany) &&
                       !string.IsNullOrEmpty(TextFeedback) &&
                       EmailValidationHelper.IsEmailValid(TextEmail) &&
                       SelectedRegion != PleaseSelect &&
                       !string.IsNullOrEmpty(SelectedRegion);
            }
        }

        /// <summary>
        /// Validates the user's input.
        /// </summary>
        /// <param name="columnName">Name of the element guides column that should be validated</param>
        /// <returns>The error message corresponding to the column</returns>
        public string this[string columnName]
        {
            get
            {
                // WPF calls this indexer for each bound property; every call also refreshes Error
                // and HasNoErrors, so the Send button state follows each keystroke.
                Error = ValidateProperty(columnName); //Gets error string describing validation problems, or string.Empty if there are none
                OnPropertyChanged("Error");
                OnPropertyChanged("HasNoErrors");
                return Error;
            }
        }

        /// <summary>
        /// Validates the property.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns></returns>
        private string ValidateProperty(string name)
        {
            try
            {
                // Unlisted property names fall through to a null result, which WPF treats as no
                // error.
                switch (name)
                {
                    case "TextName":
                        return !string.IsNullOrEmpty(TextName) ? string.Empty : Strings.strNameNotEmpty;
                    case "TextCompany":
                        return !string.IsNullOrEmpty(TextCompany) ? string.Empty : Strings.strCompanyEmpty;
                    case "TextFeedback":
                        return !string.IsNullOrEmpty(TextFeedback) ? string.Empty : $"Message {Strings.strCantBeEnpty}";
                    case "TextEmail":
                        return EmailValidationHelper.IsEmailValid(TextEmail) ? string.Empty : Strings.strInvalidEmail;
                    case "SelectedRegion":
                        // A null region, which the combo has before any choice, passes this check;
                        // HasNoErrors still rejects it.
                        return SelectedRegion != PleaseSelect ? string.Empty : PleaseSelect;
                }
            }
            catch (Exception ex)
            {
                // Any exception during validation is logged and reported as no error.
                RILCommonDebug.ErrorLog(ex);
            }

            return null;
        }

        /// <summary>
        /// This method grabs all the properties and makes a new FeedBackInfo object
        /// with it
        /// </summary>
        /// <returns></returns>
        public FeedbackInfo ToFeedbackInfo()
        {
            var feedbackInfo = new FeedbackInfo()
            {
                Name = TextName,
                Company = TextCompany,
                Email = TextEmail,
                Feedback = TextFeedback,
                Recipient = RegionDictionary[SelectedRegion]
            };
            return feedbackInfo;
        }
    }
}
