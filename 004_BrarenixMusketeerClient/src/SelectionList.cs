/*
 * Provides a dual-list picker: items are loaded into an available list, and two buttons move
 * highlighted items between it and a selected list. OnSelectionChanged tells the host after each
 * button move. The layout is recomputed from the control's size on load and on every resize after
 * creation. Items are shown and sorted by the field named in displayMember, which reaches a list
 * only when that list is filled, receives items or is sorted, so it must be set before filling.
 * Button moves find items by reference, while FillSelectedList matches them by display text.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarenix.Musketeer.Shared.ACEntities;
using Brarenix.Musketeer.Shared.SharedResources.Resources;
using Brarenix.Musketeer.Shared.RILShared;

namespace Brarenix.Musketeer.Client
{
    public class SelectionList : UserControl
    {
        private Size listSize;
        private Size buttonsSize;
        private string displayMember;
        /// <summary>
        /// Upper bound on the selected list's size, checked only by btnSelect_Click; the default
        /// puts no practical limit on it.
        /// </summary>
        private int maxSelected = int.MaxValue;
        /// <summary>
        /// How many leading entries of the available list get highlighted after each fill.
        /// </summary>
        private int initialSelected;
        public ListBoxWithSearch lstSelected;
        private Button btnRemove;
        public ListBoxWithSearch lstAvailable;
        private Button btnSelect;
        private IContainer components = null;
        private ImageList imlImages;
        public Label lblSelected;
        public Label lblAvailable;

        public SelectionList()
        {
            // Set before InitializeComponent; a subclass constructor runs afterwards and can
            // override it, as SelectUsersModule does.
            Sorted = true;
            InitializeComponent();
        }

        public SelectionList(string displayMember)
            : this()
        {
            // Applies the display field to both lists right away, unlike the DisplayMember
            // property setter.
            this.displayMember = displayMember;
            lstAvailable.DisplayMember = displayMember;
            lstSelected.DisplayMember = displayMember;
        }

        public event System.EventHandler OnSelectionChanged;

        public System.Drawing.Image SelectButtonImage
        {
            set { btnSelect.Image = value; }
        }

        public System.Drawing.Image RemoveButtonImage
        {
            set { btnRemove.Image = value; }
        }

        [Browsable(true)]
        public bool Sorted { get; set; }

        public System.Collections.ObjectModel.Collection<object> SelectedItems
        {
            get { return lstSelected.Items; }
        }

        public System.Collections.ObjectModel.Collection<object> AvailableItems
        {
            get { return lstAvailable.Items; }
        }

        public string SelectedLabelText
        {
            get { return lblSelected.Text; }
            set { lblSelected.Text = value; }
        }

        public int MaxSelected
        {
            get { return maxSelected; }
            set { maxSelected = value; }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            // Only stores the name; the lists pick it up on their next fill, move or sort.
            set { displayMember = value; }
        }

        public int InitialSelected
        {
            set { initialSelected = value; }
        }

        public string AvailableLabelText
        {
            get { return lblAvailable.Text; }
            set { lblAvailable.Text = value; }
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                SetLocation();
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            try
            {
                // Skips resizes that happen before the control is created; OnLoad does the first
                // layout.
                if (this.Created)
                {
                    SetLocation();
                }
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
        }

        /// <summary>
        /// Lays out by fractions of the width: each list is 3/8 of it minus 10 wide and each button
        /// 1/4 minus 20, with the shifts applied after the multiplications. At 240 by 92 the lists
        /// are 80 by 62 and the buttons 40 by 25 at x 100, with select at y 29 and remove at y 61.
        /// The selected list then lands at x 150, under its label at 5/8 of the width.
        /// </summary>
        private void SetLocation()
        {
            buttonsSize = new Size((Width >> 2) - 20, 25);
            listSize = new Size((Size.Width * 3 >> 3) - 10, Size.Height - 30);

            lstAvailable.Size = listSize;
            lstSelected.Size = listSize;

            lblAvailable.Location = new Point(10, 10);
            lblSelected.Location = new Point(Size.Width * 5 >> 3, 10);

            lstAvailable.Location = new Point(10, 25);

            btnRemove.Size = buttonsSize;
            btnSelect.Size = buttonsSize;

            btnSelect.Location = new Point(20 + lstAvailable.Size.Width, (lstAvailable.Size.Height >> 1) - lstAvailable.Location.Y + 23);
            btnRemove.Location = new Point(20 + lstAvailable.Size.Width, (lstAvailable.Size.Height >> 1) - lstAvailable.Location.Y + 55);

            lstSelected.Location = new Point(btnSelect.Location.X + btnSelect.Size.Width + 10, lstAvailable.Location.Y);
        }

        /// <summary>
        /// Appends to the available list without clearing it, sorting the new batch by the display
        /// field only when Sorted is set. It then highlights the first InitialSelected entries;
        /// errors are logged, not thrown.
        /// </summary>
        public void FillAvailableList(object[] objects)
        {
            try
            {
                lstAvailable.DisplayMember = displayMember;

                if (Sorted)
                {
                    objects = objects.OrderBy(obj => obj.GetFieldValue(displayMember)).ToArray();
                }

                lstAvailable.AddRange(objects);
                InitialSelectedList();
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
        }

        /// <summary>
        /// Same as the other overload, except that the caller's flag replaces Sorted;
        /// SelectUsersModule passes false to keep its built order.
        /// </summary>
        public void FillAvailableList(object[] objects, bool asortStatus)
        {
            try
            {
                lstAvailable.DisplayMember = displayMember;

                if (asortStatus)
                {
                    objects = objects.OrderBy(obj => obj.GetFieldValue(displayMember)).ToArray();
                }

                lstAvailable.AddRange(objects);
                InitialSelectedList();
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
        }

        /// <summary>
        /// Adds each object to the selected list and takes out of the available list every entry
        /// whose display text equals the object's, so distinct objects that look alike all leave.
        /// </summary>
        public void FillSelectedList(object[] objects)
        {
            try
            {
                lstSelected.DisplayMember = displayMember;
                List<object> toRemove = new List<object>();
                foreach (object obj in objects)
                {
                    lstSelected.Items.Add(obj);
                    toRemove.Clear();
                    object val = obj;
                    toRemove.AddRange(lstAvailable.Items.Where(item => item.GetFieldValue(displayMember).ToString() == val.GetFieldValue(displayMember).ToString()).ToArray());
                    foreach (object i in toRemove)
                    {
                        val = i;
                        // Counts the entries before the first one that is the same reference,
                        // which gives its index for RemoveAt.
                        int index = lstAvailable.Items.TakeWhile(o => o != val).Count();
                        lstAvailable.Items.RemoveAt(index);
                    }
                }

                if (Sorted)
                {
                    SortList(lstSelected, displayMember);
                }
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
        }

        /// <summary>
        /// Rebuilds the list from a sorted copy while NoRefresh is set; the finally block clears
        /// NoRefresh even if sorting throws.
        /// </summary>
        private static void SortList(ListBoxWithSearch listBox, string sortKey)
        {
            try
            {
                List<object> temp = new List<object>(listBox.Items);
                temp = temp.OrderBy(item => item.GetFieldValue(sortKey)).ToList();

                listBox.NoRefresh = true;
                listBox.Items.Clear();
                listBox.AddRange(temp.ToArray());
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
            finally
            {
                listBox.NoRefresh = false;
            }
        }

        /// <summary>
        /// Highlights indices from 0 up to the smaller of initialSelected and the item count; for
        /// example, 3 with 2 items selects indices 0 and 1.
        /// </summary>
        private void InitialSelectedList()
        {
            for (int i = 0; i < initialSelected && i < lstAvailable.Items.Count; i++)
            {
                lstAvailable.SetSelected(i, true);
            }
        }

        public void SortSelected()
        {
            SortList(lstSelected, displayMember);
        }

        public void SortAvailable()
        {
            SortList(lstAvailable, displayMember);
        }

        /// <summary>
        /// Moves the highlighted available items to the end of the selected list, where they become
        /// its only highlighted entries, but only if the total stays within MaxSelected. For
        /// example, with a limit of 5, 3 selected and 3 highlighted gives 6, so nothing moves, yet
        /// the available list is still re-sorted and OnSelectionChanged still fires.
        /// </summary>
        protected virtual void btnSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstSelected.Items.Count; i++)
                {
                    lstSelected.SetSelected(i, false);
                }
                lstSelected.DisplayMember = displayMember;
                List<object> toMove = new List<object>(lstAvailable.SelectedItems.Cast<object>());

                if (lstSelected.Items.Count + toMove.Count <= MaxSelected)
                {
                    lstSelected.AddRange(toMove.ToArray());

                    // Indices from the count minus the moved count up to the end are exactly the
                    // entries just appended.
                    for (int i = lstSelected.Items.Count - toMove.Count; i < lstSelected.Items.Count; i++)
                    {
                        lstSelected.SetSelected(i, true);
                    }

                    lstAvailable.NoRefresh = true;
                    foreach (object obj in toMove)
                    {
                        object val = obj;
                        int index = lstAvailable.Items.TakeWhile(o => o != val).Count();
                        lstAvailable.Items.RemoveAt(index);
                    }
                    lstAvailable.NoRefresh = false;
                }

                if (Sorted)
                {
                    SortList(lstAvailable, displayMember);
                }

                if (OnSelectionChanged != null)
                {
                    OnSelectionChanged(this, new System.EventArgs());
                }
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
            finally
            {
                // Resets both flags so an exception partway through a move cannot leave either
                // list with refresh turned off.
                lstSelected.NoRefresh = false;
                lstAvailable.NoRefresh = false;
            }
        }

        /// <summary>
        /// Moves the highlighted selected items back by rebuilding the available list as those
        /// items followed by its former entries, then removing each item in that combined list from
        /// the selected list. Only the available list is re-sorted, and no MaxSelected check
        /// applies.
        /// </summary>
        protected virtual void btnRemove_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstAvailable.Items.Count; i++)
                {
                    lstAvailable.SetSelected(i, false);
                }
                lstAvailable.DisplayMember = displayMember;

                List<object> toMove = new List<object>(lstSelected.SelectedItems.Cast<object>());
                toMove.AddRange(lstAvailable.Items.ToArray());

                lstAvailable.NoRefresh = true;
                lstAvailable.Items.Clear();

                lstAvailable.AddRange(toMove.ToArray());
                lstAvailable.NoRefresh = false;

                lstSelected.NoRefresh = true;
                for (int i = 0; i < toMove.Count; i++)
                {
                    lstSelected.Items.Remove(toMove[i]);
                }
                lstSelected.NoRefresh = false;

                if (Sorted)
                {
                    SortList(lstAvailable, displayMember);
                }

                if (OnSelectionChanged != null)
                {
                    OnSelectionChanged(this, new System.EventArgs());
                }
            }
            catch (System.Exception err)
            {
                RILCommonDebug.ErrorLog(err, true);
            }
            finally
            {
                lstAvailable.NoRefresh = false;
                lstSelected.NoRefresh = false;
            }
        }

        /// <summary>
        /// Disposes the designer's component container, which owns the image list, before the base
        /// control's own cleanup.
        /// </summary>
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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectionList));
            this.lblSelected = new System.Windows.Forms.Label();
            this.lblAvailable = new System.Windows.Forms.Label();
            this.lstSelected = new Brarenix.Musketeer.Client.ListBoxWithSearch();
            this.imlImages = new System.Windows.Forms.ImageList(this.components);
            this.lstAvailable = new Brarenix.Musketeer.Client.ListBoxWithSearch();
            this.btnSelect = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSelected
            // 
            this.lblSelected.AutoSize = true;
            this.lblSelected.Location = new System.Drawing.Point(144, 58);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new System.Drawing.Size(10, 13);
            this.lblSelected.TabIndex = 5;
            this.lblSelected.Text = " ";
            // 
            // lblAvailable
            // 
            this.lblAvailable.AutoSize = true;
            this.lblAvailable.Location = new System.Drawing.Point(83, 58);
            this.lblAvailable.Name = "lblAvailable";
            this.lblAvailable.Size = new System.Drawing.Size(10, 13);
            this.lblAvailable.TabIndex = 4;
            this.lblAvailable.Text = " ";
            // 
            // lstSelected
            // 
            this.lstSelected.FormattingEnabled = true;
            this.lstSelected.HorizontalScrollbar = true;
            this.lstSelected.Location = new System.Drawing.Point(160, 3);
            this.lstSelected.Name = "lstSelected";
            this.lstSelected.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstSelected.Size = new System.Drawing.Size(77, 82);
            this.lstSelected.TabIndex = 1;
            // 
            // imlImages
            // 
            this.imlImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlImages.ImageStream")));
            this.imlImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imlImages.Images.SetKeyName(0, "left.ico");
            this.imlImages.Images.SetKeyName(1, "right.ico");
            this.imlImages.Images.SetKeyName(2, "right.ico");
            this.imlImages.Images.SetKeyName(3, "left.ico");
            // 
            // lstAvailable
            // 
            this.lstAvailable.FormattingEnabled = true;
            this.lstAvailable.HorizontalScrollbar = true;
            this.lstAvailable.Location = new System.Drawing.Point(3, 3);
            this.lstAvailable.Name = "lstAvailable";
            this.lstAvailable.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstAvailable.Size = new System.Drawing.Size(74, 82);
            this.lstAvailable.TabIndex = 0;
            // 
            // btnSelect
            // 
            this.btnSelect.ImageIndex = 2;
            this.btnSelect.ImageList = this.imlImages;
            this.btnSelect.Location = new System.Drawing.Point(83, 3);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.UseVisualStyleBackColor = true;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.ImageIndex = 3;
            this.btnRemove.ImageList = this.imlImages;
            this.btnRemove.Location = new System.Drawing.Point(83, 32);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 3;
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // SelectionList
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.lblSelected);
            this.Controls.Add(this.lblAvailable);
            this.Controls.Add(this.lstSelected);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.lstAvailable);
            this.Name = "SelectionList";
            this.Size = new System.Drawing.Size(240, 92);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
