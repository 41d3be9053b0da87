// Stand-in for DevExpress.Xpf (Core, Grid, Editors, LayoutControl, Printing; compile-only replacement):
// the controls and properties the client's WPF views set, over the plain WPF controls.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace DevExpress.Xpf.Core
{
    public enum Theme { Office2010Silver }

    public static class ThemeManager
    {
        /// <summary>
        /// Empty here, so nothing is restyled, unlike DevExpress, which applies the named theme to
        /// the element and its children.
        /// </summary>
        public static void SetTheme(DependencyObject d, Theme theme)
        {
        }
    }

    public class DXMessageBoxService : DevExpress.Mvvm.UI.ServiceBase
    {
    }

    public static class FocusHelper
    {
        public static readonly DependencyProperty FocusedProperty = DependencyProperty.RegisterAttached(
            "Focused", typeof(bool), typeof(FocusHelper),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnFocusedChanged));

        public static bool GetFocused(DependencyObject d)
        {
            return (bool)d.GetValue(FocusedProperty);
        }

        public static void SetFocused(DependencyObject d, bool value)
        {
            d.SetValue(FocusedProperty, value);
        }

        private static void OnFocusedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue && d is UIElement element)
                element.Focus();
        }
    }
}

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode { None, AddNew, KeepOld, RemoveOld }

    public abstract class DataViewBase : Control
    {
        public bool AllowEditing { get; set; } = true;
    }

    public class TableView : DataViewBase
    {
        public bool ShowGroupPanel { get; set; } = true;

        public bool AutoWidth { get; set; }
    }

    public class GridColumn : FrameworkContentElement
    {
        public string FieldName { get; set; }

        public object Header { get; set; }
    }

    /// <summary>
    /// A plain ItemsControl, so ColumnsSource, Columns, AutoGenerateColumns and the view's settings
    /// are only stored and no columns are made, unlike the DevExpress grid.
    /// </summary>
    public class GridControl : ItemsControl
    {
        public static readonly DependencyProperty SelectedItemProperty = DependencyProperty.Register(
            "SelectedItem", typeof(object), typeof(GridControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty ColumnsSourceProperty = DependencyProperty.Register(
            "ColumnsSource", typeof(IEnumerable), typeof(GridControl));

        public GridControl()
        {
            View = new TableView();
        }

        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public DataViewBase View { get; set; }

        public object SelectedItem
        {
            get { return GetValue(SelectedItemProperty); }
            set { SetValue(SelectedItemProperty, value); }
        }

        public IEnumerable ColumnsSource
        {
            get { return (IEnumerable)GetValue(ColumnsSourceProperty); }
            set { SetValue(ColumnsSourceProperty, value); }
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    public class CheckEdit : CheckBox
    {
    }

    /// <summary>
    /// A plain text box: MaximumValue and MinimumValue are stored but never clamp the text, unlike
    /// the DevExpress spin editor.
    /// </summary>
    public class SpinEdit : TextBox
    {
        public decimal MaximumValue { get; set; } = decimal.MaxValue;

        public decimal MinimumValue { get; set; } = decimal.MinValue;
    }
}

namespace DevExpress.Xpf.LayoutControl
{
    public class LayoutGroup : StackPanel
    {
        public static readonly DependencyProperty PaddingProperty = DependencyProperty.Register(
            "Padding", typeof(Thickness), typeof(LayoutGroup));

        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }

        public bool ShowBorder { get; set; } = true;

        public bool IsCollapsed { get; set; }

        public double ItemSpace { get; set; }

        public HorizontalAlignment HorizontalContentAlignment { get; set; }

    }

    public class LayoutControl : LayoutGroup
    {
        public static readonly DependencyProperty AllowHorizontalSizingProperty = DependencyProperty.RegisterAttached(
            "AllowHorizontalSizing", typeof(bool), typeof(LayoutControl));

        public static bool GetAllowHorizontalSizing(DependencyObject d)
        {
            return (bool)d.GetValue(AllowHorizontalSizingProperty);
        }

        public static void SetAllowHorizontalSizing(DependencyObject d, bool value)
        {
            d.SetValue(AllowHorizontalSizingProperty, value);
        }

        public Thickness BorderThickness { get; set; }
    }
}

namespace DevExpress.Xpf.Printing
{
    using DevExpress.Xpf.Grid;

    public class PrintableControlLink
    {
        public PrintableControlLink(DataViewBase view)
        {
            View = view;
        }

        public DataViewBase View { get; }
    }

    public static class PrintHelper
    {
        /// <summary>Prints the grid's visual through the WPF print dialog.</summary>
        public static void ShowRibbonPrintPreview(Window owner, PrintableControlLink link, string documentName)
        {
            var dialog = new PrintDialog();
            if (link?.View != null && dialog.ShowDialog() == true)
                dialog.PrintVisual(link.View, documentName);
        }
    }
}
