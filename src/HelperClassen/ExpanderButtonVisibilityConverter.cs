using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.HelperClassen
{
	/// <summary>
	/// Shows an expander header button when the group's ExpanderButtons hold the flag named by
	/// ConverterParameter, for example "NEW"; otherwise the button collapses. One-way only.
	/// </summary>
	public class ExpanderButtonVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var flag = (EXPANDER_BUTTON_FLAGS)Enum.Parse(typeof(EXPANDER_BUTTON_FLAGS), (string)parameter);
			return ((EXPANDER_BUTTON_FLAGS)value).HasFlag(flag) ? Visibility.Visible : Visibility.Collapsed;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
