/*
 * An attached property that collects binding validation errors from an element and its children
 * into a list the caller supplies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Infrastructure.Helpers
    {
    public class ValidationScope
        {
        public static readonly DependencyProperty ErrorsProperty = DependencyProperty.RegisterAttached("Errors",
        typeof(IList<ValidationError>), typeof(ValidationScope), new PropertyMetadata(null, ErrorsChanged));
        
        public static IList<ValidationError> GetErrors(DependencyObject obj)
        {
            return (IList<ValidationError>)obj.GetValue(ErrorsProperty);
        }

        public static void SetErrors(DependencyObject obj, IList<ValidationError> value)
        {
            obj.SetValue(ErrorsProperty, value);
        }

        public static void ErrorsChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // The cast throws InvalidCastException if the property is set on an object that is not
            // a FrameworkElement.
            var fe = (FrameworkElement)obj;
            // The handler is removed before it is added, so an element holds it at most once, and
            // an element whose list is reset to null holds none.
            Validation.RemoveErrorHandler(fe, ErrorHandler);
            if (args.NewValue != null)
            {
                Validation.AddErrorHandler(fe, ErrorHandler);
            }
        }

        private static void ErrorHandler(object sender, ValidationErrorEventArgs e)
        {
            var obj = (DependencyObject)sender;
            // Errors bubble up from child bindings. An added error is appended and any other
            // action removes it. GetErrors is read again for each error, so errors always go
            // to whichever list is attached at that moment.
            if (e.Action == ValidationErrorEventAction.Added)
            {
                GetErrors(obj).Add(e.Error);
            }
            else
            {
                GetErrors(obj).Remove(e.Error);
            }
        }
        }
    }
