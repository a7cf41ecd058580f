/*
 * Backs the property grid for one worktop long part. FillPropertyGrid clears the images, loads the
 * record by name through LoadData, shows its picture if one is set, and then rebuilds the grid
 * groups in CreateProperies. LoadData and GetMainDataBaseItem share one lazily created LngArbpl,
 * so every load reuses and overwrites the same object, which Lng also points at afterwards.
 * SaveData and SaveAs write through Lng, while the static DeleteData removes a record by name
 * without needing an instance.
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
    public class LangteileArbeitsplattenPropertyGridViewModel : LangteilePropertyGridViewModel
    {
        /// <summary>
        /// Resolved once in the constructor. If no IimosDataList is registered it stays null and is
        /// handed to FillPropertyGridKonstruktion as null.
        /// </summary>
        private IimosDataList _dataList = null;
        /// <summary>
        /// Created on first use by LoadData or GetMainDataBaseItem and then kept; both methods
        /// return this same instance.
        /// </summary>
        protected LngArbpl _lngarbpl = null;

        public LangteileArbeitsplattenPropertyGridViewModel()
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

        public override ILng LoadData(string Name)
        {
            // Read reloads the existing instance in place, so any reference returned by an earlier
            // call now shows the newly read record too.
            if (_lngarbpl == null) _lngarbpl = new LngArbpl(_sqlConnect);
            _lngarbpl.Read(Name);
            return _lngarbpl;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // Only when nothing has been loaded yet does this build a fresh object filled by
            // ReadEmptyFields; after any LoadData it returns the loaded record unchanged.
            if (_lngarbpl == null)
            {
                _lngarbpl = new LngArbpl(_sqlConnect);
                _lngarbpl.ReadEmptyFields();
            }
            return _lngarbpl;
        }

        public override void FillPropertyGrid(string name)
        {
            // Both images are cleared first, so a record without a picture does not keep the
            // previous record's images.
            Image1 = null;
            Image2 = null;
            Type = EnumShare.SelectedObjItemType.Langteil_Arbeitsplatte;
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

        protected override string GetSubDirForType()
        {
            return "WorkSurface";
        }

        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> Properties = new ObservableCollection<BasePropertyViewModel>();
            // Without a prior FillPropertyGrid, Lng falls back to the field, which is still null
            // if neither LoadData nor GetMainDataBaseItem has run yet.
            if (Lng == null)
            {
                Lng = _lngarbpl;
            }
            GroupPropertyViewModel grpGrundeinstellungen = FillPropertyGridGrundeinstellungen(Lng);
            grpGrundeinstellungen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSTRIPS_16);
            Properties.Add(grpGrundeinstellungen);

            GroupPropertyViewModel grpKonstruktion = FillPropertyGridKonstruktion(Lng, _dataList);
            grpKonstruktion.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            Properties.Add(grpKonstruktion);

            // This group is optional; a null result simply leaves it out of the grid.
            GroupPropertyViewModel grpArtCalc = FillPropertyGridArtCalc();
            if (grpArtCalc != null)
            {
                grpArtCalc.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCULATION_16);
                Properties.Add(grpArtCalc);
            }
            // The new collection is complete before DestroyProperties runs and before it replaces
            // this.Properties. The two notifications come after the swap so the bound grid reads
            // the new set.
            AddDbUsedByGroup(Properties, _lngarbpl);
            DestroyProperties();
            this.Properties = Properties;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public void SaveData()
        {
            // Both save paths act on Lng rather than the field, and they do nothing when no record
            // is loaded.
            if (Lng != null)
            {
                Lng.Update();
                ResetChangedState();
            }
        }

        public void SaveAs(String newname)
        {
            if (Lng != null)
            {
                // Renames the loaded object in memory and inserts it as a new record, so from then
                // on this view model edits the copy stored under newname.
                Lng.Name = newname;
                Lng.Insert();
                ResetChangedState();
            }
        }

        public static void DeleteData(ISQLConnect sqlConnect, String name, bool temporary)
        {
            if (!String.IsNullOrEmpty(name))
            {
                // Stack files are deleted only when Delete returns a count above zero. The
                // favourite entry, however, is removed for any non-empty name, even when nothing
                // was deleted or no API service is registered.
                if (LngArbpl.Delete(sqlConnect, name, temporary) > 0)
                {
                    IimosAPIInterface imosAPI = null;
                    if(ServiceLocator.TryResolve<IimosAPIInterface>(out imosAPI))
                    {
                        imosAPI.DeleteStackFiles(name, LongPartType.Lng_Arbpl);
                    }
                }
                IimosFavoriteList qimosfavoritelist = null;
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out qimosfavoritelist))
                {
                    qimosfavoritelist.RemoveFavourite(EnumShare.FavoriteListType.LgtWorkSurface, name);
                }
            }
        }
    }
}
