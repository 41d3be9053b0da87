using System;
using System.Windows;
using System.Windows.Controls;
using Brarenix.Musketeer.Client.Properties;

namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    /// <summary>
    /// The pager under a WPF grid (WpfGridContainer.gridPager): the page shown (PageIndex, from 1)
    /// of PageSize rows (the RowsPerPage setting). Its DataContext is the grid, whose entities
    /// give the number of pages; moving to another page runs ExecuteChangeIndexAction.
    /// </summary>
    public class GridPaging : UserControl
    {
        private readonly TextBlock _txtPage = new TextBlock { Margin = new Thickness(6, 0, 6, 0), VerticalAlignment = VerticalAlignment.Center };
        private int _pageIndex = 1;

        public GridPaging()
        {
            PageSize = Settings.Default.RowsPerPage;
            var btnPrevious = new Button { Content = "<", MinWidth = 24 };
            var btnNext = new Button { Content = ">", MinWidth = 24 };
            btnPrevious.Click += (s, e) => MoveTo(PageIndex - 1);
            btnNext.Click += (s, e) => MoveTo(PageIndex + 1);
            var panel = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            panel.Children.Add(btnPrevious);
            panel.Children.Add(_txtPage);
            panel.Children.Add(btnNext);
            Content = panel;
            DataContextChanged += (s, e) => ShowPage();
        }

        /// <summary>Run after the page shown changed.</summary>
        public Action ExecuteChangeIndexAction { get; set; }

        /// <summary>Rows on a page.</summary>
        public int PageSize { get; set; }

        /// <summary>The page shown, from 1.</summary>
        public int PageIndex
        {
            get { return _pageIndex; }
            set
            {
                _pageIndex = value;
                ShowPage();
            }
        }

        /// <summary>Pages of the grid's entities; at least one.</summary>
        public int PageCount
        {
            get
            {
                var grid = DataContext as DataGridBase;
                int rows = grid == null || grid._baseEntityInfos == null ? 0 : grid._baseEntityInfos.Length;
                return PageSize <= 0 || rows == 0 ? 1 : (rows + PageSize - 1) / PageSize;
            }
        }

        private void MoveTo(int page)
        {
            if (page < 1 || page > PageCount)
                return;
            PageIndex = page;
            if (ExecuteChangeIndexAction != null)
                ExecuteChangeIndexAction();
        }

        private void ShowPage()
        {
            _txtPage.Text = PageIndex + " / " + PageCount;
        }
    }
}
