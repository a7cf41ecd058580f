/*
 * Holds the settings for one value field as WPF dependency properties, so each one can be set or
 * bound from XAML and read back in code. They cover integer-only and empty or zero acceptance
 * flags, separator items, name-check and name-store delegates, an optional calculation context and
 * the owning property view model. The class has no logic of its own, and any property that is
 * never set returns its registered default.
 */
using System.Windows;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.HelperClassen
{
	public class ValueProxy : DependencyObject
	{
		/// <summary>
		/// Each registered name must equal the name of its CLR wrapper, because XAML bindings go
		/// through the registered name while code goes through the wrapper.
		/// </summary>
		public static readonly DependencyProperty IsIntegerProperty =
			DependencyProperty.Register("IsInteger", typeof(bool), typeof(ValueProxy), new UIPropertyMetadata(false));

		public bool IsInteger
		{
			get => (bool) GetValue(IsIntegerProperty);
			set => SetValue(IsIntegerProperty, value);
		}

		public static readonly DependencyProperty IsEmptyValueValidProperty =
			DependencyProperty.Register("IsEmptyValueValid", typeof(bool), typeof(ValueProxy), new UIPropertyMetadata(false));

		public bool IsEmptyValueValid
		{
			get => (bool) GetValue(IsEmptyValueValidProperty);
			set => SetValue(IsEmptyValueValidProperty, value);
		}

		/// <summary>
		/// Unlike IsInteger and IsEmptyValueValid, this flag and the next two default to true, so
		/// they must be switched off explicitly.
		/// </summary>
		public static readonly DependencyProperty IsZeroValueValidProperty =
			DependencyProperty.Register("IsZeroValueValid", typeof(bool), typeof(ValueProxy), new UIPropertyMetadata(true));

		public bool IsZeroValueValid
		{
			get => (bool) GetValue(IsZeroValueValidProperty);
			set => SetValue(IsZeroValueValidProperty, value);
		}

		public static readonly DependencyProperty IsLinDivValidProperty =
			DependencyProperty.Register("IsLinDivValid", typeof(bool), typeof(ValueProxy), new UIPropertyMetadata(true));

		public bool IsLinDivValid
		{
			get => (bool) GetValue(IsLinDivValidProperty);
			set => SetValue(IsLinDivValidProperty, value);
		}

		public static readonly DependencyProperty IsDescriptorValidProperty =
			DependencyProperty.Register("IsDescriptorValid", typeof(bool), typeof(ValueProxy), new UIPropertyMetadata(true));

		public bool IsDescriptorValid
		{
			get => (bool) GetValue(IsDescriptorValidProperty);
			set => SetValue(IsDescriptorValidProperty, value);
		}

		/// <summary>
		/// Defaults to null rather than to an empty array, so readers must handle a missing list.
		/// </summary>
		public static readonly DependencyProperty SeparatorItemsProperty =
			DependencyProperty.Register("SeparatorItems", typeof(string[]), typeof(ValueProxy), new UIPropertyMetadata(null));

		public string[] SeparatorItems
		{
			get => (string[]) GetValue(SeparatorItemsProperty);
			set => SetValue(SeparatorItemsProperty, value);
		}

		/// <summary>
		/// The delegate types come from BasePropertyGridViewModel. This delegate and the next both
		/// default to null, meaning no callback is set.
		/// </summary>
		public static readonly DependencyProperty IsSaveNameValidFuncProperty =
			DependencyProperty.Register("IsSaveNameValidFunc", typeof(BasePropertyGridViewModel.IsSaveNameValidDelegate), typeof(ValueProxy), new UIPropertyMetadata(null));

		public BasePropertyGridViewModel.IsSaveNameValidDelegate IsSaveNameValidFunc
		{
			get => (BasePropertyGridViewModel.IsSaveNameValidDelegate) GetValue(IsSaveNameValidFuncProperty);
			set => SetValue(IsSaveNameValidFuncProperty, value);
		}

		public static readonly DependencyProperty SetUserEnteredValidNameFuncProperty =
			DependencyProperty.Register("SetUserEnteredValidNameFunc", typeof(BasePropertyGridViewModel.SetUserEnteredValidNameDelegate), typeof(ValueProxy), new UIPropertyMetadata(null));

		public BasePropertyGridViewModel.SetUserEnteredValidNameDelegate SetUserEnteredValidNameFunc
		{
			get => (BasePropertyGridViewModel.SetUserEnteredValidNameDelegate) GetValue(SetUserEnteredValidNameFuncProperty);
			set => SetValue(SetUserEnteredValidNameFuncProperty, value);
		}

		/// <summary>
		/// Registered as nullable so that null can stand for no calculation context; the getter
		/// casts back to CalculationContextType?.
		/// </summary>
		public static readonly DependencyProperty CalculationContextTypeProperty =
			DependencyProperty.Register("CalculationContextType", typeof(CalculationContextType?), typeof(ValueProxy), new UIPropertyMetadata(null));

		public CalculationContextType? CalculationContextType
		{
			get => (CalculationContextType?) GetValue(CalculationContextTypeProperty);
			set => SetValue(CalculationContextTypeProperty, value);
		}

		/// <summary>
		/// Stays null until a BasePropertyViewModel is assigned or bound.
		/// </summary>
		public static readonly DependencyProperty PropertyViewModelProperty =
			DependencyProperty.Register("PropertyViewModel", typeof(BasePropertyViewModel), typeof(ValueProxy), new UIPropertyMetadata(null));

		public BasePropertyViewModel PropertyViewModel
		{
			get => (BasePropertyViewModel) GetValue(PropertyViewModelProperty);
			set => SetValue(PropertyViewModelProperty, value);
		}
	}
}
