/*
 * Builds the entries for the base two-list picker: the distinct departments of the given
 * employees, followed by either those employees or their cards. Entries are shown by their tDesc
 * value and kept in the order they were built. The base class handles moving entries between the
 * available and selected lists.
 */
using System.Linq;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using System.Collections.Generic;

namespace Brarenix.Musketeer.Client
{
    public sealed class SelectUsersModule : SelectionList
    {
        private System.ComponentModel.IContainer components = null;

        public SelectUsersModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns false when the employee array is null or when no entry qualifies. With
        /// aCardsStatus true, departments without cards are dropped, and each card takes its
        /// owner's place as an entry.
        /// </summary>
        public bool PopulateUsersList(CardClubDesignInfo aCardClubDesignInfo, EmployeeInfo[] aEmployeeInfos, bool aCardsStatus)
        {
            if (aEmployeeInfos == null)
            {
                return false;
            }

            lblAvailable.Text = Strings.strAvailable;
            lblSelected.Text = Strings.strSelected;
            List<BaseEntityInfo> availableItems = new List<BaseEntityInfo>();
            int[] depswithcards = frmServerRequest.Departments_GetDepartmentsWithCards();
            availableItems.AddRange(aEmployeeInfos.Select(emp => emp.UserDepartment)           //Departments of the given employees
                                                           .GroupBy(dep => dep.ID)             //Keeps one department per ID
                                                           .Select(g => g.First())
                                                           .Where(dep => (!aCardsStatus) || depswithcards.Any(d => d == dep.ID)).Cast<BaseEntityInfo>());
            if (aCardsStatus)
            {
                foreach (EmployeeInfo employee in aEmployeeInfos)
                {
                    foreach (CardInfo card in employee.UserCards)
                    {
                        // Overwrites tDesc on the card object itself. For example, an employee
                        // described as Ann whose card code translates to X shows as Ann (X); an
                        // employee with no cards adds nothing.
                        card.tDesc = employee.tDesc + " (" + card.TranslateCardCode() + ")";
                        availableItems.Add(card);
                    }
                }
            }
            else
            {
                availableItems.AddRange(aEmployeeInfos);
            }

            if (availableItems.Count == 0)
            {
                return false;
            }

            DisplayMember = "tDesc";
            var objList = availableItems.Cast<object>();
            object[] objects = objList.ToArray();
            // Sorting is off so the departments stay ahead of the employees or cards.
            FillAvailableList(objects, false);
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Applies localized resources to the inherited controls and sets Sorted to false,
        /// overriding the true the base constructor set.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectUsersModule));
            this.SuspendLayout();
            // 
            // lstSelected
            // 
            resources.ApplyResources(this.lstSelected, "lstSelected");
            // 
            // lstAvailable
            // 
            resources.ApplyResources(this.lstAvailable, "lstAvailable");
            // 
            // lblSelected
            // 
            resources.ApplyResources(this.lblSelected, "lblSelected");
            // 
            // lblAvailable
            // 
            resources.ApplyResources(this.lblAvailable, "lblAvailable");
            // 
            // SelectUsersModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Sorted = false;
            this.Name = "SelectUsersModule";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
