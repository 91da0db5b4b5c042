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
            Validation.AddErrorHandler(fe, delegate(object sender, ValidationErrorEventArgs e)
            {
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
            });
        }
        }
    }
