/*
 * Edits one data-mapping principle record in a property grid. FillPropertyGrid loads the record by
 * name through LoadDefData and then has CreateProperties build a basic-settings group (description
 * text and sequence) and five expander groups tied to the record's name. Grid editors read and
 * write the record through the generic GetStringValue/SetStringValue/GetImage hooks, keyed by
 * FIELD_ID. SaveData and SaveAs first delete the stored item rows for the target name and then let
 * each expander group write its items, so the groups must exist (CreateProperties has run) for
 * items to be saved. The _dataprinciple instance is shared by all members and reused across loads.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Model;
using ElementManagerControl.View;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ImosGenPainter;
using imos.Common;
using imos.Data;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class FertigungsneutraleDatenPropertyGridViewModel :
        BasePropertyGridViewModel
    {
        /// <summary>
        /// Identifies which principle field a grid editor is bound to; the generic hooks cast their
        /// type argument back to this enum.
        /// </summary>
        private enum FIELD_ID
        {
            SEQUENCE, 
            TEXT
        }

        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Created lazily by LoadDefData or GetMainDataBaseItem and then reused, so later loads
        /// read into the same instance.
        /// </summary>
        protected CmsDataMappingPrinciple _dataprinciple = null;
        private IimosDataList _dataList;

        #region members
        private FertigungsneutraleDatenExpanderItemGridViewModel _matitemExpanderGroup;
        private FertigungsneutraleDatenExpanderItemGridViewModel _surfitemExpanderGroup;
        private FertigungsneutraleDatenExpanderItemGridViewModel _profileExpanderGroup;
        private FertigungsneutraleDatenExpanderItemGridViewModel _workgroupExpanderGroup;
        private FertigungsneutraleDatenExpanderItemGridViewModel _connectorExpanderGroup;
        #endregion members


        #region ctors
        public FertigungsneutraleDatenPropertyGridViewModel()
            : base()
        {
            // Both services are resolved with TryResolve, so a missing registration is not treated
            // as an error here.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
        }




        #endregion ctors
        #region methods

        protected override void Initialize()
        {
            base.Initialize();
        }


        protected override void Deinitialize()
        {
            base.Deinitialize();
        }


        public override void FillPropertyGrid(string name)
        {
            // Images are cleared before loading so a previously shown item's images do not carry
            // over.
            Image1 = null;
            Image2 = null;
            LoadDefData(name);
            NameMaxLength = 30;
            // LoadDefData is virtual; this guard means properties are only built when a record
            // exists after loading.
            if (_dataprinciple != null)
            {
                Name = _dataprinciple.Name;
                CreateProperties();
            }

        }


        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> groupcol = new ObservableCollection<BasePropertyViewModel>();
            GroupPropertyViewModel matprop = FillDefaultSettings();
            matprop.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PREV_HEADDATA);
            groupcol.Add(matprop);
            // The second argument distinguishes the five groups; SaveData and SaveAs walk the
            // groups in this same order.
            this._matitemExpanderGroup = new FertigungsneutraleDatenExpanderItemGridViewModel(this.Name, 1);
            groupcol.Add(this._matitemExpanderGroup);


            this._surfitemExpanderGroup = new FertigungsneutraleDatenExpanderItemGridViewModel(this.Name, 2);
            groupcol.Add(this._surfitemExpanderGroup);

            this._profileExpanderGroup = new FertigungsneutraleDatenExpanderItemGridViewModel(this.Name, 3);
            groupcol.Add(this._profileExpanderGroup);

            this._workgroupExpanderGroup = new FertigungsneutraleDatenExpanderItemGridViewModel(this.Name, 4);
            groupcol.Add(this._workgroupExpanderGroup);

            this._connectorExpanderGroup = new FertigungsneutraleDatenExpanderItemGridViewModel(this.Name, 5);
            groupcol.Add(this._connectorExpanderGroup);


            // The old property set is destroyed only after the new collection is fully built, then
            // the grid is notified of both the collection and the visibility change.
            DestroyProperties();
            this.Properties = groupcol;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Each editor gets _dataprinciple as its data source and a FIELD_ID, so displayed values
        /// come from GetStringValue and edits go to SetStringValue; the empty entry is appended
        /// after the two fields.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel result =
                new GroupPropertyViewModel()
                {
                    Label = Translate(19713, "Grundeinstellungen"),
                    Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA),
                    Properties =
                        { 
                            CreateCommentTextBox<FIELD_ID>(5670 , "Beschreibungstext", FIELD_ID.TEXT, _dataprinciple),
                            CreateNumTextBox<FIELD_ID>(19178, "Reihenfolge", FIELD_ID.SEQUENCE , _dataprinciple),
                            new EmptyPropertyViewModel()
                        }
                };
            return result;

        }


        public virtual void LoadDefData(string name)
        {

            if (_dataprinciple == null)
            {
                // The record is created once with the base class connection; later calls only
                // re-read it.
                _dataprinciple = new CmsDataMappingPrinciple(base._sqlConnect);
            }
            _dataprinciple.Read(name);
        }


        /// <summary>
        /// A record with Sys set yields DATA_WRITE_PROTECTED; otherwise, including when nothing is
        /// loaded, NONE is returned.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;
            if (_dataprinciple != null &&
                _dataprinciple.Sys == true)
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return result;
        }


        public void SaveData()
        {
            #region textData
            if (_dataprinciple != null)
            {
                // Persists the principle's own fields under its current name.
                _dataprinciple.Update();

            }

            #endregion textData
            // All item rows stored under the name are removed first, so the groups' SaveItems
            // calls replace the stored set rather than add to it.
            CmsDataMappingItem.Delete(_sqlConnect, _dataprinciple.Name);
            if (_matitemExpanderGroup != null)
            {
                _matitemExpanderGroup.SaveItems();
            }

            if (_surfitemExpanderGroup != null)
            {
                _surfitemExpanderGroup.SaveItems();
            }

            if (_profileExpanderGroup != null)
            {
                _profileExpanderGroup.SaveItems();
            }

            if (_workgroupExpanderGroup != null)
            {
                _workgroupExpanderGroup.SaveItems();
            }

            if (_connectorExpanderGroup != null)
            {
                _connectorExpanderGroup.SaveItems();
            }

        }


        public void SaveAs(string newname)
        {
            #region textData
            if (_dataprinciple != null)
            {
                // The loaded record is renamed in place and inserted as a new row, so after SaveAs
                // this instance refers to newname and a later SaveData targets the copy.
                _dataprinciple.Name = newname;
                _dataprinciple.Insert();
            }
            #endregion textData
            // Clears any items already stored under the new name before each group writes its
            // copies with SaveNewItems.
            CmsDataMappingItem.Delete(_sqlConnect, newname);
            if (_matitemExpanderGroup != null)
            {
                _matitemExpanderGroup.SaveNewItems(newname);
            }

            if (_surfitemExpanderGroup != null)
            {
                _surfitemExpanderGroup.SaveNewItems(newname);
            }

            if (_profileExpanderGroup != null)
            {
                _profileExpanderGroup.SaveNewItems(newname);
            }

            if (_workgroupExpanderGroup != null)
            {
                _workgroupExpanderGroup.SaveNewItems(newname);
            }

            if (_connectorExpanderGroup != null)
            {
                _connectorExpanderGroup.SaveNewItems(newname);
            }

        }

        /// <summary>
        /// Static, so it works without a loaded instance; it deletes the principle and its item
        /// rows by name.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            #region textData
            if (!string.IsNullOrEmpty(name))
            {
                CmsDataMappingPrinciple.Delete(sqlConnect, name);
                CmsDataMappingItem.Delete(sqlConnect, name);
                
                
            }
            // The favourite entry is removed whenever the favourite service resolves, independent
            // of the name check above.
            IimosFavoriteList favouriteList;
            if (ServiceLocator.TryResolve<IimosFavoriteList>(out favouriteList))
            {
                favouriteList.RemoveFavourite(EnumShare.FavoriteListType.MappingPrinciple, name);
            }
            #endregion textData
        }


        /// <summary>
        /// Always returns a record: the loaded one, or a new one with empty fields read when none
        /// has been loaded yet.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_dataprinciple == null)
            {
                _dataprinciple = new CmsDataMappingPrinciple(_sqlConnect);
                _dataprinciple.ReadEmptyFields();
            }
            return _dataprinciple;
        }


        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The nullable cast is null whenever T is not FIELD_ID; that, or fields not being a
            // mapping principle, raises NotSupportedException.
            var data = type as FIELD_ID?;
            if (data == null || !(fields is ICmsDataMappingPrinciple))
            {
                throw new NotSupportedException();
            }

            var apinfo = (ICmsDataMappingPrinciple)fields;
            var result = String.Empty;

            // Any FIELD_ID value without a case returns the empty string.
            switch (data.Value)
            {
                case FIELD_ID.TEXT:
                    result = apinfo.TextLong;
                    break;
                case FIELD_ID.SEQUENCE:
                    // The numeric sequence is shown as text via the ConvertToString extension.
                    result = apinfo.Sequence.ConvertToString();
                    break;
            }
            return result;
        }


        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var data = type as FIELD_ID?;
            if (data == null || !(fields is ICmsDataMappingPrinciple))
            {
                throw new NotSupportedException();
            }

            ImageSource result = null;

            // TEXT shows the description-text icon and SEQUENCE the no-image resource; any other
            // value returns null.
            switch (data.Value)
            {
                case FIELD_ID.TEXT:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ACADTABLE_BESCHREIBUNGSTEXT);
                    break;
                case FIELD_ID.SEQUENCE:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }
            return result;
        }


        /// <summary>
        /// Gives the database column size of the long-text field, and -1 for every other field, so
        /// SEQUENCE yields -1.
        /// </summary>
        private int GetStringLength(IimosData fields, FIELD_ID type)
        {
            int result = -1;
            var data = type as FIELD_ID?;
            if (data == null || !(fields is ICmsDataMappingPrinciple))
            {
                throw new NotSupportedException();
            }

            var matinfo = (ICmsDataMappingPrinciple)fields;

            switch (type)
            {

                case FIELD_ID.TEXT:
                    // The column name comes from the DataFieldNameAttribute on the TEXTLONG enum
                    // member, and its field info supplies ColumnSize.
                    result = matinfo.GetFieldInfo(CmsDataMappingPrinciple.FIELD_ID_NAME.TEXTLONG.GetAttribute<DataFieldNameAttribute>().FieldName).ColumnSize;
                    break;
            }

            return result;
        }


        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var data = type as FIELD_ID?;
            if (data == null || !(fields is ICmsDataMappingPrinciple))
            {
                throw new NotSupportedException();
            }

            switch (data.Value)
            {
                
                case FIELD_ID.TEXT:
                    // Writes go to _dataprinciple rather than the fields argument, which is only
                    // type-checked above.
                    _dataprinciple.TextLong = newValue;
                    break;

                case FIELD_ID.SEQUENCE:
                    // The ConvertIntFromString extension converts the text and hands the resulting
                    // int to the lambda that sets Sequence.
                    newValue.ConvertIntFromString(t => _dataprinciple.Sequence = t);
                    break;

            }
        }


        #endregion
    }
}
