/*
 * Edits one InspirationOrder record in a property grid and keeps its files on disk in step with
 * it. FillPropertyGrid clears the preview images, reloads the order list for the combo box, reads
 * the record by name and builds a single settings group. The base class reads and writes each
 * field through the Get/Set overrides, keyed by FIELD_ID. Reading the order-name combo value also
 * records the matched order in _currentOrderName, and SaveData later copies that order's folder
 * into the inspiration folder. SaveAs copies the inspiration folder under the new name and inserts
 * a new record. The static DeleteData removes the row, its folder and its favourite entry.
 */
using System;
using ElementManagerControl.HelperClassen;
using imos.Data;
using imos.Data.Model.Auftragsdaten;
using imos.Data.Model.Basisdaten;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class InspirationOrderPropertyGridViewModel : ElementManagerControl.ViewModel.PropertyGridViewModel.BasePropertyGridViewModel
    {
        /// <summary>
        /// Names the InspirationOrder fields that the grid edits. Each value is passed to a Create*
        /// helper when the grid is built and is switched on in the Get/Set overrides to choose the
        /// field.
        /// </summary>
        private enum FIELD_ID
        {
            DESCRIPTION,
            PICTURE_PATH,
            TAGS,
            COST,
            ORDERNAME
        }

        private IimosDataList _dataList;
        private IimosFavoriteList _favouriteList;

        /// <summary>
        /// The record being edited. LoadInspirationData or GetMainDataBaseItem create it on first
        /// use, and later loads reuse and re-read the same instance.
        /// </summary>
        protected InspirationOrder _inspirationOrder;
        /// <summary>
        /// Kept after the grid is built so that FillimosOrderList can swap in fresh items without
        /// rebuilding the grid.
        /// </summary>
        private ComboBoxPropertyViewModel _comboOrderList;
        private ObservableCollection<DataListElement> _listOrder;
        /// <summary>
        /// Name of the order that the last GetIndexFromList call matched, or empty if nothing
        /// matched. CopyDependingData uses it to find the source folder under _imporderpath.
        /// </summary>
        protected string _currentOrderName = String.Empty;
        protected string _imporderpath = String.Empty;
        /// <summary>
        /// The IMOSPATH_SYS setting plus "Inspiration\\". Each inspiration keeps its files in a
        /// subfolder named after it. If IMOSPATH_SYS is "C:\\sys\\", the folder for "Kitchen" is
        /// "C:\\sys\\Inspiration\\Kitchen\\". If the setting cannot be resolved, the path stays
        /// empty and the folder paths become relative.
        /// </summary>
        protected string _inspirationpath = String.Empty;
        /// <summary>
        /// Paths are read once here. If the settings service or a setting is missing, the matching
        /// path field keeps its empty default.
        /// </summary>
        public InspirationOrderPropertyGridViewModel()
        {
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);

            imos.MVVMHelper.IApplicationSettings appSet;
            if (imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IApplicationSettings>(out appSet))
            {
                var app = appSet.GetSetting("PATH_IMORDER");
                if(app != null)
                    _imporderpath = app.ToString();

                app = appSet.GetSetting("IMOSPATH_SYS");
                if (app != null)
                {
                    _inspirationpath = app.ToString();
                    _inspirationpath += "Inspiration\\";
                }
            }
            
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        /// <summary>
        /// Both images are cleared first so a record without a picture does not show the previous
        /// one. The order list must be filled before CreateProperies, because the combo box is
        /// built from _listOrder.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
            FillimosOrderList();
            LoadInspirationData(name);
            if (_inspirationOrder != null)
            {
                Name = _inspirationOrder.Name;
                if (!string.IsNullOrEmpty(_inspirationOrder.PicturePath))
                {
                    Image1 = ShowImage(_inspirationOrder.PicturePath);
                }
            }
            CreateProperies();
        }

        /// <summary>
        /// Refreshes only the combo box items. The rest of the grid is left unchanged.
        /// </summary>
        public void ReloadTheList()
        {
            FillimosOrderList();
        }

        /// <summary>
        /// The new group is fully built before DestroyProperties runs and Properties is replaced.
        /// The two change notifications make the view rebind the grid and its visibility.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel> tmpCoverPageProperties = new ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel>();

            var grpSettings = FillDefaultSettings();
            grpSettings.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            tmpCoverPageProperties.Add(grpSettings);

            DestroyProperties();
            this.Properties = tmpCoverPageProperties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Builds the grid entries in display order: description, tags, a spacer, the order combo,
        /// the picture path with a file dialog, and cost. Every entry is bound to _inspirationOrder
        /// by its FIELD_ID. Each Translate call takes a text id and a fallback text.
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            var grpList = new GroupPropertyViewModel
            {
                Label = Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA),
                Properties =
                     {
                        CreateCommentTextBox<FIELD_ID>(6701, "Beschreibung", FIELD_ID.DESCRIPTION, _inspirationOrder),
                        CreateTextBox<FIELD_ID>(19828, "Suchbegriffe", FIELD_ID.TAGS, _inspirationOrder),
                        new EmptyPropertyViewModel()
                     }
            };

            // Stored so that FillimosOrderList can refresh its items later.
            _comboOrderList = CreateComboBox<FIELD_ID>(7120, "<PRODUCTNAME_2> Auftragsdaten", FIELD_ID.ORDERNAME, _inspirationOrder, _listOrder);
            grpList.Properties.Add(_comboOrderList);

            var imgPic = CreateTextBoxWithOpenFiledialog<FIELD_ID>(7014, "Zeichnungsname", FIELD_ID.PICTURE_PATH, _inspirationOrder);
            imgPic.InitialDir = "<SYS>\\";
            grpList.Properties.Add(imgPic);

            grpList.Properties.Add(CreateTextBox<FIELD_ID>(6226, "Gesamtpreis", FIELD_ID.COST, _inspirationOrder));

            return grpList;
        }

        /// <summary>
        /// Returns NONE when no record is loaded, and adds DATA_WRITE_PROTECTED when the record's
        /// Sys flag is set.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags flags = ContentBaseItemViewModel.StatusFlags.NONE;

            if (_inspirationOrder != null)
            {
                if (_inspirationOrder.Sys)
                    flags |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return flags;
        }

        /// <summary>
        /// CopyDependingData runs before Update so that a full picture path is already reduced to a
        /// bare file name when the row is written. ProadminId is reset to 0 on every save.
        /// </summary>
        public void SaveData()
        {
            if (_inspirationOrder != null)
            {
                CopyDependingData();
                _inspirationOrder.ProadminId = 0;
                _inspirationOrder.Update();
                ShowImage(_inspirationOrder.PicturePath);
            }
        }

        /// <summary>
        /// The folder is copied while the old name is still known. Then the record is renamed and
        /// inserted as a new row, and the row under the old name is left as it is.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_inspirationOrder != null)
            {
                SaveDependingData(_inspirationOrder.Name, newname);
                _inspirationOrder.Name = newname;
                _inspirationOrder.ProadminId = 0;
                _inspirationOrder.Insert();
            }
        }

        /// <summary>
        /// Static, so it resolves the inspiration path on its own instead of using the instance
        /// field. An empty name does nothing. Otherwise it deletes the database row, clears the
        /// folder named after the inspiration, and removes the name from the MEASURES_GALLERY
        /// favourites.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            if (!String.IsNullOrEmpty(name))
            {
                IimosFavoriteList favouriteList;
                if (!String.IsNullOrEmpty(name))
                {
                    InspirationOrder.Delete(sqlConnect, name, temporary);

                    var _inspirationpath = String.Empty;
                    imos.MVVMHelper.IApplicationSettings appSet;
                    if (imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IApplicationSettings>(out appSet))
                    {
                        var app = appSet.GetSetting("IMOSPATH_SYS");
                        if (app != null)
                        {
                            _inspirationpath = app.ToString();
                            _inspirationpath += "Inspiration\\";
                        }
                    }

                    FileOpertaionHelper fileop = new FileOpertaionHelper();
                    // If the settings cannot be resolved, this becomes the relative path name +
                    // "\\".
                    var dirPath = _inspirationpath + name + "\\";
                    fileop.ClearFolder(dirPath);
                }

                favouriteList = null;
                if (imos.MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out favouriteList))
                    favouriteList.RemoveFavourite(EnumShare.FavoriteListType.MEASURES_GALLERY, name);
            }
        }

        /// <summary>
        /// Gives the grid a record with empty fields when nothing has been loaded, so the bound
        /// entries have something to read.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_inspirationOrder == null)
            {
                _inspirationOrder = new InspirationOrder(_sqlConnect);
                _inspirationOrder.ReadEmptyFields();
            }
            return _inspirationOrder;
        }

        /// <summary>
        /// Reads the row whose NAME column equals the given name into the existing instance.
        /// </summary>
        public virtual void LoadInspirationData(string inspirationOrderName)
        {
            if (_inspirationOrder == null)
                _inspirationOrder = new InspirationOrder(_sqlConnect);

            var whereCon = new WhereTemplate();
            whereCon.ID = "NAME";
            whereCon.Value = inspirationOrderName;
            _inspirationOrder.Read(new WhereTemplate[] { whereCon });
        }

        /// <summary>
        /// A value containing a backslash is treated as a full path. Anything else is resolved
        /// inside the current inspiration's folder, so "front.png" for "Kitchen" becomes
        /// _inspirationpath + "Kitchen\\front.png". Returns null for a blank value or a file that
        /// does not exist. Returns null and logs the error if anything throws, including when no
        /// record is loaded.
        /// </summary>
        public BitmapImage ShowImage(string pic)
        {
            BitmapImage result = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(pic))
                {
                    string Img = string.Empty;

                    if (pic.Contains("\\"))
                    {
                        Img = pic;              // absolute path
                    }
                    else
                    {
                        Img = _inspirationpath + _inspirationOrder.Name + "\\" + pic;
                    }

                    if (System.IO.File.Exists(Img))
                    {
                        result = new BitmapImage();
                        result.BeginInit();
                        result.CacheOption = BitmapCacheOption.OnLoad;
                        result.CreateOptions = BitmapCreateOptions.DelayCreation;
                        result.UriSource = new System.Uri(Img);
                        result.EndInit();
                    }
                }
            }
            catch (System.Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ELEMENTMANAGER, imos.Base.SeverityE.ERROR, "InspirationOrderPropertyGridViewModel-> ShowImage Error:" + ex.ToString());
            }
            return result;
        }

        /// <summary>
        /// Runs only when both names are non-empty. Note the argument order of CopyDir: the target
        /// comes first, then the source. After the copy, the files in the target are renamed from
        /// the old name to the new one.
        /// </summary>
        protected void SaveDependingData(string oldname, string newname)
        {
            if (_inspirationOrder != null)
            {
                // copy directory on save as
                FileOpertaionHelper fileop = new FileOpertaionHelper();
                if (!string.IsNullOrEmpty(oldname) &&
                    !string.IsNullOrEmpty(newname))
                {
                    var pathSource = _inspirationpath + oldname + "\\";
                    var pathTarget = _inspirationpath + newname + "\\";
                    fileop.CopyDir(pathTarget, pathSource);
                    fileop.RenameInspirationFiles(pathTarget, oldname, newname, _inspirationOrder.PicturePath);
                }
            }
        }

        /// <summary>
        /// Two independent steps. First, if an order was matched, its folder under _imporderpath is
        /// copied into this inspiration's folder and the copied files are renamed from the order
        /// name to the inspiration name. Second, if a picture is set, the inspiration folder is
        /// created if needed. A full picture path such as "D:\\pics\\a.png" is then copied there as
        /// "a.png", and PicturePath is set to "a.png", which ShowImage resolves against this
        /// folder.
        /// </summary>
        protected void CopyDependingData()
        {
            var copyFileFrom = string.Empty;
            var copyFileTo = string.Empty;

            if (_inspirationOrder != null)
            {
                // copy existing directory to new one, if orderdata was changed
                FileOpertaionHelper fileop = new FileOpertaionHelper();
                if (!string.IsNullOrEmpty(_currentOrderName) &&
                    !string.IsNullOrEmpty(_inspirationOrder.Name))
                {
                    copyFileFrom = _imporderpath + _currentOrderName + "\\";
                    copyFileTo = _inspirationpath + _inspirationOrder.Name + "\\";

                    // copy directory
                    fileop.CopyInspirationDir(copyFileTo, copyFileFrom);

                    // rename copied files
                    fileop.RenameInspirationFiles(copyFileTo, _currentOrderName, _inspirationOrder.Name, _inspirationOrder.PicturePath);
                }

                if (!string.IsNullOrEmpty(_inspirationOrder.PicturePath) && !string.IsNullOrEmpty(_inspirationOrder.Name))
                {
                    var pathInsp = _inspirationpath + _inspirationOrder.Name + "\\";
                    if (!System.IO.Directory.Exists(pathInsp))
                        System.IO.Directory.CreateDirectory(pathInsp);

                    if (_inspirationOrder.PicturePath.Contains("\\"))
                    {
                        // copy picture in InspirationPath and save only filename
                        var fileName = System.IO.Path.GetFileName(_inspirationOrder.PicturePath);
                        var fileTo = pathInsp + fileName;
                        fileop.CopyTheFile(_inspirationOrder.PicturePath, fileTo);
                        _inspirationOrder.PicturePath = fileName;
                    }
                }
            }
        }

        /// <summary>
        /// Loads the name/ID list of the proadmin entries whose TYPE is 173 or 673; the second
        /// condition is joined with OR. A new list replaces _listOrder on each call and is pushed
        /// to the combo box once it exists.
        /// </summary>
        private void FillimosOrderList()
        {
            ProadminCollection _pad_coll = new ProadminCollection(_sqlConnect);
            _listOrder = new ObservableCollection<DataListElement>(_pad_coll.GetNameIDList(
                 new WhereTemplate[]
                  {
                           new WhereTemplate { ID = "TYPE", Value = 173, condition = WhereCondition.EXPLICIT_EQUAL },
                           new WhereTemplate { ID = "TYPE", Value = 673, condition = WhereCondition.EXPLICIT_EQUAL, type = WhereType.OR },
                  }));

            if (_comboOrderList != null)
            {
                _comboOrderList.Items = _listOrder;
            }
        }

        // Override the "Get" Functions
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // Throws NotSupportedException when the key is not a FIELD_ID or the record is not an
            // IInspirationOrder. ORDERNAME has no case here and returns an empty string, because
            // the combo box reads it through GetComboBoxValue.
            string res = string.Empty;

            FIELD_ID? dataType = type as FIELD_ID?;
            if (dataType == null ||
                (!(fields is IInspirationOrder)))
            {
                throw new NotSupportedException();
            }

            var inspirationorder = (IInspirationOrder)fields;

            switch (dataType.Value)
            {
                case FIELD_ID.DESCRIPTION:
                    res = inspirationorder.Description;
                    break;
                case FIELD_ID.TAGS:
                    res = inspirationorder.Tags;
                    break;
                case FIELD_ID.PICTURE_PATH:
                    res = inspirationorder.PicturePath;
                    break;
                case FIELD_ID.COST:
                    // Uses two decimals and the invariant culture, so 12.5 becomes "12.50" on any
                    // system locale. This matches the invariant parse in SetStringValue.
                    res = inspirationorder.Cost.ToString("F2", System.Globalization.CultureInfo.InvariantCulture);           // alwayse .
                    break;
            }

            return res;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // Description, tags and cost get the NO_IMAGE resource. Picture path and order name
            // return null.
            ImageSource res = null;

            FIELD_ID? dataType = type as FIELD_ID?;
            if (dataType == null ||
                (!(fields is IInspirationOrder)))
            {
                throw new NotSupportedException();
            }

            switch (dataType.Value)
            {
                case FIELD_ID.DESCRIPTION:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.TAGS:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.COST:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
            }

            return res;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Checks the key the same way as the other overrides, then hands the cast record to
            // the private overload.
            FIELD_ID? dataType = type as FIELD_ID?;
            if (dataType == null ||
                (!(fields is IInspirationOrder)))
            {
                throw new NotSupportedException();
            }

            return GetComboBoxValue((IInspirationOrder)fields, dataType.Value);
        }

        private object GetComboBoxValue(IInspirationOrder inspirationorder, FIELD_ID fieldType)
        {
            // Only ORDERNAME has a combo value: its list index. Every other field returns null.
            object obj = null;
            switch (fieldType)
            {
                case FIELD_ID.ORDERNAME:
                    obj = GetIndexFromList(inspirationorder.Ordername);
                    break;
            }
            return obj;
        }

        private int GetIndexFromList(string _ordername)
        {
            // Goes through every item without stopping early, so with duplicate names the last
            // match wins. Returns -1 when nothing matches or the list is not loaded yet. It also
            // resets and sets _currentOrderName. With items A (Index 3) and B (Index 7), "B"
            // returns 7 and sets "B", while "C" returns -1 and sets "".
            int index = -1;
            _currentOrderName = string.Empty;
            if (_listOrder != null)
            {
                foreach (var item in _listOrder)
                {
                    if (item.Name == _ordername)
                    {
                        _currentOrderName = item.Name;
                        index = item.Index;
                    }
                }
            }
            return index;
        }

        // Maximure Stringlänge 
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // The limit is the database column size of the field. Cost and order name return -1.
            FIELD_ID? dataType = type as FIELD_ID?;
            if (dataType == null ||
                (!(fields is IInspirationOrder)))
            {
                throw new NotSupportedException();
            }

            var inspirationorder = (IInspirationOrder)fields;

            var stringLength = -1;
            switch (dataType.Value)
            {
                case FIELD_ID.DESCRIPTION:
                    stringLength = inspirationorder.GetFieldInfo("DESCRIPTION").ColumnSize;
                    break;
                case FIELD_ID.TAGS:
                    stringLength = inspirationorder.GetFieldInfo("TAGS").ColumnSize;
                    break;
                case FIELD_ID.PICTURE_PATH:
                    stringLength = inspirationorder.GetFieldInfo("PICTUREPATH").ColumnSize;
                    break;
            }

            return stringLength;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            // Cost is parsed with the invariant culture, and input that cannot be parsed leaves
            // the old value in place. A new picture path updates the preview at once, and a bare
            // file name is resolved against the current inspiration's folder.
            FIELD_ID? dataType = type as FIELD_ID?;
            if (dataType == null ||
                (!(fields is IInspirationOrder)))
            {
                throw new NotSupportedException();
            }

            var inspirationorder = (IInspirationOrder)fields;

            float value;

            switch (dataType.Value)
            {
                case FIELD_ID.DESCRIPTION:
                    inspirationorder.Description = newValue;
                    break;
                case FIELD_ID.TAGS:
                    inspirationorder.Tags = newValue;
                    break;
                case FIELD_ID.COST:
                    if (imos.MVVMHelper.ViewModelBase.TryParseInvariantCulture(newValue, out value, true))
                        inspirationorder.Cost = value;
                    break;
                case FIELD_ID.PICTURE_PATH:
                    inspirationorder.PicturePath = newValue;
                    Image1 = ShowImage(newValue);
                    break;
            }
        }

        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            // Checks the key the same way as the other overrides, then hands the cast record to
            // the private overload.
            FIELD_ID? dataType = type as FIELD_ID?;
            if (dataType == null ||
                (!(fields is IInspirationOrder)))
            {
                throw new NotSupportedException();
            }

            SetComboBoxValue((IInspirationOrder)fields, dataType.Value, newValue);
        }

        private void SetComboBoxValue(IInspirationOrder inspirationorder, FIELD_ID type, DataListElement newValue)
        {
            // The element's Name is stored, not its index, and a cleared selection stores an empty
            // string. Only ORDERNAME is written.
            var val = string.Empty;
            if (newValue == null)
            {
                val = string.Empty;
            }
            else
            {
                val = newValue.Name;
            }

            switch (type)
            {
                case FIELD_ID.ORDERNAME:
                    inspirationorder.Ordername = val;
                    break;
            }
        }
    }
}
