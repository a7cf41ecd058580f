/*
 * Provides a combo box that merges the items of several favorite list types into one list, each
 * item carrying its type number in Data. CreateItems adds the empty and Vorgabe elements, then the
 * items of each type in FavoriteTypes, then one group headline per type when favorites are on. It
 * also inserts the current Value as a new item when no name matches. ItemsView wraps Items in a
 * ListCollectionView, sorted by DataSorter when favorites are enabled, and is discarded whenever
 * Items is replaced. Selecting an item stores its type in _currentFavoriteType, which
 * CreateNewItem and the context-menu command use, and clears the cached context menu so it is
 * rebuilt.
 */
using ElementManagerControl.Services;
using EnumShare;
using imos.Base;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class FavoriteMultipleComboBoxPropertyViewModel : FavoriteComboBoxPropertyViewModel
    {
        /// <summary>
        /// When set, this decides the favorite type of a typed name and overrides
        /// _currentFavoriteType in CreateNewItem.
        /// </summary>
        public Func<string, int> GetFavoriteTypeByName;

        private EnumLocalizer _el;
        public EnumLocalizer El
        {
            get
            {
                return _el ?? (_el = new EnumLocalizer());
            }
        }

        private ICollectionView _itemsView;

        public ICollectionView ItemsView
        {
            get
            {
                if (_itemsView == null)
                {
                    // GetDefaultView returns the view shared by all bindings to this Items
                    // collection; CustomSort needs it as a ListCollectionView.
                    _itemsView = (ListCollectionView)CollectionViewSource.GetDefaultView(Items);
                    if (FavoritesEnabled)
                    {
                        ((ListCollectionView)_itemsView).CustomSort = new DataSorter();
                    }
                }
                return _itemsView;
            }
        }

        public override ObservableCollection<DataListElement> Items
        {
            get
            {
                return base.Items;
            }
            protected set
            {
                // A new collection makes the cached view stale, so it is dropped and rebuilt on
                // the next ItemsView read.
                _items = value;
                OnPropertyChanged(() => Items);

                _itemsView = null;
                OnPropertyChanged(() => ItemsView);
            }
        }

        private List<FavoriteListType> _favoriteTypes;
        public List<FavoriteListType> FavoriteTypes
        {
            get
            {
                // Empty by default, in which case only the empty, Vorgabe and typed-value items
                // appear.
                return _favoriteTypes ?? (_favoriteTypes = new List<FavoriteListType>());
            }
            set
            {
                _favoriteTypes = value;
            }
        }
        
        public override DataListElement SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            set
            {
                // Data holds the item's FavoriteListType as a number; headlines carry one too, so
                // selecting a headline also changes the current type.
                if (value != null && value.Data != null)
                {
                    _currentFavoriteType = (FavoriteListType)value.Data;
                }
                base.SelectedItem = value;
                // Setting null makes ContextMenuItems rebuild for the new selection on its next
                // read and notifies the binding.
                ContextMenuItems = null;
            }
        }

        /// <summary>
        /// Null until an item with Data is selected or the context-menu command runs.
        /// </summary>
        protected FavoriteListType? _currentFavoriteType;

        protected override ObservableCollection<DataListElement> CreateItems()
        {
            ObservableCollection<DataListElement> items = new ObservableCollection<DataListElement>();

            if (EmptyElement != null)
            {
                items.Add(EmptyElement);
            }
            if (VorgabeItem != null)
            {
                items.Add(VorgabeItem);
            }

            foreach (var t in FavoriteTypes)
            {
                var resultOfGetItems = GetItemsIntern(t);
                if (resultOfGetItems != null)
                {
                    // Count only drives the loop; items are added without a duplicate check, so an
                    // entry returned for two types appears twice.
                    resultOfGetItems.Count(item =>
                    {
                        items.Add(item);
                        return true;
                    });
                }
            }

            //Headline
            if (FavoritesEnabled)
            {
                foreach (FavoriteListType t in FavoriteTypes)
                {
                    // One headline per type, with the type number in Data; their place in the view
                    // depends on DataSorter.
                    items.Add(new DataListGroupElement { Name = El.Translate(t), Data = (int)t });
                }
            }

            // A typed value with no matching Name becomes an item after the leading entries, e.g.
            // index 1 when only the empty element exists.
            if (!string.IsNullOrEmpty(Value) && !items.Any(item => string.Equals(item.Name, Value)))
            {

                int index = 0;
                if (EmptyElement != null)
                {
                    index++;
                }
                if (VorgabeItem != null)
                {
                    index++;
                }

                items.Insert(index, CreateNewItem(Value));
            }

            return items;
        }

        protected override IEnumerable<DataListElement> GetItemsIntern()
        {
            IEnumerable<DataListElement> resultOfGetItems = null;

            // Joins the lists of all types in order, skipping null results; with no types, or only
            // null results, it returns null.
            foreach (FavoriteListType t in FavoriteTypes)
            { 
                IEnumerable<DataListElement> tempResult = GetItemsIntern(t);
                if (resultOfGetItems == null)
                {
                    resultOfGetItems = tempResult;
                }
                else if (tempResult != null)
                {
                    resultOfGetItems = resultOfGetItems.Concat(tempResult);
                }
            }

            return resultOfGetItems;
        }

        protected IEnumerable<DataListElement> GetItemsIntern(FavoriteListType favoriteType)
        {
            IEnumerable<DataListElement> additionalItems = null;

            // With favorites active, the favorite list of that type is used; otherwise the var
            // items and all items of that type are joined, whichever is non-null.
            if (FavoritesEnabled && _favoriteList != null)
            {
                additionalItems = _favoriteList.GetList(favoriteType);
            }
            else
            {
                additionalItems = GetAllVarItemsIntern(favoriteType);
                IEnumerable<DataListElement> itemsOnlyInFavorites = GetAllItemsIntern(favoriteType);

                if (additionalItems == null)
                {
                    additionalItems = itemsOnlyInFavorites;
                }
                else if (itemsOnlyInFavorites != null)
                {
                    additionalItems = additionalItems.Concat(itemsOnlyInFavorites);
                }
            }
            
            return additionalItems;
        }

        protected override DataListElement CreateNewItem(string name)
        {
            // The delegate's answer overrides the last chosen type; 0 means no type was found,
            // which is logged but still stored in Data.
            int favoriteType = 0;
            if(_currentFavoriteType != null)
                favoriteType = (int)_currentFavoriteType;
            if(GetFavoriteTypeByName != null)
                favoriteType = GetFavoriteTypeByName(name);
            if (favoriteType == 0)
            {
                imosLogging.Log(CoderE.Elementmanager, SeverityE.Error, "FavoriteMultipleComboBoxPropertyViewModel.CreateNewItem() CreateNewItem with unknown type for" + name);
            }
            return new DataListElement
            {
                Name = name,
                Key = name,
                Index = 0,
                Data = favoriteType
            };
        }
        protected override void ActualizeFavorites(DataListElement dataListElement)
        {
            // An item without Data can't be mapped to a favorite list, so it is logged and
            // skipped.
            if (dataListElement.Data == null)
            {
                imosLogging.Log(CoderE.Elementmanager, SeverityE.Error, "FavoriteMultipleComboBoxPropertyViewModel.ActualizeFavorites() Data is null. Key:" + dataListElement.Key);
                return;
            }
            ActualizeFavorites(dataListElement.Key, (FavoriteListType)dataListElement.Data);
        }
        protected override void ActualizeFavorites(string key, FavoriteListType favoriteType)
        {
            // _favoriteList must be non-null here, because Disabled is read before
            // FavoritesEnabled is checked; the list is rebuilt so the changed favorites show.
            if (_favoriteList.Disabled == false && FavoritesEnabled)
            {
                imosLogging.Log(CoderE.Elementmanager, SeverityE.Debug, "FavoriteMultipleComboBoxPropertyViewModel.ActualizeFavorites() key" + key + "/favoriteType:" + favoriteType);
                _favoriteList.SelectFavorite(favoriteType, key);
                UpdateItems();
                OnPropertyChanged(() => Items);
            }
        }
        
        private ObservableCollection<Control> _contextMenuItems;
        public ObservableCollection<Control> ContextMenuItems
        {
            get
            {
                if (_contextMenuItems == null)
                {
                    EnumLocalizer el = new EnumLocalizer();
                    _contextMenuItems = new ObservableCollection<Control>();
                    // The selected-item entry appears only for a non-Vorgabe selection with a key
                    // while favorites are on; it has no CommandParameter, so the command falls
                    // back to the selected item's type.
                    if (SelectedItem != null && SelectedItem != VorgabeItem && !string.IsNullOrEmpty(SelectedItem.Key) && FavoritesEnabled)
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Header = SelectedItem.Name;
                        menuItem.Command = ContextMenuCommand;
                        _contextMenuItems.Add(menuItem);
                    }

                    // One entry per favorite type, passing that type as the command parameter.
                    foreach (FavoriteListType t in FavoriteTypes)
                    {
                        MenuItem menuItem = new MenuItem();
                        menuItem.Header = el.Translate(t);
                        menuItem.Command = ContextMenuCommand;
                        menuItem.CommandParameter = t;
                        _contextMenuItems.Add(menuItem);
                    }
                }
                return _contextMenuItems;
            }
            set
            {
                _contextMenuItems = value;
                OnPropertyChanged(() => ContextMenuItems);
            }
        }

        RelayCommand _contextMenuCommand;
        public RelayCommand ContextMenuCommand
        {
            get
            {
                return _contextMenuCommand ?? (_contextMenuCommand = new RelayCommand(ContextMenuCommandMethod));
            }
        }
        
        public void ContextMenuCommandMethod(object param)
        {
            // A null parameter comes from the selected-item entry, so SelectedItem and its Data
            // must be set here for the cast to succeed.
            if (param == null)
            {
                _currentFavoriteType = (FavoriteListType)SelectedItem.Data;
            }
            else
            {
                _currentFavoriteType = (FavoriteListType)param;
            }
            if (FavoriteHandler != null)
            {
                // The handler gets this view model, the chosen type and the name from
                // GetPrinzipName.
                FavoriteHandler.Handle(this,_currentFavoriteType,  GetPrinzipName());
            }
        }
    }
}
