/*
 * Edits a tool's holder list, stored on a tool data element as one string of
 * "width,height,arcwidth|" entries. The string is parsed into HolderDataElemenet items, plus one
 * trailing blank row for new input. Each item's change event queues a refresh on the UI
 * dispatcher. The refresh drops blank rows except the last and keeps one blank row at the end. It
 * then rebuilds the string and writes it back to the tool element. Setting Value reparses the list
 * from the new string.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ElementManagerControl.ViewModel.PropertyGridViewModel.CAMTool;
using WPFFramework.ViewModel;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class HolderControlViewModel : BasePropertyViewModel
    {
        private CAMBaseToolDataElem _toolElem;
        /// <summary>
        /// After CreateHolderItemsFromValue or a refresh, the collection ends with one blank row
        /// for input.
        /// </summary>
        private ObservableCollection<HolderDataElemenet> _holderItems = new ObservableCollection<HolderDataElemenet>();

        public ObservableCollection<HolderDataElemenet> HolderItems
        {
            get { return _holderItems; }
            set { _holderItems = value; }
        }

        private bool _isExpanded = false;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                SetProperty(ref _isExpanded, value, () => IsExpanded);
            }
        }

        /// <summary>
        /// The setter writes the raw string to the tool element, marks the row changed without
        /// comparing, and rebuilds all items.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if(_toolElem != null)
                {
                    _toolElem.Value = _value;
                }
                IsChanged = true;         
                CreateHolderItemsFromValue();
            }
        }
        
        public Visibility CheckedVisible
        {
            get
            {
                if(_toolElem.CheckedVisible)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Reads fall back to false without a tool element; writes still mark the row changed.
        /// </summary>
        public bool Checked
        {
            get
            {
                if (_toolElem != null)
                {
                    
                    return _toolElem.Checked;
                }
                return false;
            }
            set
            {

                if (_toolElem != null)
                {
                    _toolElem.Checked = value;
                }
                IsChanged = true;
            }
        }

        private string _value = string.Empty;


        public HolderControlViewModel(CAMBaseToolDataElem toolElem)
        {
            imos.MVVMHelper.ServiceLocator.TryResolve(out _msgFile);
            _toolElem = toolElem;

            Label = Translate(_toolElem.MsgNumber, _toolElem.Name);
            // The field is set directly, bypassing the Value setter, so construction neither marks
            // the row changed nor writes back.
            _value = _toolElem.Value;

            CreateHolderItemsFromValue();
        }

        /// <summary>
        /// Each new row is subscribed so that typing into it triggers a refresh.
        /// </summary>
        void AddEmptyHolderItem()
        {
            HolderDataElemenet tmp = null;

            {
                tmp = new HolderDataElemenet();
                tmp.OnDataElementChange += RefreshHolderItems;
                _holderItems.Add(tmp);
            }
        }

        void CreateHolderItemsFromValue()
        {

            // Old items are unsubscribed before clearing, so discarded rows no longer trigger
            // refreshes.
            foreach (var item in _holderItems)
            {
                item.OnDataElementChange -= RefreshHolderItems;
            }
            _holderItems.Clear();

            if (!string.IsNullOrEmpty(_value))
            {
                // Example: "10,20,5|30,40,6|" splits into "10,20,5", "30,40,6" and a trailing "".
                // Only segments with exactly three parts become rows, so the trailing "" and a
                // segment like "10,20" are dropped.
                string[] lst = _value.Split("|".ToCharArray());

                HolderDataElemenet tmp = null;

                for (int i = 0; i < lst.Length; i++)
                {
                    string[] tmpAttr = lst[i].Split(",".ToCharArray());

                    if (tmpAttr.Length == 3)
                    {
                        tmp = new HolderDataElemenet();

                        tmp.Width = tmpAttr[0];
                        tmp.Height = tmpAttr[1];
                        tmp.ArcWidth = tmpAttr[2];
                        tmp.OnDataElementChange += RefreshHolderItems;
                        _holderItems.Add(tmp);
                    }

                }
               
            }
            // A blank input row is appended, whether or not any segment was parsed.
            AddEmptyHolderItem();
            OnPropertyChanged(() => HolderItems);
        }

        void RefreshHolderItems(object sender, System.EventArgs args)
        {
            // The refresh is queued on the dispatcher instead of running inside the item's change
            // event.
            UIDispatcher.Dispatcher.BeginInvoke(new System.Action(RefreshHolderItemsInvoke));            
        }

        private void RefreshHolderItemsInvoke()
        {

            // Rows are collected first, because removing from the collection while enumerating it
            // would throw.
            List<HolderDataElemenet> remove = new List<HolderDataElemenet>();

            foreach (var item in _holderItems)
            {
                if (item.IsAttrEmpty())
                {
                    remove.Add(item);
                }
            }

            foreach (var item in remove)
            {
                // Last() is re-evaluated after each removal; whichever row is last at that moment
                // is kept even when blank.
                if (item != _holderItems.Last())
                {
                    item.OnDataElementChange -= RefreshHolderItems;
                    _holderItems.Remove(item);
                }
            }

            // When the last row holds data, a new blank row is added so there is always a place to
            // type.
            if (_holderItems.Count > 0 && !_holderItems.Last().IsAttrEmpty())
            {
                AddEmptyHolderItem();
            }
            GenerateValueFromHolderItems();
            OnPropertyChanged(() => HolderItems);
        }

        private void GenerateValueFromHolderItems()
        {
            // Example: rows (1,5 ; empty ; 3) and one blank row give "1.5,0,3|". Blank rows are
            // skipped, commas become dots because a comma separates fields, and empty fields
            // become "0". Every entry ends with "|".
            _value = string.Empty;
            foreach (var item in _holderItems)
            {
                {
                    if (!item.IsAttrEmpty())
                    {
                        string Width = item.Width.Replace(',', '.');
                        string Height = item.Height.Replace(',', '.');
                        string ArcWidth = item.ArcWidth.Replace(',', '.');
                        if (string.IsNullOrEmpty(Width))
                        {
                            Width = "0";
                        }
                        if (string.IsNullOrEmpty(Height))
                        {
                            Height = "0";
                        }
                        if (string.IsNullOrEmpty(ArcWidth))
                        {
                            ArcWidth = "0";
                        }
                        _value += string.Format("{0},{1},{2}|", Width, Height, ArcWidth);
                    }
                }
            }
            if (_toolElem != null)
            {
                _toolElem.Value = _value;
            }
            // The row is marked changed and Value is notified on every rebuild, even when the
            // string came out the same.
            IsChanged = true;
            OnPropertyChanged(() => Value);
        }
    }

}
