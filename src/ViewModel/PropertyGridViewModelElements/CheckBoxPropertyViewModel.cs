/*
 * A checkbox row whose boolean lives in a local field or, when GetFunc and SetFunc are set, is
 * read from and written to the current ImosData record. A write marks the row changed only when
 * the value read back differs from before. Copy and paste pass the value as an object.
 */
using System;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{

	public class CheckBoxPropertyViewModel : BasePropertyViewModel, ICopyPasteFunctionality
	{
		public Func<imos.Data.IimosData, bool> GetFunc;
		public Action<imos.Data.IimosData, bool> SetFunc;
		private Func<bool> _copyValueEnabledFunc;
		private bool _value;

		public CheckBoxPropertyViewModel()
		{
		}

		~CheckBoxPropertyViewModel()
		{
		}

		public virtual object GetCopyPasteValue()
		{
			return Value;
		}

		public virtual void SetCopyPasteValue(object value)
		{
			// A paste is applied only when the check on Enabled passes; the message describes the
			// disabled case.
			if (imos.Base.imosLogging.CheckBool(Enabled, imos.Base.CoderE.VMCB, imos.Base.SeverityE.Warn, "CheckBoxPropertyViewModel.SetCopyPasteValue(object): Can't paste value (control is not enabled)"))
			{
				// Unboxing throws InvalidCastException unless the pasted object is a boxed bool.
				Value = (bool)value;
			}
		}

		public bool IsCopyValueEnabled
		{
			get
			{
				// With no delegate set, copying is allowed.
				if (CopyValueEnabledFunc == null) { return true; }
				return CopyValueEnabledFunc();
			}
		}

		public Func<bool> CopyValueEnabledFunc
		{
			get { return _copyValueEnabledFunc; }
			set { _copyValueEnabledFunc = value; }
		}

		public bool Value
		{
			get
			{
				if (GetFunc != null)
				{
					return GetFunc(ImosData);
				}
				return _value;
			}
			set
			{
				// The old value is read through the getter, so with GetFunc set the comparison is
				// between the record's state before and after SetFunc. Example: record false,
				// write true, GetFunc then returns true, so IsChanged is set.
				var oldVal = Value;
				if (SetFunc != null)
				{
					SetFunc(ImosData, value);
				}
				else
				{
					_value = value;
				}
				if (oldVal != Value)
				{
					IsChanged = true;
				}
				// The notification is raised even when nothing changed.
				OnPropertyChanged(() => Value);
			}
		}

		public override void RefreshValue()
		{
			OnPropertyChanged(() => Value);
		}
	}

}
