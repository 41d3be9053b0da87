using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

namespace Brarenix.Musketeer.Client
{
    /// <summary>
    /// A list box with a search box above it: Items holds every item, the list shows those whose
    /// text contains the search text. While NoRefresh is set, changes to Items are not shown;
    /// clearing it shows them all at once.
    /// </summary>
    public class ListBoxWithSearch : UserControl
    {
        private readonly TextBox txtSearch = new TextBox();
        private readonly ListBox lstItems = new ListBox();
        private readonly ObservableCollection<object> items = new ObservableCollection<object>();
        private bool noRefresh;

        public ListBoxWithSearch()
        {
            txtSearch.Name = "txtSearch";
            txtSearch.Dock = DockStyle.Top;
            txtSearch.TextChanged += delegate { RefreshList(); };
            lstItems.Name = "lstItems";
            lstItems.Dock = DockStyle.Fill;
            lstItems.IntegralHeight = false;
            Controls.Add(lstItems);
            Controls.Add(txtSearch);
            items.CollectionChanged += Items_CollectionChanged;
        }

        /// <summary>
        /// Every item of the list, shown or not.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Collection<object> Items
        {
            get { return items; }
        }

        /// <summary>
        /// The shown items the operator selected.
        /// </summary>
        [Browsable(false)]
        public ListBox.SelectedObjectCollection SelectedItems
        {
            get { return lstItems.SelectedItems; }
        }

        /// <summary>
        /// While true, changes to Items are not shown; setting it false shows them.
        /// </summary>
        [Browsable(false)]
        public bool NoRefresh
        {
            get { return noRefresh; }
            set
            {
                bool was = noRefresh;
                noRefresh = value;
                if (was && !value)
                    RefreshList();
            }
        }

        public bool SearchVisible
        {
            get { return txtSearch.Visible; }
            set { txtSearch.Visible = value; }
        }

        public string DisplayMember
        {
            get { return lstItems.DisplayMember; }
            set { lstItems.DisplayMember = value; }
        }

        public SelectionMode SelectionMode
        {
            get { return lstItems.SelectionMode; }
            set { lstItems.SelectionMode = value; }
        }

        public bool FormattingEnabled
        {
            get { return lstItems.FormattingEnabled; }
            set { lstItems.FormattingEnabled = value; }
        }

        public bool HorizontalScrollbar
        {
            get { return lstItems.HorizontalScrollbar; }
            set { lstItems.HorizontalScrollbar = value; }
        }

        /// <summary>
        /// Adds the items and shows them once.
        /// </summary>
        public void AddRange(object[] objects)
        {
            bool was = noRefresh;
            noRefresh = true;
            try
            {
                foreach (object o in objects)
                    items.Add(o);
            }
            finally
            {
                noRefresh = was;
            }
            if (!noRefresh)
                RefreshList();
        }

        /// <summary>
        /// Selects or clears the item at index of Items, when it is shown.
        /// </summary>
        public void SetSelected(int index, bool value)
        {
            if (index < 0 || index >= items.Count)
                return;
            int shown = lstItems.Items.IndexOf(items[index]);
            if (shown >= 0)
                lstItems.SetSelected(shown, value);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!noRefresh)
                RefreshList();
        }

        private void RefreshList()
        {
            string search = txtSearch.Text.Trim();
            lstItems.BeginUpdate();
            try
            {
                lstItems.Items.Clear();
                foreach (object o in items)
                {
                    if (search.Length == 0 || lstItems.GetItemText(o).IndexOf(search, StringComparison.CurrentCultureIgnoreCase) >= 0)
                        lstItems.Items.Add(o);
                }
            }
            finally
            {
                lstItems.EndUpdate();
            }
        }
    }
}
