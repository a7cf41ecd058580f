/*
 * Edits one docman record set, identified by a name, in a property grid and writes it back to the
 * database. FillPropertyGrid loads the principles record (and, on first use, its layouts), then
 * builds the grid from a comment text box, a PDF output combo box and a layouts group view model.
 * The grid controls read and write values through the generic Get/Set overrides, which map a
 * FIELD_ID key onto properties of the principles record. Saving clears the six docman tables for
 * the name, inserts the principles record and lets the layouts group write its own rows; SaveData
 * and SaveAs both use the layouts group that CreateProperties creates.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using imos.Base;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class DocmanPropertyGridViewModel : RenderDataPropertyGridViewModel
    {
        /// <summary>
        /// Keys that the grid controls pass back as the generic type argument; each override below
        /// turns the argument back into a FIELD_ID and throws NotSupportedException for any other
        /// key type or for a record that is not IDocmanPrinciples.
        /// </summary>
        private enum FIELD_ID
        {
            KOMMENTAR,
            PDF_OUTPUT
        }

        /// <summary>
        /// Used by the instance DeleteData to drop the favourite entry after a successful delete.
        /// </summary>
        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Supplies the choice list for the PDF output combo box in CreateProperties.
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// The record being edited; created lazily by LoadDocmanData or GetMainDataBaseItem and
        /// reused by later loads.
        /// </summary>
        protected DocmanPrinciples _docmanPrinciples;

        /// <summary>
        /// Filled once by LoadDocmanLayoutsData.
        /// </summary>
        protected IEnumerable < IDocmanLayouts> _docmanLayouts;
        /// <summary>
        /// Grid group for the layouts, recreated by each CreateProperties call, written by SaveData
        /// and SaveAs, and disposed in Deinitialize.
        /// </summary>
        private DocmanLayoutsGroupPropertyGridViewModel _layoutsGroup;

        public bool IsImport { get; set; }

        public DocmanPropertyGridViewModel()
        {
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }


        /// <summary>
        /// Reuses the existing principles object and reads the named record into it, then loads the
        /// layouts for the same name.
        /// </summary>
        public virtual void LoadDocmanData(string name)
        {
            if (_docmanPrinciples == null)
            {
                _docmanPrinciples = new DocmanPrinciples(_sqlConnect);
            }
            _docmanPrinciples.Read(name);
            LoadDocmanLayoutsData(name);
        }

        /// <summary>
        /// The layouts are fetched only while _docmanLayouts is null, so after the first call a
        /// different name keeps the earlier result.
        /// </summary>
        public void LoadDocmanLayoutsData(string name)
        {
            if (_docmanLayouts == null)
            {
                DocmanLayoutsCollection layouts = new DocmanLayoutsCollection(_sqlConnect);
                _docmanLayouts = layouts.GetimosDataCollectionByName(name);
            }
        }

        /// <summary>
        /// With no record loaded, returns a new principles object with empty fields, so callers get
        /// a usable item; once created, the same object is returned each time.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_docmanPrinciples == null)
            {
                _docmanPrinciples = new DocmanPrinciples(_sqlConnect);
                _docmanPrinciples.ReadEmptyFields();
            }
            return _docmanPrinciples;
        }

        /// <summary>
        /// A system record (Sys true) is reported as write-protected; with no record loaded the
        /// status is NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags res = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_docmanPrinciples != null)
            {
                if (_docmanPrinciples.Sys)
                {
                    res |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
                }
            }
            return res;
        }
        /// <summary>
        /// Replace-style save: rows for the current name are deleted from all six tables, then the
        /// principles are inserted and the layouts group writes its rows under the same name. With
        /// an empty name nothing is deleted, but the insert still runs.
        /// </summary>
        public void SaveData()
        {
            if (_docmanPrinciples != null)
            {
                // Deletes the records from all docman tables but keeps the favourite entry for this name.
                string name = _docmanPrinciples.Name;
                if (string.IsNullOrEmpty(name) == false)
                {
                    DocmanPrinciples.Delete(_sqlConnect, name);
                    DocmanLayouts.Delete(_sqlConnect, name);
                    DocmanLayoutPlots.Delete(_sqlConnect, name);
                    DocmanViewports.Delete(_sqlConnect, name);
                    DocmanFuncAttr.Delete(_sqlConnect, name);
                    DocmanFileNameAttrCollection.Delete(_sqlConnect, name);
                }
                _docmanPrinciples.Insert();
                _layoutsGroup.SaveAsData(_docmanPrinciples.Name);
            }
        }

        /// <summary>
        /// Clears any data already stored under newname, including its favourite entry, through the
        /// static DeleteData, then renames the in-memory record and inserts it and the layouts
        /// under the new name. Rows under the old name are not touched.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_docmanPrinciples != null)
            {
                DeleteData(_sqlConnect, newname, false);
                _docmanPrinciples.Name = newname;
                _docmanPrinciples.Insert();
                _layoutsGroup.SaveAsData(newname);


            }
        }

        /// <summary>
        /// Deletes only the principles record; returns true and drops the favourite entry only when
        /// the delete returns a count above zero, otherwise returns false with nothing else
        /// changed.
        /// </summary>
        public bool DeleteData()
        {
            bool result = false;
            if (_docmanPrinciples != null)
            {
                if (_docmanPrinciples.Delete() > 0)
                {
                    _favouriteList.RemoveFavourite(FavoriteListType.STDAT_DOCMAN, _docmanPrinciples.Name);
                    result = true;
                }
            }

            return result;
        }


        //
        // statische Hilfsmethode zum löschen
        //
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            // A null or empty name leaves everything untouched; otherwise the name's rows go from
            // all six docman tables and its favourite entry is removed when a favourite list can
            // be resolved.
            if (string.IsNullOrEmpty(name) == false)
            {
                DocmanPrinciples.Delete(sqlConnect, name);
                DocmanLayouts.Delete(sqlConnect, name);
                DocmanLayoutPlots.Delete(sqlConnect, name);
                DocmanViewports.Delete(sqlConnect, name);
                DocmanFuncAttr.Delete(sqlConnect, name);
                DocmanFileNameAttrCollection.Delete(sqlConnect, name);

                IimosFavoriteList favouriteList;
                if (imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out favouriteList))
                {
                    favouriteList.RemoveFavourite(FavoriteListType.STDAT_DOCMAN, name);
                }
            }
        }


        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            // Disposes the layouts group before the base teardown runs.
            if (_layoutsGroup != null)
            {
                _layoutsGroup.Dispose();
            }
            base.Deinitialize();
        }


        protected override void SetStringValue<T>( IimosData fields, T type, string newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                throw new NotSupportedException();

            if (fields is IDocmanPrinciples)
            {
                SetStringValue((IDocmanPrinciples)fields, fieldId.Value, newValue);
            }
        }

        /// <summary>
        /// Only KOMMENTAR is written; any other key leaves the record unchanged.
        /// </summary>
        private void SetStringValue(IDocmanPrinciples docman, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    docman.Comment = newValue;
                    break;
            }
        }

        /// <summary>
        /// Stores the selected list element's Index in PDFOutput; GetComboBoxValue hands that
        /// stored value back to the combo box.
        /// </summary>
        private void SetComboBoxValue(IDocmanPrinciples docman, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.PDF_OUTPUT:
                    docman.PDFOutput = newValue.Index;
                    break;
            }
        }

        protected override void SetComboBoxValue<T>( IimosData fields, T type, DataListElement newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                throw new NotSupportedException();

            // A null selection is ignored and leaves PDFOutput unchanged.
            if (newValue != null && fields is IDocmanPrinciples)
            {
                SetComboBoxValue((IDocmanPrinciples)fields, fieldId.Value, newValue);
            }
        }

        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                throw new NotSupportedException();
            SetCheckBoxValue((IDocmanPrinciples)fields, fieldId.Value, newValue);
        }


        private void SetCheckBoxValue(IDocmanPrinciples docman, FIELD_ID type, bool newValue)
        {
           
        }

        /// <summary>
        /// Returns Comment for KOMMENTAR and an empty string for any other key.
        /// </summary>
        private string GetStringValue(IDocmanPrinciples docman, FIELD_ID type)
        {
            string res = string.Empty;
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    res = docman.Comment;
                    break;
            }
            return res;

        }
        protected override string GetStringValue<T>( IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                throw new NotSupportedException();

            string result = string.Empty;
            if (fields is IDocmanPrinciples)
            {
                result = GetStringValue((IDocmanPrinciples)fields, fieldId.Value);
            }

            return result;
           
        }

        
        protected override bool GetCheckBoxValue<T>( IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                throw new NotSupportedException();

            return GetCheckBoxValue((IDocmanPrinciples)fields, fieldId.Value);
        }

        private bool GetCheckBoxValue(IDocmanPrinciples docman, FIELD_ID type)
        {
            bool res = false;
            return res;
        }
        
        protected override System.Windows.Media.ImageSource GetImage<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                throw new NotSupportedException();

            ImageSource result = null;
            if (fields is IDocmanPrinciples)
            {
                result = GetImage((IDocmanPrinciples)fields, fieldId.Value);
            }

            return result;
        }

         /// <summary>
         /// Only the comment row has an icon; the PDF output row gets null.
         /// </summary>
         private ImageSource GetImage(IDocmanPrinciples docman, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.KOMMENTAR:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DOCMAN_KOMMENTAR);
                    break;
                default:
                    break;
            }   
            return res;
        }


         protected override object GetComboBoxValue<T>(IimosData fields, T type)
         {
             var fieldId = type as FIELD_ID?;
             if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                 throw new NotSupportedException();

             object result = null;
             if (fields is IDocmanPrinciples)
             {
                 result = GetComboBoxValue((IDocmanPrinciples)fields, fieldId.Value);
             }
             return result;
         }

         private object GetComboBoxValue(IDocmanPrinciples docman, FIELD_ID type)
         {
             object res = null;
             switch (type)
             {
                 case FIELD_ID.PDF_OUTPUT:
                     res = docman.PDFOutput;
                     break;
             }
             return res;
         }


         protected override int GetStringLength<T>(IimosData fields, T type)
         {
             var fieldId = type as FIELD_ID?;
             if (!fieldId.HasValue || (fields is IDocmanPrinciples) == false)
                 throw new NotSupportedException();
             return GetStringLength((IDocmanPrinciples)fields, fieldId.Value);
         }


         /// <summary>
         /// The comment's maximum length is the Comment column size from the record's field info;
         /// any other key logs an error and returns 0.
         /// </summary>
         private int GetStringLength(IDocmanPrinciples docman, FIELD_ID type)
         {
             int res;
             switch (type)
             {
                 case FIELD_ID.KOMMENTAR:
                     res = docman.GetFieldInfo("Comment").ColumnSize;
                     break;
                 default:
                     imos.Base.imosLogging.Log(imos.Base.CoderE.CODER_CS, imos.Base.SeverityE.ERROR, string.Format("DocmanPropertyGridViewModel.GetStringLength(IDocmanPrinciples, FIELD_ID): type {0} not implemented, res == 0", type));
                     res = 0;
                     break;
             }
             return res;
         }

        /// <summary>
        /// imos.LayernManager.IimosDataClass Objekt atachen.
        /// </summary>
        /// <param name="name"></param>
        public override void FillPropertyGrid(string name)
        {
            LoadDocmanData(name);

            FillPropertyGrid();
        }

        /// <summary>
        /// Clears both images and takes the grid name from the loaded record before building,
        /// because CreateProperties hands this.Name to the layouts group.
        /// </summary>
        private void FillPropertyGrid()
        {
            Image1 = null;
            Image2 = null;

            if (_docmanPrinciples != null)
            {
                this.Name = _docmanPrinciples.Name;
            }

            CreateProperties();

        }

        /// <summary>
        /// Builds the complete new collection before calling DestroyProperties, then swaps it into
        /// Properties and raises change notifications for Properties and PropertyGridVisible so
        /// bound views refresh.
        /// </summary>
        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> result = new ObservableCollection<BasePropertyViewModel>();

            //
            // Grundeinstellungen
            //
            result.Add(CreateTextBox<FIELD_ID>( 9362, "Kommentar", FIELD_ID.KOMMENTAR, _docmanPrinciples));


            // The combo box choices come from the DOCMAN_PDF_OUTPUT data list.
            result.Add(CreateComboBox<FIELD_ID>( Translate(30243, "Multi-Sheet-PDF erzeugen"), FIELD_ID.PDF_OUTPUT, _docmanPrinciples, _dataList.GetList(IMOSDATALIST_TYPE.DOCMAN_PDF_OUTPUT)));

            // Built from this.Name, so the layouts shown follow the name set in FillPropertyGrid.
            _layoutsGroup = new DocmanLayoutsGroupPropertyGridViewModel(this.Name);
            result.Add(_layoutsGroup);
            
            DestroyProperties();
            // neue Liste speichern
            Properties = result;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
        }

    }
}
