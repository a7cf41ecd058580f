/*
 * Edits one barcode principle record together with its barcode layouts in a property grid.
 * FillPropertyGrid reads the principle by name, then builds a basic-settings group holding a
 * comment box and a layouts group. The grid reads and writes the comment through the FIELD_ID
 * overrides at the bottom. SaveData and SaveAs first delete every principle, layout,
 * content-attribute and file-name-attribute row stored under the target name. They then insert the
 * principle and let the layouts group write its rows, so CreateProperties must have run before
 * either save. DeleteData removes the same four kinds of rows and also drops the name from the
 * favourites list when the principle row itself was deleted.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.LicenseManager;
using imos.MVVMHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    public class BarcodePrincipleGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Hides the base FIELD_ID. The ids handed to the Create* helpers come back as the generic
        /// T in the overrides below, and those overrides throw NotSupportedException for any value
        /// not of this enum.
        /// </summary>
        private new enum FIELD_ID
        {
            COMMENT,
        }

        /// <summary>
        /// Resolved once in the constructor through TryResolve. DeleteData uses it to remove a
        /// deleted name from the favourites of type BarcodeMaskeAnlegen.
        /// </summary>
        IimosFavoriteList _favouriteList;
        IimosDataList _dataList;
        /// <summary>
        /// The current principle record, created lazily either by GetMainDataBaseItem (empty
        /// fields) or by LoadPrincipleData (read by name). It is reused afterwards, so later loads
        /// read into the same object.
        /// </summary>
        protected BarcodePrinciples _barcodePrinciple = null;
        /// <summary>
        /// Filled by LoadData only while still null, so it keeps the layouts of the first name
        /// loaded into this instance.
        /// </summary>
        protected IEnumerable<IBarcodeLayouts> _barcodeLayouts = null;

        /// <summary>
        /// Built by CreateProperties. Both saves write the layout rows through it, and Deinitialize
        /// disposes it.
        /// </summary>
        BarcodeGroupPropertyGridViewModel _layoutsGroup = null;

        public BarcodePrincipleGridViewModel()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            // Stays null when CreateProperties never ran.
            if (_layoutsGroup != null)
            {
                _layoutsGroup.Dispose();
            }

            base.Deinitialize();
        }

        /// <summary>
        /// Creates the principle lazily and calls ReadEmptyFields, which gives a blank record for a
        /// new entry. If construction or the read throws, the error is logged and whatever was
        /// assigned is returned; that is null when the constructor itself failed.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_barcodePrinciple == null)
            {
                try
                {
                    _barcodePrinciple = new BarcodePrinciples(_sqlConnect);
                    _barcodePrinciple.ReadEmptyFields();
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->GetMainDataBaseItem Error:" + ex.ToString());
                }
            }

            return _barcodePrinciple;
        }

        /// <summary>
        /// Reports the record as write-protected when its Sys flag is set. With no principle
        /// loaded, NONE is returned.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_barcodePrinciple != null && _barcodePrinciple.Sys == true)
            {
                retVal |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return retVal;
        }

        /// <summary>
        /// Saves by deleting every row stored under the current name, then inserting the principle
        /// and its layouts again, so the insert never meets a duplicate name. Returns false when
        /// the principle or its layouts could not be written.
        /// </summary>
        public bool SaveData()
        {
            bool retVal = true;
            if (_barcodePrinciple != null)
            {
                try
                {
                    DeleteDatabaseData(_sqlConnect, _barcodePrinciple.Name, false);

                    // An insert rather than an update works here because the delete just above
                    // removed every row stored under this name.
                    _barcodePrinciple.Insert();
                    // Needs CreateProperties to have run; a null _layoutsGroup throws here, after
                    // the principle row was already inserted, and the save reports false.
                    retVal = _layoutsGroup.SaveAsData(_barcodePrinciple.Name);
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->SaveData Error:" + ex.ToString());
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Copies the principle under newname. Rows already stored under newname are deleted first,
        /// then the record is renamed in memory and inserted, and the layouts group writes its rows
        /// under the new name. Rows under the old name stay in place. If Insert or the layouts save
        /// throws, the in-memory name is already newname and false is returned.
        /// </summary>
        public bool SaveAs(string newname)
        {
            bool retVal = true;
            if (_barcodePrinciple != null)
            {
                try
                {
                    DeleteDatabaseData(_sqlConnect, newname, false);

                    string oldname = _barcodePrinciple.Name;

                    // From here on this instance refers to newname, so a later SaveData or
                    // DeleteData works on the copy.
                    _barcodePrinciple.Name = newname;
                    _barcodePrinciple.Insert();
                    retVal = _layoutsGroup.SaveAsData(newname);
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->SaveAs Error:" + ex.ToString());
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Deletes the principle row first, then the layout, content-attribute and
        /// file-name-attribute rows under its name. The result is true, and the favourite is
        /// removed, only when the principle delete reported at least one row. An exception is
        /// logged and yields false, even if some of the deletes already ran.
        /// </summary>
        public bool DeleteData()
        {
            bool retVal = false;
            if (_barcodePrinciple != null)
            {
                try
                {
                    int result = _barcodePrinciple.Delete();
                    // These use _barcodePrinciple.Name, the name the principle row was deleted under.
                    BarcodeLayouts.Delete(_sqlConnect, _barcodePrinciple.Name);
                    BarcodeContentAttrCollection.Delete(_sqlConnect, _barcodePrinciple.Name);
                    BarcodeFileNameAttrCollection.Delete(_sqlConnect, _barcodePrinciple.Name);

                    // With a result of 0 the three dependent deletes have still run, but the
                    // favourite is kept and false is returned.
                    if (result > 0)
                    {
                        _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.BarcodeMaskeAnlegen, _barcodePrinciple.Name);
                        retVal = true;
                    }
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->DeleteData Error:" + ex.ToString());
                }
            }

            return retVal;
        }

        /// <summary>
        /// Removes all four kinds of rows stored under name; a null or empty name does nothing. An
        /// exception in one delete is logged, and the deletes after it are skipped.
        /// </summary>
        public static void DeleteDatabaseData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (string.IsNullOrEmpty(name) == false)
            {
                try
                {
                    BarcodePrinciples.Delete(sqlConnect, name);
                    BarcodeLayouts.Delete(sqlConnect, name);
                    BarcodeContentAttrCollection.Delete(sqlConnect, name);
                    BarcodeFileNameAttrCollection.Delete(sqlConnect, name);

                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->DeleteDatabaseData Error:" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Order matters here. The record must be read before FillBarcodePropertyGrid copies its
        /// name, because CreateProperties builds the layouts group from Name.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            LoadBarcodeData(name);
            FillBarcodePropertyGrid();
        }

        private void FillBarcodePropertyGrid()
        {
            Image1 = null;
            Image2 = null;

            if (_barcodePrinciple != null)
            {
                // When no principle object could be created, Name keeps its previous value.
                Name = _barcodePrinciple.Name;
            }

            CreateProperties();
        }

        public virtual void LoadBarcodeData(string name)
        {
            LoadPrincipleData(name);
            LoadData(name);
        }


        /// <summary>
        /// Reuses the existing record object and reads the named row into it. A failed read is only
        /// logged, so the grid is then built from whatever the object still holds.
        /// </summary>
        private void LoadPrincipleData(string name)
        {
            try
            {
                if (_barcodePrinciple == null)
                {
                    _barcodePrinciple = new BarcodePrinciples(_sqlConnect);
                }

                _barcodePrinciple.Read(name);
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->LoadPrincipleData Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Reads the layouts for name through a BarcodeLayoutsCollection. An error is logged and
        /// leaves _barcodeLayouts null, so the next call tries again.
        /// </summary>
        private void LoadData(string name)
        {
            if (_barcodeLayouts == null)
            {
                try
                {
                    BarcodeLayoutsCollection barcodeLayouts = new BarcodeLayoutsCollection(_sqlConnect);
                    _barcodeLayouts = barcodeLayouts.GetimosDataCollectionByName(name);
                }
                catch (Exception ex)
                {
                    imosLogging.Log(CoderE.imos, SeverityE.Error, "BarcodePrincipleGridViewModel->LoadData Error:" + ex.ToString());
                }
            }
        }

        /// <summary>
        /// Builds the new property list completely before DestroyProperties tears down the old one.
        /// It then assigns the list and raises change notifications for Properties and
        /// PropertyGridVisible so the view rebinds. The layouts group is created from Name, so Name
        /// must be set first.
        /// </summary>
        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> items = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel grpDefaultSettings = FillDefaultSettings();
            items.Add(grpDefaultSettings);

            _layoutsGroup = new BarcodeGroupPropertyGridViewModel(Name);
            items.Add(_layoutsGroup);

            DestroyProperties();
            Properties = items;


            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// The comment box is bound to the principle with FIELD_ID.COMMENT, so its reads and edits
        /// go through GetStringValue, SetStringValue and GetStringLength. With no principle loaded,
        /// the group is returned without properties.
        /// </summary>
        private GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel retVal = new GroupPropertyViewModel();
            retVal.Label = this.Translate(19713, "Grundeinstellungen");
            retVal.Image = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.NO_IMAGE);
            retVal.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.REPORT_16);


            if (_barcodePrinciple != null)
            {
                retVal.Properties.Add(CreateCommentTextBox(11114, "Kommentar", FIELD_ID.COMMENT, _barcodePrinciple));
                retVal.Properties.Add(new EmptyPropertyViewModel());
            }


            return retVal;
        }

        #region private methods

        protected override void SetStringValue<T>(imos.Data.IimosData fields, T type, string newValue)
        {
            FIELD_ID currType;
            if (type is FIELD_ID == false)
            {
                throw new NotSupportedException();
            }
            // T is unconstrained, so the value is boxed to object before it can be unboxed as
            // FIELD_ID.
            currType = (FIELD_ID)(object)type;

            if (fields is IBarcodePrinciples == false)
            {
                throw new NotSupportedException();
            }
            IBarcodePrinciples barcode = (IBarcodePrinciples)fields;


            switch (currType)
            {
                case FIELD_ID.COMMENT:
                    barcode.Comment = newValue;
                    break;
            }
        }

        protected override string GetStringValue<T>(imos.Data.IimosData fields, T type)
        {
            FIELD_ID currType;
            if (type is FIELD_ID == false)
            {
                throw new NotSupportedException();
            }
            currType = (FIELD_ID)(object)type;

            if (fields is IBarcodePrinciples == false)
            {
                throw new NotSupportedException();
            }
            IBarcodePrinciples barcode = (IBarcodePrinciples)fields;

            // An empty string is returned for any id without a case.
            string retVal = string.Empty;

            switch (currType)
            {
                case FIELD_ID.COMMENT:
                    retVal = barcode.Comment;
                    break;
            }

            return retVal;
        }
        /// <summary>
        /// No field of this grid has an image, so null is returned for every id that passes the
        /// type checks.
        /// </summary>
        protected override System.Windows.Media.ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID currType;
            if (type is FIELD_ID == false)
            {
                throw new NotSupportedException();
            }
            currType = (FIELD_ID)(object)type;

            if (fields is IBarcodePrinciples == false)
            {
                throw new NotSupportedException();
            }

            System.Windows.Media.ImageSource retVal = null;

            switch (currType)
            {
                case FIELD_ID.COMMENT: break;

            }

            return retVal;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID currType;
            if (type is FIELD_ID == false)
            {
                throw new NotSupportedException();
            }
            currType = (FIELD_ID)(object)type;

            if (fields is IBarcodePrinciples == false)
            {
                throw new NotSupportedException();
            }
            IBarcodePrinciples barcode = (IBarcodePrinciples)fields;

            int retVal = -1;
            switch (currType)
            {
                case FIELD_ID.COMMENT:
                    // The maximum input length comes from the database column size of COMMENT. The
                    // value -1 remains for any id without a case.
                    retVal = barcode.GetFieldInfo("COMMENT").ColumnSize;
                    break;
            }

            return retVal;
        }



        #endregion
    }
}
