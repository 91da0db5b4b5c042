// Stand-in for Prism 2's commands (Microsoft.Practices.Composite.Presentation.Commands).
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Microsoft.Practices.Composite.Presentation.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;

        /// <summary>
        /// A null executeMethod is accepted here and fails only on Execute, whereas Prism's
        /// DelegateCommand throws ArgumentNullException in its constructor.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod)
        {
            this.executeMethod = executeMethod;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => executeMethod((T)parameter);
    }

    /// <summary>Base of behaviors that run a command on an event of their element.</summary>
    public class CommandBehaviorBase<T>
    {
        /// <summary>
        /// The target element is dropped, and setting Command does not follow CanExecuteChanged, so
        /// unlike Prism the element's IsEnabled is never updated from CanExecute.
        /// </summary>
        public CommandBehaviorBase(T targetObject)
        {
        }

        public ICommand Command { get; set; }

        public object CommandParameter { get; set; }

        protected virtual void ExecuteCommand()
        {
            if (Command != null && Command.CanExecute(CommandParameter))
            {
                Command.Execute(CommandParameter);
            }
        }
    }

    /// <summary>A button runs Click.Command with Click.CommandParameter when clicked.</summary>
    public static class Click
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.RegisterAttached(
            "Command", typeof(ICommand), typeof(Click), new PropertyMetadata(OnCommandChanged));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.RegisterAttached(
            "CommandParameter", typeof(object), typeof(Click), null);

        public static ICommand GetCommand(ButtonBase button) => (ICommand)button.GetValue(CommandProperty);
        public static void SetCommand(ButtonBase button, ICommand value) => button.SetValue(CommandProperty, value);
        public static object GetCommandParameter(ButtonBase button) => button.GetValue(CommandParameterProperty);
        public static void SetCommandParameter(ButtonBase button, object value) => button.SetValue(CommandParameterProperty, value);

        /// <summary>
        /// Prism attaches a click behavior that also keeps the button's IsEnabled in step with
        /// CanExecute; this stub only hooks Click.
        /// </summary>
        private static void OnCommandChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ButtonBase button)
            {
                // Removing first keeps a single handler however often the command changes.
                button.Click -= OnClick;
                button.Click += OnClick;
            }
        }

        private static void OnClick(object sender, RoutedEventArgs e)
        {
            var button = (ButtonBase)sender;
            ICommand command = GetCommand(button);
            object parameter = GetCommandParameter(button);
            if (command != null && command.CanExecute(parameter))
            {
                command.Execute(parameter);
            }
        }
    }
}
