/*
 * Provides a card-design editing control that adds a barcode menu item to the items inherited from
 * BaseControlModule, and rebuilds its right-click menu for whichever kind of field was clicked.
 * Each constructor runs InitializeComponent and then InitControls, which creates the barcode item,
 * so the item exists before UpdatePopupMenu reads it. UpdatePopupMenu clears the shared
 * BaseMenuStrip and refills it with a short list for each field kind, or through FillFullPopupMenu
 * for text boxes. Clicking the barcode item builds a new hyphen-free GUID string and passes it to
 * CreateBarCode along with the current control's parent.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Brarenix.Musketeer.Client
{
    public class PreprintControlControl : BaseControlModule
    {
        /// <summary>
        /// The barcode menu item is created in InitPopupMenu, not by the designer, so it stays null
        /// until InitControls has run.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem m_ClipboardItem;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public PreprintControlControl()
        {
            InitializeComponent();
            InitControls();
        }

        public PreprintControlControl(Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo aCardClubDesignInfo)
            : base(aCardClubDesignInfo)
        {
            InitializeComponent();
            InitControls();
        }

        public PreprintControlControl(Brarenix.Musketeer.Shared.ACEntities.CardClubDesignInfo aCardClubDesignInfo, UserControl aParent)
            : base(aCardClubDesignInfo, aParent)
        {
            InitializeComponent();
            InitControls();
        }

        /// <summary>
        /// Hides rather than removes. When basePressStatus is set, the first baseGroupCount entries
        /// of baseControlsGroup are made invisible; otherwise only the parent of baseControl is
        /// hidden.
        /// </summary>
        protected override void DeleteItemClick(Object sender, EventArgs e)
        {
            if (basePressStatus)
            {
                for (int i = 0; i < baseGroupCount; i++)
                {
                    baseControlsGroup[i].Visible = false;
                }
            }
            else
            {
                baseControl.Parent.Visible = false;
            }
        }

        /// <summary>
        /// Each call starts from an empty menu, so no items from the previously clicked field
        /// remain. For a field kind not listed in the switch, the menu stays empty.
        /// </summary>
        protected override void UpdatePopupMenu(BaseControlModule.FieldKind afield)
        {
            bool makeFullMenu = false;
            //очистка контекстного меню
            if (BaseMenuStrip.Items.Count > 0)
            {
                BaseMenuStrip.Items.Clear();
            }

            // This is reset before the switch so the barcode item is enabled only for BarCode. For
            // the two text-box kinds, FillFullPopupMenu still adds the item, but it shows
            // disabled.
            m_ClipboardItem.Enabled = false;
            baseMenuEditItem.Enabled = true;
            switch (afield)
            {
                case FieldKind.PersonPicture:
                    BaseMenuStrip.Items.Add(baseMenuEditItem);
                    BaseMenuStrip.Items.Add(baseMenuPropertiesItem);
                    BaseMenuStrip.Items.Add(baseMenuDeleteItem);
                    break;
                case FieldKind.CompanyPicture:
                    BaseMenuStrip.Items.Add(baseMenuEditItem);
                    BaseMenuStrip.Items.Add(baseMenuPropertiesItem);
                    BaseMenuStrip.Items.Add(baseMenuDeleteItem);
                    break;
                // Unlike the other two picture kinds, card pictures get no Properties or Delete
                // entry.
                case FieldKind.CardPicture:
                    baseMenuBackgroundItem.Enabled = true;
                    baseMenuTransparentItem.Enabled = true;
                    baseMenuEditItem.Enabled = true;
                    BaseMenuStrip.Items.Add(baseMenuBackgroundItem);
                    BaseMenuStrip.Items.Add(baseMenuTransparentItem);
                    BaseMenuStrip.Items.Add(baseMenuEditItem);
                    break;
                // Text boxes only set a flag here. The long item list is added after the switch by
                // FillFullPopupMenu.
                case FieldKind.UsualTextBox:
                    baseMenuFontItem.Enabled = true;
                    makeFullMenu = true;
                    break;
                case FieldKind.BarCode:
                    m_ClipboardItem.Enabled = true;
                    BaseMenuStrip.Items.Add(m_ClipboardItem);
                    BaseMenuStrip.Items.Add(baseMenuDeleteItem);
                    break;
                case FieldKind.StaticTextBox:
                    baseMenuFontItem.Enabled = true;
                    makeFullMenu = true;
                    break;
            }
            if (makeFullMenu)
            {
                FillFullPopupMenu();
            }
        }

        private void InitControls()
        {
            InitPopupMenu();
        }

        private void InitPopupMenu()
        {
            // создаем пункты выпадающего меню
            this.m_ClipboardItem = new System.Windows.Forms.ToolStripMenuItem("m_ClipboardItem")
            {
                BackColor = System.Drawing.Color.White,
                ForeColor = System.Drawing.Color.Black,
                Text = "Barcode",
                ImageKey = "ClipboardKey",
                Font = new System.Drawing.Font("Microsoft Sans Serif", 9F),
                TextAlign = ContentAlignment.BottomRight,
                ToolTipText = "Barcode"
            };
            m_ClipboardItem.Click += new System.EventHandler(ClipboardItemClick);
        }

        /// <summary>
        /// Guid format "N" gives 32 hex digits with no hyphens. Each click yields a new value, so
        /// repeated clicks create barcodes with different contents.
        /// </summary>
        private void ClipboardItemClick(System.Object sender, System.EventArgs e)
        {
            // формируем уникальный идентификатор шаблона
            string barcode = Guid.NewGuid().ToString("N");

            CreateBarCode(baseControl.Parent, barcode);
        }

        /// <summary>
        /// The groups come in a fixed order: font and colour items, then alignment, then barcode,
        /// edit and properties, then Delete last. Each group is separated by baseMenuDividerStr.
        /// </summary>
        private void FillFullPopupMenu()
        {
            BaseMenuStrip.Items.Add(baseMenuFontItem);
            BaseMenuStrip.Items.Add(baseMenuBackgroundItem);
            BaseMenuStrip.Items.Add(baseMenuTransparentItem);
            BaseMenuStrip.Items.Add(baseMenuDividerStr);
            BaseMenuStrip.Items.Add(baseMenuLeftAlignItem);
            BaseMenuStrip.Items.Add(baseMenuCenterAlignItem);
            BaseMenuStrip.Items.Add(baseMenuRightAlignItem);

            BaseMenuStrip.Items.Add(baseMenuDividerStr);
            BaseMenuStrip.Items.Add(m_ClipboardItem);
            BaseMenuStrip.Items.Add(baseMenuEditItem);
            BaseMenuStrip.Items.Add(baseMenuPropertiesItem);

            BaseMenuStrip.Items.Add(baseMenuDividerStr);
            BaseMenuStrip.Items.Add(baseMenuDeleteItem);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreprintControlControl));
            this.SuspendLayout();
            // 
            // PreprintControlControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PreprintControlControl";
            this.ResumeLayout(false);

        }
    }
}
