/*
 * Backs a WPF control whose grid binds to the control's own dependency properties for its text,
 * owner and item. A button click passes the stored item to the owner's HandleItemSelectionClick,
 * and any exception is logged rather than thrown. A static helper searches a visual tree for the
 * first element of a given type.
 */
#pragma warning disable 1591

using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using Brarenix.Musketeer.Shared.RILShared;


namespace Brarenix.Musketeer.Client.Controls.WpfUserControls
{
    public partial class CollectionSelectionControl : UserControl
    {
        // ReSharper disable once InconsistentNaming
        public WpfModalInputDialog ReleventModalWindow { get; set; }

        public CollectionSelectionControl()
        {
            InitializeComponent();
            // This must follow InitializeComponent, which creates grdSelection. Pointing the
            // grid's DataContext at this control lets its bindings read the dependency properties
            // below.
            grdSelection.DataContext = this;
        }
        public string CollectionSelectionControlText
        {
            get { return (string)GetValue(CollectionSelectionControlTextProperty); }
            set { SetValue(CollectionSelectionControlTextProperty, value); }
        }
        public static readonly DependencyProperty CollectionSelectionControlTextProperty =
          DependencyProperty.Register("CollectionSelectionControlText", typeof(string), typeof(CollectionSelectionControl));

        public ISelectionControlOwner OwnerControl
        {
            get { return (ISelectionControlOwner)GetValue(OwnerControlProperty); }
            set { SetValue(OwnerControlProperty, value); }
        }
        public static readonly DependencyProperty OwnerControlProperty =
          DependencyProperty.Register("OwnerControl", typeof(ISelectionControlOwner), typeof(CollectionSelectionControl));

        public Object RelevantItem
        {
            get { return GetValue(RelevantItemProperty); }
            set { SetValue(RelevantItemProperty, value); }
        }
        public static readonly DependencyProperty RelevantItemProperty =
            DependencyProperty.Register("RelevantItem", typeof(Object), typeof(CollectionSelectionControl));

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Both values must be set, so until they are assigned a click does nothing.
                if (OwnerControl != null && RelevantItem != null)
                {
                    OwnerControl.HandleItemSelectionClick(RelevantItem);
                }
            }
            catch (Exception exc)
            {
                RILCommonDebug.ErrorLog(exc);
            }
        }

        /// <summary>
        /// Depth-first search that tests each child before that child's descendants and never tests
        /// the parent itself, returning null when nothing matches. For example, if child 0 is a
        /// panel holding a T and child 1 is a T, the one inside child 0 is returned.
        /// </summary>
        public static T FindFirstElementInVisualTree<T>(DependencyObject parentElement) where T : DependencyObject
        {
            var count = VisualTreeHelper.GetChildrenCount(parentElement);
            if (count == 0)
                return null;

            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(parentElement, i);
                if (child != null && child is T)
                {
                    return (T)child;
                }
                else
                {
                    var result = FindFirstElementInVisualTree<T>(child);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }
    }
}
