/*
 * Property-grid check list that shows every plot-settings entry for the layout's LName and marks
 * the ones the layout (Name and LNum) already references. The constructor stores the layout and
 * builds the list; RefreshDataList rebuilds it from the data services. SaveAsData writes one
 * DocmanLayoutPlots row for each checked entry, and CountChecked counts them. The data services
 * and SQL connection are created or resolved on first use unless assigned.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DocmanLayoutPlotsSelectGroupPropertyViewModel : ElementManagerControl.ViewModel.PropertyGridViewModelElements.SelectGroupPropertyViewModel
    {
        private DocmanLayoutPlotsData _docmanLayoutsPlotsData;
        private DocmanPlotSettingsData _docmanPlotSettingsData;
        /// <summary>
        /// Resolved from ServiceLocator on first use and passed to each DocmanLayoutPlots record
        /// that SaveAsData creates.
        /// </summary>
        private ISQLConnect _sqlConnect;
        private IDocmanLayouts _docmanLayouts;

        public DocmanLayoutPlotsData DocmanLayoutPlotsData
        {
            get { return _docmanLayoutsPlotsData ?? (_docmanLayoutsPlotsData = new DocmanLayoutPlotsData()); }
            set { _docmanLayoutsPlotsData = value; }
        }

        public DocmanPlotSettingsData DocmanPlotSettingsData
        {
            get { return _docmanPlotSettingsData ?? (_docmanPlotSettingsData = new DocmanPlotSettingsData()); }
            set { _docmanPlotSettingsData = value; }
        }

        public ISQLConnect SqlConnect
        {
            get { return _sqlConnect ?? (_sqlConnect = ServiceLocator.Resolve<ISQLConnect>()); }
            set { _sqlConnect = value; }
        }
        public DocmanLayoutPlotsSelectGroupPropertyViewModel(IDocmanLayouts docmanLayouts)
        {
            _docmanLayouts = docmanLayouts;
            Init();
        }

        private void Init()
        {
            Label = Translate(26054, "Seiteneinrichtungen");
            // No expander buttons are shown for this group.
            ExpanderButtons = ElementManagerControl.ViewModel.PropertyGridViewModelElements.EXPANDER_BUTTON_FLAGS.NONE;
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);
            DataList = CreateDataList();
        }

        public void RefreshDataList()
        {
            DataList = CreateDataList();
        }

        private IEnumerable<DataListCheckedElement> CreateDataList()
        {
            // Existing plots are read by layout Name and LNum, while settings are read by LName.
            // An entry is checked when any plot names it exactly: string.Equals is ordinal, so
            // "A4" does not match "a4". Index runs from 0 in the order of the settings list.
            var docmanLayoutPlots = DocmanLayoutPlotsData.GetList(_docmanLayouts.Name, _docmanLayouts.LNum);
            var plotSettingsList = DocmanPlotSettingsData.GetList(_docmanLayouts.LName);
            int index = 0;
            var checkedElements = new List<DataListCheckedElement>();
            foreach(IDocmanPlotSettings plotSettings in plotSettingsList)
            {
                bool check = docmanLayoutPlots.FirstOrDefault(e=> string.Equals(e.PlotSettings, plotSettings.Name)) != null;
                DataListCheckedElement ele = new DataListCheckedElement()
                {
                    Index = index++,
                    Key = plotSettings.Name,
                    Name = plotSettings.Name,
                    IsChecked = check
                };
                checkedElements.Add(ele);
            }
            return checkedElements;
        }

        /// <summary>
        /// Inserts one row per checked entry and keeps going after a failed Insert, returning false
        /// if any Insert returned 0 or less. With nothing checked it inserts nothing and returns
        /// true.
        /// </summary>
        public bool SaveAsData(string name)
        {
            bool ret = true;
            foreach(DataListCheckedElement ele in DataList)
            {
                if (ele.IsChecked)
                {
                    DocmanLayoutPlots docmanLayout = new DocmanLayoutPlots(SqlConnect);
                    docmanLayout.ReadEmptyFields();
                    docmanLayout.Name = _docmanLayouts.Name;
                    docmanLayout.LNum = _docmanLayouts.LNum;
                    docmanLayout.PlotSettings = ele.Key;
                    // Rows for unchecked entries are not removed; this method only inserts.
                    if(docmanLayout.Insert() <= 0 )
                        ret = false;
                }
            }
            return ret;
        }

        public int CountChecked()
        {
            int i = 0;
            // Counts the entries currently checked in DataList, so the result follows the user's
            // ticks rather than the stored rows.
            foreach(DataListCheckedElement el in DataList)
            {
                if (el.IsChecked)
                    i++;
            }
            return i;
        }

        protected override void Deinitialize()
        {
            // Adds nothing beyond the base clean-up.
            base.Deinitialize();
        }
    }
}
