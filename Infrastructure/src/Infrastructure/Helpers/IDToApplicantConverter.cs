/*
 * Converter that ignores its input and always returns the text "Applicant"; converting back throws
 * NotSupportedException, so only one-way bindings work.
 */
using System;
using System.Windows.Data;

namespace Infrastructure.Helpers
{
    public class IDToApplicantConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return "Applicant";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
