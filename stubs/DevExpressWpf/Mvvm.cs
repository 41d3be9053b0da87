// Stand-in for DevExpress.Mvvm (compile-only replacement): POCO view models, their services and the
// behaviours the views attach. ViewModelSource builds the model itself; GetService hands plain services.
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Threading;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI.Interactivity")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]

namespace DevExpress.Mvvm
{
    public enum MessageButton { OK, OKCancel, YesNoCancel, YesNo }

    public enum MessageResult { None, OK, Cancel, Yes, No }

    public interface IMessageBoxService
    {
        MessageResult Show(string messageBoxText, string caption, MessageButton button);
    }

    public interface IDispatcherService
    {
        void BeginInvoke(Action action);
    }

    public interface ICurrentWindowService
    {
        void Close();
    }

    public static class IDataErrorInfoHelper
    {
        /// <summary>
        /// True when the owner or one of its properties reports an error; properties that are
        /// themselves IDataErrorInfo are looked into down to the given depth.
        /// </summary>
        public static bool HasErrors(System.ComponentModel.IDataErrorInfo owner, int deep = 2)
        {
            if (owner == null || deep <= 0)
                return false;
            if (!string.IsNullOrEmpty(owner.Error))
                return true;
            foreach (var property in owner.GetType().GetProperties())
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0)
                    continue;
                if (!string.IsNullOrEmpty(owner[property.Name]))
                    return true;
                if (HasErrors(property.GetValue(owner) as System.ComponentModel.IDataErrorInfo, deep - 1))
                    return true;
            }
            return false;
        }
    }

    public static class MessageBoxServiceExtensions
    {
        public static void ShowMessage(this IMessageBoxService service, string messageBoxText, string caption)
        {
            service.Show(messageBoxText, caption, MessageButton.OK);
        }
    }

    /// <summary>Shows the text in a WPF message box.</summary>
    internal sealed class PlainMessageBoxService : IMessageBoxService
    {
        public MessageResult Show(string messageBoxText, string caption, MessageButton button)
        {
            var result = MessageBox.Show(messageBoxText, caption, (MessageBoxButton)button);
            switch (result)
            {
                case MessageBoxResult.OK: return MessageResult.OK;
                case MessageBoxResult.Cancel: return MessageResult.Cancel;
                case MessageBoxResult.Yes: return MessageResult.Yes;
                case MessageBoxResult.No: return MessageResult.No;
                default: return MessageResult.None;
            }
        }
    }

    /// <summary>Runs the action on the dispatcher of the thread that asked for the service.</summary>
    internal sealed class PlainDispatcherService : IDispatcherService
    {
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

        public void BeginInvoke(Action action)
        {
            dispatcher.BeginInvoke(action);
        }
    }
}

namespace DevExpress.Mvvm.POCO
{
    public static class ViewModelSource
    {
        /// <summary>
        /// Unlike DevExpress, which builds a generated subclass that raises property changes and
        /// turns public methods into commands, this stub only compiles and runs the constructor
        /// expression, so the plain class comes back with none of those added members.
        /// </summary>
        public static T Create<T>(Expression<Func<T>> constructorExpression)
        {
            return constructorExpression.Compile()();
        }
    }

    public static class POCOViewModelExtensions
    {
        /// <summary>The message box and dispatcher services; others have no plain form and give null.</summary>
        public static T GetService<T>(this object viewModel) where T : class
        {
            if (typeof(T) == typeof(IMessageBoxService))
                return new PlainMessageBoxService() as T;
            if (typeof(T) == typeof(IDispatcherService))
                return new PlainDispatcherService() as T;
            return null;
        }
    }
}

namespace DevExpress.Mvvm.POCO
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class POCOViewModelAttribute : Attribute
    {
        public bool ImplementIDataErrorInfo { get; set; }
    }
}

namespace DevExpress.Mvvm.DataAnnotations
{
    /// <summary>Names the command a POCO view model makes of a method.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandAttribute : Attribute
    {
        public string Name { get; set; }
    }
}

namespace DevExpress.Mvvm.UI.Interactivity
{
    public abstract class Behavior : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }

    public sealed class BehaviorCollection : FreezableCollection<Behavior>
    {
    }

    public static class Interaction
    {
        public static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached(
            "BehaviorsInternal", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject d)
        {
            var behaviors = (BehaviorCollection)d.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                d.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
        }
    }
}

namespace DevExpress.Mvvm.UI
{
    using DevExpress.Mvvm.UI.Interactivity;

    public class ServiceBase : Behavior
    {
    }

    public class DispatcherService : ServiceBase
    {
    }

    public class CurrentWindowService : ServiceBase
    {
    }

    /// <summary>
    /// Nothing here attaches a behaviour to its element, so EventName is never hooked and Command
    /// never runs, unlike DevExpress, which executes the command when the named event fires.
    /// </summary>
    public class EventToCommand : Behavior
    {
        public string EventName { get; set; }

        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            "Command", typeof(ICommand), typeof(EventToCommand));

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }
    }
}
