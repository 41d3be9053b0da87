/*
 * A WinForms design-surface module built on BaseControlModule that rebuilds its shared context
 * menu for each field kind and returns deleted controls to their original place. UpdatePopupMenu
 * empties BaseMenuStrip, then either adds a short list of items for picture kinds or sets Enabled
 * flags and calls FillFullPopupMenu for text and barcode kinds. DeleteItemClick acts on the
 * grouped controls when basePressStatus is set, or else on the parent of baseControl. In both
 * cases it gets the original location and size from GetOriginalControlParams before restoring.
 * Each constructor calls InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared;

namespace Brarenix.Musketeer.Client
{
    public class TemplateControlModule : BaseControlModule
    {
        /// <summary>
        /// Designer container, disposed in Dispose only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TemplateControlModule()
        {
            InitializeComponent();
        }

        public TemplateControlModule(CardClubDesignInfo aCardClubDesignInfo, UserControl aParent)
             : base( aCardClubDesignInfo, aParent)
        {
            InitializeComponent();
        }

        public TemplateControlModule(CardClubDesignInfo aCardClubDesignInfo)
             : base(aCardClubDesignInfo)
        {
            InitializeComponent();
        }
        /// <summary>
        /// Adds the shared menu items in a fixed order: font, background, transparent and
        /// properties, then the divider, the three alignment items, the divider again, and edit and
        /// delete. Enabled flags are left as the caller set them.
        /// </summary>
        private void FillFullPopupMenu()
        {
            BaseMenuStrip.Items.Add(baseMenuFontItem);
            BaseMenuStrip.Items.Add(baseMenuBackgroundItem);
            BaseMenuStrip.Items.Add(baseMenuTransparentItem);
            BaseMenuStrip.Items.Add(baseMenuPropertiesItem);
            BaseMenuStrip.Items.Add(baseMenuDividerStr);
            BaseMenuStrip.Items.Add(baseMenuLeftAlignItem);
            BaseMenuStrip.Items.Add(baseMenuCenterAlignItem);
            BaseMenuStrip.Items.Add(baseMenuRightAlignItem);
            BaseMenuStrip.Items.Add(baseMenuDividerStr);
            BaseMenuStrip.Items.Add(baseMenuEditItem);
            BaseMenuStrip.Items.Add(baseMenuDeleteItem);
        }

        /// <summary>
        /// In group mode only the first baseGroupCount entries of baseControlsGroup are handled. A
        /// lookup failure shows a message for that control, and the loop goes on with the rest.
        /// </summary>
        protected override void DeleteItemClick(object sender, System.EventArgs e)
        {
            bool lRes;
            Point lLocation = new Point();
            Size lSize = new Size();

            if (basePressStatus)
            {
                for (int i = 0; i < baseGroupCount; i++)
                {
                    // lLocation and lSize are reused across iterations through ref, so their
                    // values are used only when the lookup returns true.
                    lRes = GetOriginalControlParams(baseControlsGroup[i], ref lLocation, ref lSize);
                    if (lRes)
                    {
                        ReturnControl2Place(baseControlsGroup[i], lLocation, lSize);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(Strings.strDeleteControlProblem, Strings.strDeleteControlCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                lRes = GetOriginalControlParams(baseControl.Parent, ref lLocation, ref lSize);

                if (lRes)
                {
                    // The restored placement is stored in the base fields first, so they match
                    // what ReturnControl2Place receives.
                    baseOrigLocation = lLocation;
                    baseOrigSize = lSize;
                    ReturnControl2Place(baseControl.Parent, baseOrigLocation, baseOrigSize);
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(Strings.strDeleteControlProblem, Strings.strDeleteControlCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// For example, BarCode sets lRealField and disables font, background, transparent and
        /// edit. The full menu is still built, with those four items greyed. A kind not listed in
        /// the switch leaves the menu empty.
        /// </summary>
        protected override void UpdatePopupMenu(FieldKind afield)
        {
            bool lRealField = false;


            if (BaseMenuStrip.Items.Count > 0)
            {
                // Clearing makes each call start from an empty menu instead of adding to the
                // previous field's items.
                BaseMenuStrip.Items.Clear();
            }

            switch (afield)
            {
                // PersonPicture changes no Enabled flags, so its items keep whatever state an
                // earlier call left.
                case FieldKind.PersonPicture:
                    BaseMenuStrip.Items.Add(baseMenuPropertiesItem);
                    BaseMenuStrip.Items.Add(baseMenuDeleteItem);
                    break;
                case FieldKind.CompanyPicture:
                    baseMenuEditItem.Enabled = true;
                    BaseMenuStrip.Items.Add(baseMenuEditItem);
                    BaseMenuStrip.Items.Add(baseMenuPropertiesItem);
                    BaseMenuStrip.Items.Add(baseMenuDeleteItem);
                    break;
                case FieldKind.CardPicture:
                    baseMenuBackgroundItem.Enabled = true;
                    baseMenuTransparentItem.Enabled = true;
                    baseMenuEditItem.Enabled = true;
                    BaseMenuStrip.Items.Add(baseMenuBackgroundItem);
                    BaseMenuStrip.Items.Add(baseMenuTransparentItem);
                    BaseMenuStrip.Items.Add(baseMenuEditItem);
                    break;
                // UsualTextBox and StaticTextBox differ only in the edit item, which is disabled
                // here and enabled for static text.
                case FieldKind.UsualTextBox:
                    lRealField = true;
                    baseMenuFontItem.Enabled = true;
                    baseMenuBackgroundItem.Enabled = true;
                    baseMenuTransparentItem.Enabled = true;
                    baseMenuEditItem.Enabled = false;
                    break;
                case FieldKind.BarCode:
                    lRealField = true;
                    baseMenuFontItem.Enabled = false;
                    baseMenuBackgroundItem.Enabled = false;
                    baseMenuTransparentItem.Enabled = false;
                    baseMenuEditItem.Enabled = false;
                    break;

                case FieldKind.StaticTextBox:
                    lRealField = true;
                    baseMenuFontItem.Enabled = true;
                    baseMenuBackgroundItem.Enabled = true;
                    baseMenuTransparentItem.Enabled = true;
                    baseMenuEditItem.Enabled = true;
                    break;
            }

            if (lRealField)
            {
                FillFullPopupMenu();
            }
        }

        /// <summary>
        /// Releases the designer container before the base class disposes its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Applies the "$this" resources to the control between SuspendLayout and
        /// ResumeLayout(false), and uses font-based autoscaling.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TemplateControlModule));
            this.SuspendLayout();
            // 
            // TemplateControlModule
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TemplateControlModule";
            this.ResumeLayout(false);

        }
    }
}
