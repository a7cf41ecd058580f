/*
 * Formats a boxed integer as its localized favorite list type name followed by the number, so 3
 * becomes "<name> (3)". Null passes through unchanged, and converting back is not supported, so
 * the binding is one-way.
 */
using System;
using System.Windows.Data;
using ElementManagerControl.Services;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class DataConverter : IValueConverter
    {
	    private EnumLocalizer _el;
	    public EnumLocalizer El
	    {
	        get { return _el ?? (_el = new EnumLocalizer()); }
	    }

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value == null)
			{
				return value;
			}
			int number = (int)value;
            
            return string.Format("{0} ({1})", El.Translate((EnumShare.FavoriteListType)number, ""), number);
		}

		public object ConvertBack(object value, Type targetType,object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}


    }
}
