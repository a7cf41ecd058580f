/*
 * Property grid for a design spec record that pairs a small default-settings group with a large
 * principle view model for the spec's content. FillPropertyGrid reads the DesignSpecPrim by name,
 * builds the group, then creates or reloads the principle view model under the same name and shows
 * it as LargeProperty. Saving writes a hash taken from the principle view model into the record's
 * Version before updating or inserting, then saves the principle itself, so both parts carry the
 * same name. Deletion removes the prim and item rows by name and drops a matching favourite;
 * Deinitialize disposes the principle view model.
 */
using ElementManagerControl.Dialogs.VariableDesignSpecs.ViewModel;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Artikel;
using imos.Data.Model.Variables;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using imos.Data.Model.Folder;

namespace ElementManagerControl.ViewModel.Content.Basisdaten.PropertyGridElements
{
    public class DesignSpecPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Resolved from the service locator when available; each of these may stay null.
        /// </summary>
        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;

        protected DesignSpecPrim _designSpec;

        private DesignSpecPrinciplePropertyViewModel _designSpecPrinciplePVM;

        private IimosAPIInterface _imosApiInterface;

        public DesignSpecPropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _favouriteList);
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _imosApiInterface);

        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            #region DesignSpecPrinciplePVM
            // The principle view model is disposed on teardown because it is kept across reloads
            // of this grid.
            if (_designSpecPrinciplePVM != null)
            {
                _designSpecPrinciplePVM.Dispose();
            }
            #endregion
            base.Deinitialize();
        }

        public override void FillPropertyGrid(string name)
        {
            LoadDesignSpecData(name); // laden der Daten
            FillPropertyGrid();
        }
        /// <summary>
        /// Datagrid.
        /// </summary>
        private void FillPropertyGrid()
        {
            Image1 = null;
            Image2 = null;
            // When no record is loaded the name is left as it is, but the grid is still built.
            if (_designSpec != null)
            {
                Name = _designSpec.Name;
            }
            CreateProperties();
        }

        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
            GroupPropertyViewModel dataGrid = FillDefaultSettings();
            dataGrid.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            properties.Add(dataGrid);

            DestroyProperties();

            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);

            #region DesignSpecPrinciplePVM
            // Needs _designSpec set; FillPropertyGrid(name) ensures this because
            // LoadDesignSpecData always creates the record. The principle view model is created on
            // the first fill and reloaded by name afterwards, so the same instance is shown again.
            if (_designSpecPrinciplePVM == null)
            {
                _designSpecPrinciplePVM = new DesignSpecPrinciplePropertyViewModel(_designSpec.Name);
            }
            else
            {
                _designSpecPrinciplePVM.Load(_designSpec.Name);
            }
            LargeProperty = _designSpecPrinciplePVM;
            #endregion
        }

        /// <summary>
        /// Grundeinstellungen
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            // The comment box is bound to the loaded record with key FIELD_ID.DESCRIPTION.
            GroupPropertyViewModel dataTyp = new GroupPropertyViewModel
            {
                Label = this.Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS),
                Properties =
                    {
                        CreateCommentTextBox(9362, "Kommentar", FIELD_ID.DESCRIPTION, _designSpec),
                        new EmptyPropertyViewModel(),
                    }
            };
            return dataTyp;
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;
            // Sys records get DATA_WRITE_PROTECTED; all other records and a missing record give
            // NONE.
            if ((_designSpec != null) && _designSpec.Sys)
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return result;
        }

        public void SaveData()
        {
            if (_designSpec != null)
            {
                // Version receives the principle's hash before Update, so the stored header
                // matches the content saved just after it; the principle is saved even when no
                // record is loaded.
                if (_designSpecPrinciplePVM != null)
                {
                    _designSpec.Version = _designSpecPrinciplePVM.GetHash();
                }
                _designSpec.Update();
            }
            if (_designSpecPrinciplePVM != null)
            {
                _designSpecPrinciplePVM.SaveData();
            }
        }

        public void SaveAs(string newname)
        {
            // For newname "B": the record is renamed to "B", given the current hash, inserted, and
            // then the principle is saved as "B"; with no loaded record nothing happens.
            if (_designSpec != null)
            {
                _designSpec.Name = newname;
                if (_designSpecPrinciplePVM != null)
                {
                    _designSpec.Version = _designSpecPrinciplePVM.GetHash();
                }
                _designSpec.Insert();
                if (_designSpecPrinciplePVM != null)
                {
                    _designSpecPrinciplePVM.SaveAs(newname);
                }
            }
        }

        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary = false)
        {
            // A null or empty name does nothing. Both tables are cleared by the same name, then
            // the favourite is removed only if the favourite service resolves.
            if (!String.IsNullOrEmpty(name))
            {
                DesignSpecPrim.Delete(sqlConnect, name);
                DesignSpecItem.Delete(sqlConnect, name);

                ElementManagerControl.HelperClassen.IimosFavoriteList favoriteList;
                if (ServiceLocator.TryResolve(out favoriteList))
                {
                    favoriteList.RemoveFavourite(EnumShare.FavoriteListType.Prin_VariableDesignSpec, name);
                }
            }
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_designSpec == null)
            {
                _designSpec = new DesignSpecPrim(_sqlConnect);
                _designSpec.ReadEmptyFields();
            }
            return _designSpec;
        }

        public virtual void LoadDesignSpecData(string name) // parametrisiert
        {
            if (_designSpec == null)
            {
                // The record object is created once and then reread for each name.
                _designSpec = new DesignSpecPrim(_sqlConnect);
            }
            _designSpec.Read(name);
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if ((type as FIELD_ID?) == null || fields as IDesignSpecPrim == null)
            {
                throw new NotSupportedException();
            }
            // Only a concrete DesignSpecPrim is written; another IDesignSpecPrim passes the check
            // above and is left unchanged.
            if (fields as DesignSpecPrim != null)
            {
                SetStringValue(fields as DesignSpecPrim, (type as FIELD_ID?).Value, newValue);
            }
        }

        private void SetStringValue(DesignSpecPrim item, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    item.Description = newValue;
                    break;
            }
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            if ((type as FIELD_ID?) == null || fields as IDesignSpecPrim == null)
            {
                throw new NotSupportedException();
            }
            return GetStringValue(fields as IDesignSpecPrim, (type as FIELD_ID?).Value);
        }

        private string GetStringValue(IDesignSpecPrim item, FIELD_ID type)
        {
            string result = string.Empty;
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    result = item.Description;
                    break;
            }
            return result;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            if ((type as FIELD_ID?) == null || fields as IDesignSpecPrim == null)
            {
                throw new NotSupportedException();
            }
            return GetStringLength(fields as IDesignSpecPrim, (type as FIELD_ID?).Value);
        }

        private int GetStringLength(IDesignSpecPrim item, FIELD_ID type)
        {
            // DESCRIPTION uses the column size of the Description field; VERSION and any other key
            // log a trace message and give 0.
            int result;
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    result = item.GetFieldInfo("Description").ColumnSize;
                    break;
                default:
                    imosLogging.Log(CoderE._6000_InternalError, SeverityE.Trace, $"DesignSpecPropertyGridViewModel.GetStringLength(IArticlecategory, FIELD_ID): type {type} not implemented, res == 0");
                    result = 0;
                    break;
            }
            return result;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // The record type is checked before the key; if either check fails,
            // NotSupportedException is raised.
            if (fields as IDesignSpecPrim == null)
            {
                throw new NotSupportedException();
            }
            ImageSource result = null;
            if (type as FIELD_ID? != null)
            {
                if (fields as IDesignSpecPrim != null)
                {
                    result = GetImage(fields as IDesignSpecPrim, (type as FIELD_ID?).Value);
                }
            }
            else
            {
                throw new NotSupportedException();
            }
            return result;
        }


        private ImageSource GetImage(IDesignSpecPrim fields, FIELD_ID type)
        {
            ImageSource source = null;
            switch (type)
            {
                case FIELD_ID.DESCRIPTION:
                    source = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLECATEGORY_KOMMENTAR);
                    break;
            }
            return source;
        }

        /// <summary>
        /// Relies on CreateProperties having run, since only that method sets the principle view
        /// model.
        /// </summary>
        public bool ValidateVariableNesting()
        {
            return _designSpecPrinciplePVM.ValidateVariableNesting();
        }

        /// <summary>
        /// DESCRIPTION is the only key wired to a control; VERSION has no case in the getters, the
        /// setter or the image lookup.
        /// </summary>
        private enum FIELD_ID
        {
            DESCRIPTION,
            VERSION,
        }
    }
}
