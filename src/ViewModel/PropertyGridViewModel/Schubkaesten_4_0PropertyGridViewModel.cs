/*
 * Edits one DR_Main record, read by name through the inherited SQL connection, and offers menu
 * actions to save it, copy it under a new name and delete it. FillPropertyGrid loads the record
 * into _drmain and then publishes an empty property collection. GetStatus, SaveData, SaveAs and
 * the instance DeleteData all act on that shared field and do nothing while it is null.
 */
using ElementManagerControl.HelperClassen;

using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using imos.Data;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using static ElementManagerControl.HelperClassen.HistoryTranslation;
using imos.Data.Model.Schubkasten;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Document Class
    /// </summary> 
    public class Schubkaesten_4_0PropertyGridViewModel : BasePropertyGridViewModel
    {
        private IimosDataList _dataList;


        /// <summary>
        /// Current record. It is null until FillPropertyGrid or GetMainDataBaseItem sets it.
        /// </summary>
        protected imos.Data.Model.Schubkasten.DR_Main _drmain;

        public Schubkaesten_4_0PropertyGridViewModel()
        {
            // TryResolve leaves _dataList null when no list is registered.
            imos.MVVMHelper.ServiceLocator.TryResolve(out _dataList);
        }
        //#################################################################
        public virtual imos.Data.Model.Schubkasten.DR_Main LoadData(string Name)
        {

            imos.Data.Model.Schubkasten.DR_Main data = new imos.Data.Model.Schubkasten.DR_Main(_sqlConnect);

            data.Read(Name);

            return data;
        }
        #region Getter and Setter

        public override imos.Data.ImosDataBase GetMainDataBaseItem()
        {
            // Lazily creates an unsaved record with empty fields, so callers get an object even
            // before any record has been loaded.
            if (_drmain == null)
            {
                _drmain = new imos.Data.Model.Schubkasten.DR_Main(_sqlConnect);
                _drmain.ReadEmptyFields();
            }

            return _drmain;
        }

        public override void FillPropertyGrid(string name)
        {
            // Cleared first so the previous record's images never remain on screen.
            Image1 = null;
            Image2 = null;

            _drmain = LoadData(name);

            if (_drmain != null)
            {
                this.Name = _drmain!.Name;
            }

            this.CreateProperies();
        }

        public void CreateProperies()
        {
            // The new collection is built before DestroyProperties tears down the old editors,
            // then swapped in. No property view models are added, so the grid receives an empty
            // collection.
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            DestroyProperties();

            this.Properties = properties;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags retValue = new ContentBaseItemViewModel.StatusFlags();

           
            // Only a loaded record with Sys set is reported as write protected. With no record,
            // the default flags are returned.
            if ((_drmain != null) && (_drmain.Sys))
            {
                retValue = retValue | ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return retValue;
        }

        #endregion
        #region MenuBarFunctions

        public void SaveData()
        {
            if (_drmain != null)
            {
                _drmain!.Update();
            }
        }
        public void SaveAs(string newname)
        {

            if (_drmain != null)
            {
                // Renames the loaded object itself, and Insert writes it as a new record.
                // Afterwards _drmain refers to the copy, so later SaveData calls update the copy.
                _drmain!.Name = newname;
                _drmain!.Insert();
            }

        }

        public void DeleteData()
        {
            if (_drmain != null)
            {
                _drmain!.Delete();
            }
        }

        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            // A null or empty name skips the delete.
            if (!string.IsNullOrEmpty(name))
            {
                imos.Data.Model.Schubkasten.DR_Main.Delete(sqlConnect, name, temporary);
            }
        }

        #endregion
    }
}
