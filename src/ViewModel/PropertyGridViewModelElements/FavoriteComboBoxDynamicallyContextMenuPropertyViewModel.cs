/*
 * A favorite combo box that builds its context menu from a list of captions at run time. Each
 * entry's command forwards its command parameter, cast to DynamicallyContextMenuItem, to
 * OnMenuItemSelected. The menu stays hidden until CreateDynamicallyMenu produces at least one
 * entry.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
	public class FavoriteComboBoxDynamicallyContextMenuPropertyViewModel : FavoriteComboBoxPropertyViewModel
	{
		private ObservableCollection<IDynamicallyContextMenuItem> _contextItems = new ObservableCollection<IDynamicallyContextMenuItem>();

		public ObservableCollection<IDynamicallyContextMenuItem> ContextItems
		{
			get
			{
				return _contextItems;
			}
			set
			{
				SetProperty(ref _contextItems, value, () => ContextItems);
			}
		}

		public event DynamicallyMenuItemSelectedEvent OnMenuItemSelected;

		public FavoriteComboBoxDynamicallyContextMenuPropertyViewModel()
		{
			ContextMenuVisibility = false;
		}

		public void CreateDynamicallyMenu(List<string> menuItems)
		{
			// A new collection is built and swapped in through ContextItems, so SetProperty sees a
			// different instance.
			ObservableCollection<IDynamicallyContextMenuItem> observableCollection = new ObservableCollection<IDynamicallyContextMenuItem>();
			IDynamicallyContextMenuItem dynamicallyContextMenuItem = null;
			foreach (string menuItem in menuItems)
			{
				dynamicallyContextMenuItem = new DynamicallyContextMenuItem
				{
					DisplayName = menuItem,
					Command = new RelayCommand(delegate(object prop)
					{
						ButtonClickCommandMethod(prop);
					})
				};
				observableCollection.Add(dynamicallyContextMenuItem);
			}
			// The old collection is emptied before it is replaced, so anything still bound to it
			// sees no items.
			_contextItems.Clear();
			ContextItems = observableCollection;
			// An empty caption list leaves the visibility unchanged; this method never sets it
			// back to false.
			if (ContextItems.Count > 0)
			{
				ContextMenuVisibility = true;
			}
		}

		protected void ButtonClickCommandMethod(object prop)
		{
			if (this.OnMenuItemSelected != null)
			{
				// A parameter that is not a DynamicallyContextMenuItem reaches subscribers as
				// null.
				this.OnMenuItemSelected(this, prop as DynamicallyContextMenuItem);
			}
		}
	}
}
