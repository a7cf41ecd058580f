/*
 * Backs the property grid for one light valance long part. FillPropertyGrid clears the images,
 * loads the record by name through LoadData, shows its picture if present, and rebuilds the groups
 * in CreateProperies, with a stretcher group alongside the basic, construction and optional
 * calculation groups. LoadData and GetMainDataBaseItem share a single lazily created LngLichl that
 * Lng also points at after loading. Saving and the instance DeleteData act on that field, and a
 * static DeleteData deletes by name without an instance.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Properties;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Langteile;
using imos.MVVMHelper;
using imosLibrary;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class LangteileLichtleistenPropertyGridViewModel : LangteilePropertyGridViewModel
    {
        /// <summary>
        /// Set once in the constructor and stays null if no IimosDataList is registered. It is
        /// handed as-is to the construction and stretcher groups.
        /// </summary>
        private IimosDataList _dataList = null;

        /// <summary>
        /// Created on first use and then reused for every later load, so it always holds the most
        /// recently read record.
        /// </summary>
        protected LngLichl _lnglichl = null;

        public LangteileLichtleistenPropertyGridViewModel()
        {
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        protected override string GetSubDirForType()
        {
            return "LightValence";
        }

        public override ILng LoadData(string Name)
        {
            // Reading a new name replaces the contents of the existing object; no new instance is
            // made after the first call.
            if (_lnglichl == null) _lnglichl = new LngLichl(_sqlConnect);
            _lnglichl.Read(Name);
            return _lnglichl;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // A fresh object filled by ReadEmptyFields is built only when nothing was loaded
            // before. Otherwise the loaded record is returned as is.
            if (_lnglichl == null)
            {
                _lnglichl = new LngLichl(_sqlConnect);
                _lnglichl.ReadEmptyFields();
            }
            return _lnglichl;
        }

        public override void FillPropertyGrid(string name)
        {
            // Clearing the images first stops a record without a picture from showing the previous
            // record's images.
            Image1 = null;
            Image2 = null;
            Type = EnumShare.SelectedObjItemType.Langteil_Lichtleiste;
            Lng = LoadData(name);
            if (Lng != null)
            {
                Name = Lng.Name;
                String datei = Lng.Picture;
                if (!String.IsNullOrEmpty(datei))
                {
                    ShowImage(datei);
                }
            }
            CreateProperies();
        }

        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> Properties = new ObservableCollection<BasePropertyViewModel>();
            // Lng is synced from the field when unset, yet the group builders below all take the
            // field, which is null if neither loader has run.
            if (Lng == null)
            {
                Lng = _lnglichl;
            }
            GroupPropertyViewModel grpGrundeinstellungen = FillPropertyGridGrundeinstellungen(_lnglichl);
            grpGrundeinstellungen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSTRIPS_16);
            Properties.Add(grpGrundeinstellungen);

            GroupPropertyViewModel grpKonstruktion = FillPropertyGridKonstruktion(_lnglichl, _dataList);
            grpKonstruktion.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            Properties.Add(grpKonstruktion);

            GroupPropertyViewModel grpArtStutzen = FillPropertyGridStutzen(_lnglichl, _dataList);
            grpArtStutzen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSTRETCHER_16);
            Properties.Add(grpArtStutzen);

            // A null calculation group is left out of the grid rather than added.
            GroupPropertyViewModel grpArtCalc = FillPropertyGridArtCalc();
            if (grpArtCalc != null)
            {
                grpArtCalc.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCULATION_16);
                Properties.Add(grpArtCalc);
            }
            // All groups are built before DestroyProperties runs and before the new collection is
            // assigned. The notifications follow so the view binds to the complete set.
            AddDbUsedByGroup(Properties, _lnglichl);
            DestroyProperties();
            this.Properties = Properties;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public void SaveData()
        {
            // Does nothing until a record has been loaded or created.
            if (_lnglichl != null)
            {
                _lnglichl.Update();
                ResetChangedState();
            }
        }

        public void SaveAs(String newname)
        {
            if (_lnglichl != null)
            {
                // Renames the in-memory record and inserts it as a new entry, so this view model
                // then edits the copy under newname.
                _lnglichl.Name = newname;
                _lnglichl.Insert();
                ResetChangedState();
            }
        }

        public bool DeleteData()
        {
            bool retVal = false;
            if(_lnglichl != null)
            {
                int res = _lnglichl.Delete();
                // Any non-negative result counts as success. For example, a Delete that returns 0
                // still gives true and removes the favourite entry.
                if(res >= 0)
                {
                    retVal = true;
                    // Uses the Name property that FillPropertyGrid copied from the loaded record.
                    FavouriteList.RemoveFavourite(EnumShare.FavoriteListType.LgtLightValence, Name);
                }
            }
            return retVal;
        }

        public static void DeleteData(ISQLConnect sqlConnect, String name, bool temporary)
        {
            if (!String.IsNullOrEmpty(name))
            {
                // Stack files are deleted only after a count above zero, but the favourite is
                // removed for every non-empty name, even when nothing was deleted. A null or empty
                // name skips both steps.
                if (LngLichl.Delete(sqlConnect, name, temporary) > 0)
                {
                    IimosAPIInterface imosAPI = null;
                    if(ServiceLocator.TryResolve<IimosAPIInterface>(out imosAPI))
                    {
                        imosAPI.DeleteStackFiles(name, LongPartType.Lng_Lichl);
                    }
                }
                IimosFavoriteList qimosfavoritelist = null;
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out qimosfavoritelist))
                {
                    qimosfavoritelist.RemoveFavourite(EnumShare.FavoriteListType.LgtLightValence, name);
                }
            }
        }
    }
}
