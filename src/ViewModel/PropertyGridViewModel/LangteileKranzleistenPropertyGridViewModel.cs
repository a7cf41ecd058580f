/*
 * Backs the property grid for one top valance long part. FillPropertyGrid clears the images, loads
 * the record by name, shows its picture if set, and rebuilds four or five groups in
 * CreateProperies, including a stretcher group. LoadData and GetMainDataBaseItem share one lazily
 * created LngKranl that Lng also refers to after a load. Saving and the instance DeleteData work
 * on that field directly, while the static DeleteData deletes by name and also removes stack files
 * and the favourite entry.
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
    public class LangteileKranzleistenPropertyGridViewModel : LangteilePropertyGridViewModel
    {
        /// <summary>
        /// Resolved once in the constructor and possibly left null. It is passed unchanged to the
        /// construction and stretcher groups.
        /// </summary>
        private IimosDataList _dataList = null;

        /// <summary>
        /// One instance is created on first use and then reused; LoadData overwrites its contents
        /// for each new name.
        /// </summary>
        protected LngKranl _lngkranl = null;

        public LangteileKranzleistenPropertyGridViewModel()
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
            return "TopValance";
        }

        public override ILng LoadData(string Name)
        {
            // A second call with another name rereads into the same object instead of creating a
            // new one.
            if (_lngkranl == null) _lngkranl = new LngKranl(_sqlConnect);
            _lngkranl.Read(Name);
            return _lngkranl;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // The empty-fields object is built only if no record was loaded before. Otherwise the
            // already loaded record is returned.
            if (_lngkranl == null)
            {
                _lngkranl = new LngKranl(_sqlConnect);
                _lngkranl.ReadEmptyFields();
            }
            return _lngkranl;
        }

        public override void FillPropertyGrid(string name)
        {
            // Clearing the images before loading keeps a picture-less record from showing the
            // previous one's images.
            Image1 = null;
            Image2 = null;
            Type = EnumShare.SelectedObjItemType.Langteil_Kranzleiste;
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
            // Lng is only filled in from the field here, but every group below is built from the
            // field itself, so a null field reaches the Fill methods whatever Lng holds.
            if (Lng == null)
            {
                Lng = _lngkranl;
            }
            GroupPropertyViewModel grpGrundeinstellungen = FillPropertyGridGrundeinstellungen(_lngkranl);
            grpGrundeinstellungen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSTRIPS_16);
            Properties.Add(grpGrundeinstellungen);

            GroupPropertyViewModel grpKonstruktion = FillPropertyGridKonstruktion(_lngkranl, _dataList);
            grpKonstruktion.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            Properties.Add(grpKonstruktion);

            GroupPropertyViewModel grpArtStutzen = FillPropertyGridStutzen(_lngkranl, _dataList);
            grpArtStutzen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPSTRETCHER_16);
            Properties.Add(grpArtStutzen);

            // The calculation group is optional and is skipped when the builder returns null.
            GroupPropertyViewModel grpArtCalc = FillPropertyGridArtCalc();
            if (grpArtCalc != null)
            {
                grpArtCalc.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCALCULATION_16);
                Properties.Add(grpArtCalc);
            }
            // Every group is added before DestroyProperties runs and before the new collection
            // replaces this.Properties. The notifications follow so bindings pick up the finished
            // set.
            AddDbUsedByGroup(Properties, _lngkranl);
            DestroyProperties();
            this.Properties = Properties;

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        public void SaveData()
        {
            // Nothing is written when no record has been loaded or created yet.
            if (_lngkranl != null)
            {
                _lngkranl.Update();
                ResetChangedState();
            }
        }

        public void SaveAs(String newname)
        {
            if (_lngkranl != null)
            {
                // The loaded object takes the new name and is inserted as a separate record, so
                // further edits apply to the copy.
                _lngkranl.Name = newname;
                _lngkranl.Insert();
                ResetChangedState();
            }
        }

        public bool DeleteData()
        {
            bool retVal = false;
            if(_lngkranl != null)
            {
                // Success means Delete returned more than zero; a result of 0 gives false and
                // leaves the favourite entry in place.
                int res = _lngkranl.Delete();
                if(res > 0)
                {
                    retVal = true;
                    // Removes the favourite under the current Name property, the value
                    // FillPropertyGrid copied from the loaded record.
                    FavouriteList.RemoveFavourite(EnumShare.FavoriteListType.LgtTopValance, Name);
                }
            }
            return retVal;
        }

        public static void DeleteData(ISQLConnect sqlConnect, String name, bool temporary)
        {
            if (!String.IsNullOrEmpty(name))
            {
                // Stack files are removed only after a delete count above zero, while the
                // favourite is removed for any non-empty name regardless of that count. An empty
                // or null name does nothing at all.
                if (LngKranl.Delete(sqlConnect, name, temporary) > 0)
                {
                    IimosAPIInterface imosAPI = null;
                    if(ServiceLocator.TryResolve<IimosAPIInterface>(out imosAPI))
                    {
                        imosAPI.DeleteStackFiles(name, LongPartType.Lng_Kranl);
                    }
                }
                IimosFavoriteList qimosfavoritelist = null;
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out qimosfavoritelist))
                {
                    qimosfavoritelist.RemoveFavourite(EnumShare.FavoriteListType.LgtTopValance, name);
                }
            }
        }
    }
}
