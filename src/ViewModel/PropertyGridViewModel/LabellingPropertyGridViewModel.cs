/*
 * Edits one labelling prim: its description and drawing picture in a settings group, and its
 * labelling rows in an embedded LabellingListPropertyGridExpanderViewModel. FillPropertyGrid reads
 * the prim by name and loads its picture into Image1. CreateProperties then rebuilds the whole
 * Properties tree. Values of the text boxes go through the FIELD_ID overrides, which reject any
 * other key type or data object. SaveData, SaveAs and DeleteData act on both the prim and its
 * rows, and favourite clicks from rows become NavigateItemMessages sent through the message
 * broker.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Labelling;
using imos.LicenseManager;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    public class LabellingPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Keys of the two boxes built in FillDefaultSettings, dispatched by the GetStringValue,
        /// SetStringValue, GetImage, GetFieldText and GetStringLength overrides.
        /// </summary>
        public enum FIELD_ID
        {
            TEXT,
            PICTURE,
        }

        /// <summary>
        /// Created in the constructor with the inherited _sqlConnect and refilled by Read in
        /// LoadLabellingData.
        /// </summary>
        protected imos.Data.Model.Labelling.LabellingPrim _labellingPrim = null;

        /// <summary>
        /// Replaced on every CreateProperties call; SaveData and SaveAs use the latest one.
        /// </summary>
        private LabellingListPropertyGridExpanderViewModel _labellingListExpander = null;
        /// <summary>
        /// Holds the picture box created in FillDefaultSettings.
        /// </summary>
        private TextBoxWithOpenFiledialogPropertyViewModel zeichnungsname = null;

        /// <summary>
        /// Both stay empty when no settings service or no IMOSPATH_SYS value exists. In that case
        /// &lt;SYS&gt; is replaced by nothing, and a bare file name is checked relative to the
        /// working directory.
        /// </summary>
        protected string _imossyspath = string.Empty;
        protected string _articlepicpath = string.Empty;



        public LabellingPropertyGridViewModel() : base()
        {
            _labellingPrim = new imos.Data.Model.Labelling.LabellingPrim(_sqlConnect);
            
            IApplicationSettings imosMetaService;
            if (ServiceLocator.TryResolve(out imosMetaService))
            {
                object valC = imosMetaService.GetSetting("IMOSPATH_SYS");
                if (valC != null)
                {
                    _imossyspath = valC.ToString();
                    _articlepicpath = valC.ToString();
                    // The subfolder is appended without a separator, so the setting needs a
                    // trailing backslash to form a valid folder path.
                    _articlepicpath = _articlepicpath + "Info\\Principles\\";
                }
            }

        }

        public override void FillPropertyGrid(string name)
        {
            // Cleared first so that a prim without a picture does not keep showing the previous
            // prim's image.
            Image1 = null;
            Image2 = null;

            // Read refills the same prim object, so the expander built below loads the rows for
            // the new name.
            LoadLabellingData(name);

            if (_labellingPrim != null)
            {
                this.Name = _labellingPrim.Name;

                //Zeichnung
                string pic = _labellingPrim.Picture;
                if (!string.IsNullOrEmpty(pic))
                {
                    Image1 = ShowImage(pic);
                }
            }

            // Built after loading, so the new groups are created against the freshly read prim.
            CreateProperties();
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
        /// The old properties are destroyed only after the new list is complete. Properties is then
        /// replaced, and both it and PropertyGridVisible are announced.
        /// </summary>
        public void CreateProperties()
        {
            ObservableCollection<BasePropertyViewModel> props;
            GroupPropertyViewModel group;

            props = new ObservableCollection<BasePropertyViewModel>();

            group = FillDefaultSettings();
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            props.Add(group);

            group = FillGroupProperty_Labelling();
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_LABELLING_16);
            props.Add(group);

            AddDbUsedByGroup(props, _labellingPrim);

            DestroyProperties();
            this.Properties = props;

            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
        }

        public GroupPropertyViewModel FillDefaultSettings()
        {
            GroupPropertyViewModel group = new GroupPropertyViewModel();
            group.Label = Translate(19713, "Grundeinstellungen");
            group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);

            if (_labellingPrim != null)
            {
                // Bound to FIELD_ID.TEXT, so its value and length come through the overrides
                // below.
                group.Properties.Add(CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.TEXT, _labellingPrim));

                zeichnungsname = CreateTextBoxWithOpenFiledialog(5737, "Zeichnung", FIELD_ID.PICTURE, _labellingPrim);
                // Uses the <SYS> token, which ShowImage expands with _imossyspath.
                zeichnungsname.InitialDir = "<SYS>\\Info\\Principles\\";
                group.Properties.Add(zeichnungsname);


                group.Properties.Add(new EmptyPropertyViewModel());
            }

            return group;
        }

        public GroupPropertyViewModel FillGroupProperty_Labelling()
        {
            // A new expander each call, whose constructor loads the rows. Its favourite clicks
            // lead to comboBoxPropertyViewModel_OnButtonClick.
            _labellingListExpander = new LabellingListPropertyGridExpanderViewModel(_sqlConnect, _labellingPrim);
            _labellingListExpander.Label = Translate(3902, "Labelling");
            _labellingListExpander.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_LABELLING_16);

            _labellingListExpander.OnFavoriteClick += comboBoxPropertyViewModel_OnButtonClick;

            return _labellingListExpander;
        }

        /// <summary>
        /// Returns null for an empty name, a missing file or any exception, which is logged.
        /// Example: with system path X:\ the value &lt;SYS&gt;\Info\a.png becomes X:\\Info\a.png,
        /// and the doubled separator is collapsed to X:\Info\a.png. A plain a.png, with no
        /// backslash, is looked up under _articlepicpath.
        /// </summary>
        public System.Windows.Media.Imaging.BitmapImage ShowImage(string pic)
        {
            System.Windows.Media.Imaging.BitmapImage ret = null;
            try
            {
                if (!string.IsNullOrWhiteSpace(pic))
                {
                    if (pic.StartsWith("<SYS>")) { pic = pic.Replace("<SYS>", _imossyspath); }
                    bool isUncPath = pic.StartsWith(@"\\");
                    // This would also cut a leading UNC double backslash to one, so the next line
                    // puts the second one back.
                    pic = pic.Replace(@"\\", @"\");
                    if (isUncPath) { pic = @"\" + pic; }
                    string pic_detailpath = string.Empty;
                    if (pic.Contains(@"\"))
                    {
                        pic_detailpath = pic;
                    }
                    else
                    {
                        pic_detailpath = _articlepicpath + pic;
                    }


                    if (System.IO.File.Exists(pic_detailpath))
                    {
                        ret = new System.Windows.Media.Imaging.BitmapImage();
                        ret.BeginInit();
                        // OnLoad keeps the decoded image in memory once loaded, so the file is not
                        // held open. DelayCreation defers that loading until the image is first
                        // needed.
                        ret.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                        ret.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.DelayCreation;
                        ret.UriSource = new Uri(pic_detailpath);
                        ret.EndInit();
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(CoderE.MELANIE_K, SeverityE.CRITICAL, "LabellingPropertyGridViewModel-> ShowImage Error:" + ex.ToString());
            }

            return ret;
        }


        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The as-cast gives null for any key type other than FIELD_ID. That case, and data
            // that is not an ILabellingPrim, end in NotSupportedException, as in the other
            // overrides.
            FIELD_ID? fiType = type as FIELD_ID?;
            if (!fiType.HasValue || !(fields is imos.Data.Model.Labelling.ILabellingPrim))
            {
                throw new NotSupportedException();
            }
            return GetStringValue((imos.Data.Model.Labelling.ILabellingPrim)fields, fiType.Value);
        }

        private string GetStringValue(imos.Data.Model.Labelling.ILabellingPrim labellingPrim, FIELD_ID type)
        {
            string res = string.Empty;

            switch (type)
            {
                case FIELD_ID.TEXT:
                    res = labellingPrim.Description;
                    break;

                case FIELD_ID.PICTURE:
                    res = labellingPrim.Picture;
                    break;
            }
            return res;
        }

        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fiType = type as FIELD_ID?;
            if (!fiType.HasValue || !(fields is imos.Data.Model.Labelling.ILabellingPrim))
            {
                throw new NotSupportedException();
            }
            return GetImage((imos.Data.Model.Labelling.ILabellingPrim)fields, fiType.Value);
        }

        /// <summary>
        /// Only TEXT has an icon; PICTURE gets null.
        /// </summary>
        private ImageSource GetImage(imos.Data.Model.Labelling.ILabellingPrim labellingPrim, FIELD_ID type)
        {
            ImageSource res = null;
            switch (type)
            {
                case FIELD_ID.TEXT:
                    res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ACADTABLE_BESCHREIBUNGSTEXT);
                    break;

                default:
                    // stadard icon...
                    break;
            }

            return res;
        }

        protected override string GetFieldText<T>(IimosData fields, T type)
        {
            FIELD_ID? fiType = type as FIELD_ID?;
            if (!fiType.HasValue || !(fields is imos.Data.Model.Labelling.ILabellingPrim))
            {
                throw new NotSupportedException();
            }
            return GetFieldText((imos.Data.Model.Labelling.ILabellingPrim)fields, fiType.Value);
        }

        /// <summary>
        /// Only TEXT has a caption; PICTURE gets null.
        /// </summary>
        private string GetFieldText(imos.Data.Model.Labelling.ILabellingPrim labellingPrim, FIELD_ID type)
        {
            string res = null;
            switch (type)
            {
                case FIELD_ID.TEXT:
                    res = Translate(5670, "Beschreibungstext");
                    break;

                default:
                    res = null; // standard icon...
                    break;
            }
            return res;
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            int res = -1;

            FIELD_ID? fiType = type as FIELD_ID?;
            if (!fiType.HasValue || !(fields is imos.Data.Model.Labelling.ILabellingPrim))
            {
                throw new NotSupportedException();
            }

            if (fields is imos.Data.Model.Labelling.ILabellingPrim)
            {
                res = GetStringLength((imos.Data.Model.Labelling.ILabellingPrim)fields, fiType.Value);
            }
            return res;
        }

        /// <summary>
        /// The limit is the database column size, DESCRIPTION for TEXT and PICTURE for PICTURE.
        /// </summary>
        private int GetStringLength(imos.Data.Model.Labelling.ILabellingPrim labellingPrim, FIELD_ID type)
        {
            int res;

            switch (type)
            {
                case FIELD_ID.TEXT:
                    res = labellingPrim.GetFieldInfo("DESCRIPTION").ColumnSize;
                    break;

                case FIELD_ID.PICTURE:
                    res = labellingPrim.GetFieldInfo("PICTURE").ColumnSize;
                    break;

                default:
                    imosLogging.Log(CoderE.TORSTEN_L, SeverityE.MESSAGE, string.Format("LabellingPropertyGridViewModel.GetStringLength(ILabellingPrim, FIELD_ID): type {0} not implemented, res == 0", type));
                    res = 0;
                    break;
            }
            return res;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fiType = type as FIELD_ID?;
            if (!fiType.HasValue || !(fields is imos.Data.Model.Labelling.ILabellingPrim))
            {
                throw new NotSupportedException();
            }

            if (fields is imos.Data.Model.Labelling.ILabellingPrim)
            {
                SetStringValue((imos.Data.Model.Labelling.ILabellingPrim)fields, fiType.Value, newValue);
            }
        }

        private void SetStringValue(imos.Data.Model.Labelling.ILabellingPrim labellingPrim, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.TEXT:
                    labellingPrim.Description = newValue;
                    break;

                case FIELD_ID.PICTURE:
                    // Only the file name is stored, so a chosen file in the Principles folder,
                    // such as a.png, is later found by ShowImage under _articlepicpath. The
                    // preview is loaded from the full chosen path.
                    string picture = System.IO.Path.GetFileName(newValue);
                    labellingPrim.Picture = picture;
                    Image1 = ShowImage(newValue);
                    break;
            }
        }

        public void LoadLabellingData(string name)
        {
            _labellingPrim.Read(name);
        }

        /// <summary>
        /// A prim with Sys set is reported as write-protected.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags res = ContentBaseItemViewModel.StatusFlags.NONE;

            // sys check...
            if ((_labellingPrim != null) && _labellingPrim.Sys)
            {
                res |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }

            return res;
        }

        /// <summary>
        /// The prim is written first, then the expander replaces the stored rows.
        /// </summary>
        public void SaveData()
        {
            if (_labellingPrim != null)
            {
                _labellingPrim.Update();
            }
            if (_labellingListExpander != null)
            {
                _labellingListExpander.Update();
            }
        }

        /// <summary>
        /// Renames the loaded prim and inserts it as a new record, so this view model then refers
        /// to the new name. The rows are inserted under that name as well.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_labellingPrim != null)
            {
                _labellingPrim.Name = newname;
                _labellingPrim.Insert();
            }
            if (_labellingListExpander != null)
            {
                _labellingListExpander.SaveAs(newname);
            }
        }

        /// <summary>
        /// A null or empty name deletes nothing. Otherwise the prim is deleted first, then all rows
        /// stored under the name.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name)
        {
            if (!string.IsNullOrEmpty(name))
            {
                imos.Data.Model.Labelling.LabellingPrim.Delete(sqlConnect, name);

                LabellingListPropertyGridExpanderViewModel.DeleteData(sqlConnect, name);
            }
        }

        /// <summary>
        /// Without a prim, a blank one with empty fields is returned.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            ImosDataBase res;

            if (_labellingPrim == null)
            {
                res = new imos.Data.Model.Labelling.LabellingPrim(_sqlConnect);
                res.ReadEmptyFields();
            }
            else
            {
                res = _labellingPrim;
            }

            return res;
        }

        /// <summary>
        /// Nothing is sent without a type mapping from HistoryTranslation.GetRight or without a
        /// message broker. A leading '#' is stripped from the value, so #A becomes A. The message
        /// asks for a new item, and the clicked box serves as its callback handler.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            var FavoriteComboBoxPropertyViewModel = sender as FavoriteComboBoxPropertyViewModel;
            var selObjType = HelperClassen.HistoryTranslation.GetRight(FavoriteComboBoxPropertyViewModel.FavoriteType);
            if (FavoriteComboBoxPropertyViewModel != null && selObjType != null && _messageBroker != null)
            {
                string item = string.Empty;
                if (!string.IsNullOrEmpty(FavoriteComboBoxPropertyViewModel.Value))
                {
                    item = FavoriteComboBoxPropertyViewModel.Value;
                    if (item[0] == '#')
                    {
                        item = item.Substring(1);
                    }
                }
                var m = new NavigateItemMessage() { HistoryTreeCallbackHandler = FavoriteComboBoxPropertyViewModel, 
                    CurrentType = selObjType.Value, FieldId = FavoriteComboBoxPropertyViewModel.FieldId, FolderItem = item };
                m.NewOne = true;
                this._messageBroker.TryReceive<INavigateItemMessage>(m);
            }
        }
    }


}
