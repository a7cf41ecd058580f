/*
 * An editable favorite combo box whose text can be read and written through delegates against
 * ImosData. GetFunc and SetFunc handle the value and GetLength supplies the maximum length, and
 * each falls back to a local field when unset. Setting Value records the entry in the favorites
 * unless it is the Vorgabe item or the empty element. It then updates the Vorgabe flag and the
 * selected item and marks the model changed. SetValueAndActualizeFavorites adds a '#' prefix for
 * tab visibility favorites before storing. HistoryTreeAccept runs that method inside an InFkt
 * scope that drives InFkt_HistoryTreeAccept.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class FavoriteMultipleEditableComboBoxPropertyViewModel : FavoriteMultipleComboBoxPropertyViewModel
	{
		private string _value;

		public Func<IimosData, int> GetLength;

		private int _maxLength
		{
			get;
			set;
		}

		public int MaxLength
		{
			get
			{
				// Whenever GetLength is set it wins over the stored value, so assigning MaxLength
				// has no visible effect.
				if (GetLength != null)
				{
					return GetLength(base.ImosData);
				}
				return _maxLength;
			}
			set
			{
				_maxLength = value;
			}
		}

		public Func<IimosData, string> GetFunc;

		public Action<IimosData, string> SetFunc;

		public override DataListElement SelectedItem
		{
			get
			{
				if (_selectedItem == null)
				{
					// With no cached selection, the first item whose Key equals Value is returned,
					// but it is not cached.
					return Items.FirstOrDefault((DataListElement i) => string.Equals(i.Key, Value));
				}
				return _selectedItem;
			}
			set
			{
				_selectedItem = value;
				OnPropertyChanged(() => SelectedItem);
			}
		}

		public override string Value
		{
			get
			{
				// While the Vorgabe is both enabled and active, the Vorgabe item's Name is
				// reported and GetFunc and the field are ignored.
				if (base.IsVorgabeEnabled && base.IsVorgabeActive)
				{
					return VorgabeItem.Name;
				}
				if (GetFunc != null)
				{
					return GetFunc(base.ImosData);
				}
				return _value;
			}
			set
			{
				if (value != null)
				{
					// The field is seeded from the current Value on first use, so the previous
					// value can be restored below.
					if (_value == null)
					{
						_value = Value;
					}
					string previousValue = _value;
					if (SetFunc != null)
					{
						SetFunc(base.ImosData, value);
					}
					else
					{
						_value = value;
					}
					DataListElement dataListElement = Items.FirstOrDefault((DataListElement i) => string.Equals(i.Name, value));
					// Favorites are updated only for values that are neither the Vorgabe item nor
					// the EmptyElement name.
					if (!base.IsVorgabeEnabled || dataListElement != VorgabeItem)
					{
						if (EmptyElement == null || !string.Equals(EmptyElement.Name, value))
						{
							// The favorite type comes from the matched item's Data when that holds
							// a FavoriteListType. Otherwise it comes from GetFavoriteTypeByName,
							// and failing both it stays None.
							FavoriteListType favoriteListType = FavoriteListType.None;
							if (dataListElement != null && dataListElement.Data is FavoriteListType)
							{
								favoriteListType = (FavoriteListType)dataListElement.Data;
							}
							else if (GetFavoriteTypeByName != null)
							{
								favoriteListType = (FavoriteListType)GetFavoriteTypeByName(value);
							}
							ActualizeFavorites(value, favoriteListType);
							// ActualizeFavorites can change Items, so the lookup by Name is
							// repeated.
							if (dataListElement == null)
							{
								dataListElement = Items.FirstOrDefault((DataListElement i) => string.Equals(i.Name, value));
							}
						}
					}
					base.IsVorgabeActive = (base.IsVorgabeEnabled && dataListElement == VorgabeItem);
					SelectedItem = dataListElement;
					// Restoring the previous value lets SetProperty compare old against new.
					// IsChanged turns true on a real change and stays true once set.
					_value = previousValue;
					IsChanged = (SetProperty(ref _value, value, () => Value) || IsChanged);
					ContextMenuItems = null;
				}
			}
		}

		public override void RefreshValue()
		{
			OnPropertyChanged(() => Value);
		}

		public void SetValueAndActualizeFavorites(string value)
		{
			// For tab visibility favorites, a '#' is prefixed unless the value already starts with
			// '#' or '$', so "Tab1" becomes "#Tab1".
			if (base.FavoriteType == FavoriteListType.TabElementsVisibility && value[0] != '#' && value[0] != '$')
			{
				value = "#" + value;
			}
			if (base.FavoritesEnabled && _favoriteList != null)
			{
				int num = 0;
				if (GetFavoriteTypeByName != null)
				{
					num = GetFavoriteTypeByName(value);
				}
				// A type of 0 logs a warning and skips the favorites update, but the value is
				// still assigned below.
				if (num == 0)
				{
					imosLogging.Log(CoderE.LOGISv_SRC_Default, SeverityE.Warning, "FavoriteMultipleEditableComboBoxPropertyViewModel.SetValueAndActualizeFavorites() with unknown type for " + value);
				}
				if (num != 0)
				{
					ActualizeFavorites(value, (FavoriteListType)num);
				}
			}
			Value = value;
		}

		public override bool HistoryTreeAccept(string value)
		{
			// InFkt hands a flag to the callback that assigns InFkt_HistoryTreeAccept around the
			// call. The method returns true in every case.
			using (new InFkt(delegate(bool inFktValue)
			{
				InFkt_HistoryTreeAccept = inFktValue;
			}))
			{
				SetValueAndActualizeFavorites(value);
			}
			return true;
		}

		public override void SetValueByString(string value)
		{
			// When the Vorgabe is enabled, a null value selects the Vorgabe item's Key. Otherwise
			// null goes on to the Value setter, which ignores it.
			if (value == null && base.IsVorgabeEnabled)
			{
				value = VorgabeItem.Key;
			}
			Value = value;
		}

		protected override string GetPrinzipName()
		{
			string text = string.Empty;
			// While the Vorgabe is active the principle name is the Vorgabe text; otherwise it is
			// the current Value.
			if (base.IsVorgabeActive)
			{
				text = Vorgabe;
			}
			else
			{
				text = Value;
			}
			return text;
		}

		public override void SelectItemByName(string name)
		{
			SetValueByString(name);
		}

		public FavoriteMultipleEditableComboBoxPropertyViewModel()
		{
			ContextMenuVisibility = true;
			EditMenuItemCopyVisibility = true;
			EditMenuItemCutVisibility = true;
			EditMenuItemPasteVisibility = true;
		}
	}
}
