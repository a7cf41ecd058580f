/*
 * Group view model that turns a list of checked elements into one generated checkbox property per
 * element, each bound to IsChecked through DataListCheckedElementWrapper. Assigning DataList
 * rebuilds the whole property set. The group reports a data change when any child does.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
using imos.Data.Model.Basisdaten;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModelElements
{
    public class SelectGroupPropertyViewModel : GroupPropertyViewModel
    {
        private FieldGenerator _gen;
        /// <summary>
        /// Created on first read unless a generator was assigned before that.
        /// </summary>
        public FieldGenerator Gen
        {
            get
            {
                if (_gen == null) { _gen = new FieldGenerator(); }
                return _gen;
            }
            set
            {
                _gen = value;
            }
        }

        private IEnumerable<DataListCheckedElement> _dataList;
        public IEnumerable<DataListCheckedElement> DataList
        {
            get
            {
                return _dataList;
            }
            set
            {
                _dataList = value;
                CreateProperties(_dataList);
            }
        } 

        private void CreateProperties(IEnumerable<DataListCheckedElement> dataList)
        {
            // The new properties are built before the old ones are destroyed, then swapped in and
            // announced so that bound views refresh.
            ObservableCollection<BasePropertyViewModel> temp = new ObservableCollection<BasePropertyViewModel>();
            foreach (DataListCheckedElement item in dataList)
            {
                DataListCheckedElementWrapper dataListCheckedElementWrapper = new DataListCheckedElementWrapper(item);
                // The checkbox label is the element name, and the bound property is the wrapper's
                // IsChecked, which writes through to the element.
                BasePropertyViewModel newProp = Gen.GenerateFieldBoolCheckBox(item.Name, dataListCheckedElementWrapper, nameof(dataListCheckedElementWrapper.IsChecked));
                temp.Add(newProp);
            }

            DestroyProperties(true);
            this.Properties = temp;
            OnPropertyChanged(() => this.Properties);
        }

        /// <summary>
        /// Stops at the first child with DataChanged set; an empty group reports false.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool dataChanged = false;
            foreach (BasePropertyViewModel prop in this.Properties)
            {
                if (prop.DataChanged)
                {
                    dataChanged = true;
                    break;
                }
            }
            return dataChanged;
        }

    }
}
