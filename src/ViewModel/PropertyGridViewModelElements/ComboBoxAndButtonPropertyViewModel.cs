/*
 * Extends the combo box property view model with a button command, a stored field id, and
 * selection by key that adds any missing entry. The ButtonClicked command is created on first read
 * and registered in Commands. Running it raises OnButtonClick with empty event args.
 */
using System;
using System.Runtime.CompilerServices;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using imos.Data;
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class ComboBoxAndButtonPropertyViewModel : ComboBoxPropertyViewModel, IFieldIdable, IButtonClickable
	{
		private string _fieldId;

		private RelayCommand _buttonClicked;

		public string FieldId
		{
			get
			{
				return _fieldId;
			}
			set
			{
				base.SetUniqueId(value, includeLabel: true);
			}
		}

		public override void SetUniqueId<T>(T fieldId, IimosData imosData, bool includeLabel = true)
		{
			// The base overload always gets includeLabel true, whatever the caller passed. The id
			// is then kept in string form, and a null id stores null.
			base.SetUniqueId(fieldId, imosData, includeLabel: true);
			_fieldId = ((fieldId != null) ? fieldId.ToString() : null);
		}

		public RelayCommand ButtonClicked
		{
			get
			{
				// The command is built once and added to Commands. Later reads return the same
				// instance.
				if (_buttonClicked == null)
				{
					_buttonClicked = new RelayCommand((object onlyNames) => ButtonClickedMethod(onlyNames));
					Commands.Add(_buttonClicked);
				}
				return _buttonClicked;
			}
		}

		public event EventHandler OnButtonClick;

		private void ButtonClickedMethod(object param)
		{
			if (this.OnButtonClick != null)
			{
				this.OnButtonClick(this, EventArgs.Empty);
			}
		}

		public void SelectItemByName(string name)
		{
			DataListElement dataListElement = null;
			foreach (DataListElement item in Items)
			{
				// string.Compare without options compares case-sensitively using the current
				// culture. The first item whose Key equals name is taken.
				if (string.Compare(item.Key, name) == 0)
				{
					dataListElement = item;
					break;
				}
			}
			// When no key matches, a new element is appended with Name and Key both set to name
			// and Index 0. For example, selecting "X" on an empty list adds one item "X" and
			// selects it.
			if (dataListElement == null)
			{
				DataListElement dataListElement2 = new DataListElement
				{
					Name = name,
					Key = name,
					Index = 0
				};
				Items.Add(dataListElement2);
				dataListElement = dataListElement2;
			}
			SelectedItem = dataListElement;
		}
	}
}
