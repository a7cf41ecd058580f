/*
 * Provides the property grid for one Sockelleiste long part by loading a LngSockl record by name
 * and building grouped property editors from it. FillPropertyGrid is the entry point: it loads the
 * record through LoadData, sets the name and image, and then calls CreateProperies, which reads
 * the shared _lngsockl field. That one LngSockl instance is created lazily on first use and reused
 * for every later load, save, save-as and delete. A static DeleteData variant deletes a record by
 * name without an instance and also cleans up stack files and favourites.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Langteile;
using imos.MVVMHelper;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class LangteileSockelleistenPropertyGridViewModel : LangteilePropertyGridViewModel
    {
        public LangteileSockelleistenPropertyGridViewModel()
        {
            // The data list is resolved once here and later passed to the Konstruktion and Stutzen
            // groups; the boolean result of TryResolve is ignored.
            ServiceLocator.TryResolve<IimosDataList>(out _dataList);
        }
        #region private member
        private IimosDataList _dataList;
        /// <summary>
        /// Shared record for all operations below; it stays null until LoadData or
        /// GetMainDataBaseItem first creates it.
        /// </summary>
        protected LngSockl _lngsockl = null;
        #endregion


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
            return "Base";
        }

        public override ILng LoadData(string Name)
        {
            if (_lngsockl == null)
            {
                // The record is created only once; later calls reuse the same object and just
                // re-read it, so the returned ILng is always this field.
                _lngsockl = new LngSockl(_sqlConnect);
            }
            _lngsockl.Read(Name);
            return _lngsockl;
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_lngsockl == null)
            {
                _lngsockl = new LngSockl(_sqlConnect);
                // Only a newly created record is filled with empty fields; an existing one,
                // possibly already loaded, is returned unchanged.
                _lngsockl.ReadEmptyFields();
            }
            return _lngsockl;
        }

        public override void FillPropertyGrid(string name)
        {
            // Images are cleared first so that a record without a picture does not keep the
            // previous record's images.
            this.Image1 = null;
            this.Image2 = null;
            Type = EnumShare.SelectedObjItemType.Sockelleiste;
            this.Lng = LoadData(name);
            if (this.Lng != null)
            {
                this.Name = Lng.Name;
                string pic = Lng.Picture;
                if (!string.IsNullOrEmpty(pic))
                {
                    ShowImage(pic);
                }
            }

            // This runs even when no record was loaded; CreateProperies then falls back to
            // _lngsockl.
            CreateProperies();
        }

        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            if (Lng == null)
            {
                // When Lng is unset, the shared record is used, so Lng and the groups below refer
                // to the same object.
                Lng = _lngsockl;
            }
            //Kategorie Grundeinstellungen
            GroupPropertyViewModel group = FillPropertyGridGrundeinstellungen(_lngsockl);
            group.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPSTRIPS_16);
            properties.Add(group);

            //Kategorie Konstruktion
            group = FillPropertyGridKonstruktion(_lngsockl, _dataList);
            group.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPCONSTRUCTION_16);
            properties.Add(group);

            //Kategorie Stutzen
            group = FillPropertyGridStutzen(_lngsockl, _dataList);
            group.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPSTRETCHER_16);
            properties.Add(group);

            //Kategorie Kalkulation
            group = FillPropertyGridArtCalc();
            // The Kalkulation group may be null and is then left out, whereas the three groups
            // above are used without a null check.
            if (group != null)
            {
                group.Icon = WPFFramework.HelperClassen.ResourceHelper.GetImageSourceFromConstantResource(WPFFramework.HelperClassen.ImageResources.PG_EXPCALCULATION_16);
                properties.Add(group);                
            }

            AddDbUsedByGroup(properties, _lngsockl);

            // The old property view models are destroyed before the new collection replaces them,
            // and the two notifications make the grid re-read its content and visibility.
            DestroyProperties();
            this.Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }
        public void SaveData()
        {
            if (_lngsockl != null)
            {
                _lngsockl.Update();
                ResetChangedState();
            }
        }

        public void SaveAs(string newname)
        {
            if (_lngsockl != null)
            {
                // The shared record is renamed before Insert, so the in-memory object keeps the
                // new name afterwards.
                _lngsockl.Name = newname;
                _lngsockl.Insert();
                ResetChangedState();
            }
        }

        public bool DeleteData()
        {
            bool retval = false;
            if (_lngsockl != null)
            {
                // The favourite is removed only when Delete reports at least one affected row, and
                // it is looked up by the view model's Name, not the record's name.
                if (_lngsockl.Delete() > 0)
                {
                    retval = true;
                    FavouriteList.RemoveFavourite(EnumShare.FavoriteListType.Sockelleisten, Name);
                }
            }
            return retval;
        }

        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!string.IsNullOrEmpty(name))
            {
                // Stack files are deleted only when rows were removed, but the favourite below is
                // removed for any non-empty name, even if nothing was deleted; a service that
                // cannot be resolved is skipped.
                if (LngSockl.Delete(sqlConnect, name, temporary) > 0)
                {
                    WPFFramework.Services.IimosAPIInterface iFace = null;
                    if (ServiceLocator.TryResolve<WPFFramework.Services.IimosAPIInterface>(out iFace))
                    {
                        iFace.DeleteStackFiles(name, WPFFramework.Services.LongPartType.Sockelleiste);
                    }
                }

                IimosFavoriteList favList = null;
                if (ServiceLocator.TryResolve<IimosFavoriteList>(out favList))
                {
                    favList.RemoveFavourite(EnumShare.FavoriteListType.Sockelleisten, name);
                }
            }
        }
    }
}
