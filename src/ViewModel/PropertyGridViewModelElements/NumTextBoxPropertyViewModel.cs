/*
 * A numeric text box row that carries validation flags for the view: by default integers are not
 * required, an empty value is invalid and zero is valid. ValidateValue raises OnValidate for
 * whoever subscribed.
 */
using WPFFramework.ViewModel;
using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class NumTextBoxPropertyViewModel : NumBasePropertyViewModel
	{
		public EventHandler OnValidate;
		private bool _isInteger = false;
		private bool _isEmptyValueValid = false;
		private bool _isZeroValueValid = true;

		public NumTextBoxPropertyViewModel()
		{
		}

		public void ValidateValue()
		{
			// Does nothing when no handler is attached.
			OnValidate?.Invoke(this, EventArgs.Empty);
		}
		public bool IsInteger
		{
			get { return _isInteger; }
			set { _isInteger = value; }
		}

		public bool IsEmptyValueValid
		{
			get { return _isEmptyValueValid; }
			set { _isEmptyValueValid = value; }
		}

		public bool IsZeroValueValid
		{
			get { return _isZeroValueValid; }
			set { _isZeroValueValid = value; }
		}
	}

}
