/*
 * Backs the property grid that edits one drawer definition. It loads the drawer's main, front,
 * part, zone, prim and inhouse records and its depth and height size lists by name, builds grouped
 * property view models over them, and writes them back through save, save-as and delete. The base
 * grid reads and writes each field through the generic Get/Set overrides, which dispatch on the
 * record interface and a FIELD_ID to the matching private overload. Several setters also switch
 * the Enabled or IsVisible state of sibling properties. The drawer Type (3, 4 or 5) decides which
 * groups and fields show, both when the grid is built and when the type combo changes; for type 5
 * a painter control below the grid is fed key/value parameters from app settings and side-refresh
 * messages. FillPropertyGrid must run before saving or switching type, since it loads the records
 * and creates the property fields that the setters and SwitchVisibility touch.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Services.Message;
using ElementManagerControl.View.InteractiveControls;
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Schubkasten;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using ImosGenPainter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;


namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
    /// <summary>
    /// Property grid view model for one drawer definition. Property view models are kept in fields
    /// so that setters and SwitchVisibility can change their state after the grid is built.
    /// </summary>
    public class EinzelteileSchubkaestenPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Keys passed into the base Create* helpers and handed back to the Get/Set overrides. The
        /// comment blocks group them by the record they belong to. The dispatchers route a key only
        /// through the overload for the record's interface, so a key used with the wrong record
        /// falls through to that overload's default value.
        /// </summary>
        enum FIELD_ID
        {
            // MAIN           
            NAME,
            TYPE,
            DRDS_BEFR,
            DRDS_TEFR,
            DRDS_TOSH,
            DRDS_BOSH,           
            CONNSIT_SLIDE,
            DR_X,
            DR_Z,
            REF_BS,
            FIXHEIGHT,
            BOXHEIGHT,
            BOXHEIGHTVALUE,
            FIXDEPTH,
            BOXDEPTH,
            BOXDEPTHVALUE,
            FIXBOX,          
            SLIDEFLEX,
            IGNORE_DRDSBOSH,          
            SL_PLACE,
            PURCHBOX,
            PURCHBOXINFO,
            DEEPREFSIDE,
            INNERDRAWERPOS,
            IGNORE_DRDSTOSH,
            DRMANINFO,
            // FRONT
            DR_FRONT_SET_FRONT,
            DR_FRONT_FOREIGN_FRONT,
            DR_FRONT_MOVE_FOREIGN_FRONT,
            DR_FRONT_PART_DEF,
            DR_FRONT_PART_INFO,
            DR_FRONT_THKSTR,
            DR_FRONT_CONNSIT_PULL,
            DR_FRONT_CONNSIT_PULL2,
            DR_FRONT_CONNSIT_PULL3,
            // PART
            DR_PART_PART_FRONT,
            DR_PART_INFO_FRONT,
            DR_PART_THK_FRONT,
            DR_PART_PART_BOT,
            DR_PART_INFO_BOT,
            DR_PART_THK_BOT,
            DR_PART_PART_BACK,
            DR_PART_INFO_BACK,
            DR_PART_THK_BACK,
            //DRANGLZONE
            DRANGLZONE_BOTSHELF,
            DRANGLZONE_MANINFOBS
        }

        /// <summary>
        /// Supplies the entry lists for every combo box built in the Fill methods.
        /// </summary>
        private IimosDataList _dataList;
        /// <summary>
        /// Resolved in the constructor; DeleteData resolves its own local reference instead.
        /// </summary>
        private IimosFavoriteList _favouriteList;
        /// <summary>
        /// Static, so the flag is shared by every instance of this grid. When it is set,
        /// side-refresh messages outside selection mode add no CURRENTELEMENT or ELEM parameters.
        /// </summary>
        static bool _disableRefreshDrawerInteractiveControl = false;

        /// <summary>
        /// Property view models kept as fields so later setters can flip their Enabled or IsVisible
        /// state. They are replaced each time CreateProperies runs.
        /// </summary>
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _Abstand_Oberboden;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _Abstand_Unterboden;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _BauteilDicke;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _VerschiebungX;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _VerschiebungY;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _KastenhoeheFix;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _KastentiefeFix;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _BauteilVorderstueckDicke;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _BauteilBodenDicke;
        PropertyGridViewModelElements.NumVarTextBoxPropertyViewModel _BauteilHinterstueckDicke;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboSchubkastenfuehrung;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboBezugSchiene;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboKastenVerschiebung;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboKastenhoehe;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboKastentiefe;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboInnenkastenpositionierung;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _comboTiefenbezug;
        PropertyGridViewModelElements.ComboBoxPropertyViewModel _typecombo;
        PropertyGridViewModelElements.CheckBoxPropertyViewModel _checkBlendesetzen;
        PropertyGridViewModelElements.CheckBoxPropertyViewModel _checkFremdfront;
        PropertyGridViewModelElements.CheckBoxPropertyViewModel _checkKorpusabstand;
        PropertyGridViewModelElements.CheckBoxPropertyViewModel _checkSchieneBeweglich;
        PropertyGridViewModelElements.CheckBoxPropertyViewModel _checkKastenZukaufteil;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilekms;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteileident;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilegriff1;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilegriff2;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilegriff3;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _zukaufteilident;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilevorderstueckkms;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilevorderstueckident;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilebodenkms;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilebodenident;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilehinterstueckkms;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilehinterstueckident;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteilekmsboden;
        PropertyGridViewModelElements.FavoriteEditableComboBoxPropertyViewModel _bauteileidentboden;
        /// <summary>
        /// These two edit the height and depth size lists as newline-separated text;
        /// RefreshSizeCollection turns the text back into size rows.
        /// </summary>
        PropertyGridViewModelElements.CommentNumVarTextBoxPropertyViewModel _kastenhoehe;
        PropertyGridViewModelElements.CommentNumVarTextBoxPropertyViewModel _kastentiefe;
        /// <summary>
        /// Group view models kept so SwitchVisibility can show or hide whole groups after a type
        /// change.
        /// </summary>
        PropertyGridViewModelElements.GroupPropertyViewModel groupEigenfertigungSeiten;
        PropertyGridViewModelElements.GroupPropertyViewModel groupBauteileFront;
        PropertyGridViewModelElements.GroupPropertyViewModel groupBauteileVorderstueck;
        PropertyGridViewModelElements.GroupPropertyViewModel groupBauteileHinterstueck;
        PropertyGridViewModelElements.GroupPropertyViewModel groupBauteileBoden;
        /// <summary>
        /// Created only when the ARTIKELXML_TAB hardlock feature is present; the save paths
        /// null-check it.
        /// </summary>
        ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;
        /// <summary>
        /// Side list expander. It exists only after FillSeiten ran with a loaded main and zone
        /// record. SaveData, SaveAs and type switching skip all side work while it is null.
        /// </summary>
        EinzelteileSchubkaestenListPropertyGridExpanderViewModel _groupSeiten;
        /// <summary>
        /// Records loaded by LoadData. Each object is created on first use and reused by later
        /// loads.
        /// </summary>
        protected DR_Main _schubkasten;
        protected DR_Front _front;
        protected DR_Part _part;
        protected DRAnglzone _drzone;
        protected DRAnglprim _drprim;
        protected DR_Inhause _drinhause;
        /// <summary>
        /// Size rows with Dim 1 (depth) and Dim 2 (height). They are filled by
        /// FillDrawersizeCollections and rebuilt by RefreshSizeCollection.
        /// </summary>
        protected List<IDrawersize> sizedepthcollection;
        protected List<IDrawersize> sizeheightcollection;
        /// <summary>
        /// Painter shown below the grid for type 5 drawers. It is created in Initialize and
        /// disposed in Deinitialize.
        /// </summary>
        protected ImosGenPainterControlViewModel _imosGenPainterControl;
        /// <summary>
        /// Wrapper handed to the DrawingViewModel of the JSON preview.
        /// </summary>
        imosGenDLLPainterWrapper imosGen = new imosGenDLLPainterWrapper();

        /// <summary>
        /// Callback for List.ForEach in SaveData. It inserts the row under the name it already
        /// carries.
        /// </summary>
        private static void InsertDrawersize(IDrawersize item)
        {
            item.Insert();
        }

        /// <summary>
        /// Overload used when copying: it renames the size row before inserting, so the copy lands
        /// under the new drawer name.
        /// </summary>
        private static void InsertDrawersize(IDrawersize item, string name)
        {
            item.Name = name;
            item.Insert();
        }

        /// <summary>
        /// Static switch read by CreateIntaractiveParams. Setting it through one instance affects
        /// every instance.
        /// </summary>
        public static bool DisableRefreshDrawerInteractiveControl
        {
            get
            {
                return EinzelteileSchubkaestenPropertyGridViewModel._disableRefreshDrawerInteractiveControl;
            }
            set
            {
                EinzelteileSchubkaestenPropertyGridViewModel._disableRefreshDrawerInteractiveControl = value;
            }
        }

        /// <summary>
        /// The top control shows the picture of the focused field. The bottom control holds the
        /// painter for type 5 drawers and is null otherwise.
        /// </summary>
        private BaseInteracviteControlViewModel _interactiveControlTop;
        private BaseInteracviteControlViewModel _interactiveControlBottom;

        /// <summary>
        /// Raises change notification through SetProperty so the bound view swaps the control.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlTop
        {
            get { return _interactiveControlTop; }
            set
            {
                this.SetProperty(ref _interactiveControlTop, value, () => InteractiveControlTop);
            }
        }

        /// <summary>
        /// Fallback width for the painter when no app setting exists. It is the prim record's
        /// SizeX, or 500 before any prim record is loaded.
        /// </summary>
        private float DefaultSizeX
        {
            get
            {
                if (_drprim == null)
                    return 500.0f;
                return _drprim.SizeX;
            }
        }

        /// <summary>
        /// Fallback depth used for SIZEY, with the same 500 default as DefaultSizeX.
        /// </summary>
        private float DefaultSizeY
        {
            get
            {
                if (_drprim == null)
                    return 500.0f;
                return _drprim.SizeY;
            }
        }

        /// <summary>
        /// Fallback height used for SIZEZ, again 500 without a prim record.
        /// </summary>
        private float DefaultSizeZ
        {
            get
            {
                if (_drprim == null)
                    return 500.0f;
                return _drprim.SizeZ;
            }
        }

        /// <summary>
        /// FillPropertyGrid and SwitchVisibility set it to the painter for type 5 and to null for
        /// the other types.
        /// </summary>
        public BaseInteracviteControlViewModel InteractiveControlBottom
        {
            get { return _interactiveControlBottom; }
            set
            {
                this.SetProperty(ref _interactiveControlBottom, value, () => InteractiveControlBottom);
            }
        }

        /// <summary>
        /// Services are resolved here rather than in Initialize. Ribbon commands are subscribed at
        /// construction and removed again in Deinitialize.
        /// </summary>
        public EinzelteileSchubkaestenPropertyGridViewModel()
            : base()
        {
            ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
            ServiceLocator.TryResolve(out _messageBroker);
            IsImageVisibility = true;
            if (_messageBroker != null)
                _messageBroker.AddReceiver<IRibbonBarCommandMessage>(OnRibbonBarCommand);
        }

        /// <summary>
        /// Forwards parameter changes made in the painter to the side group, so edits in the
        /// drawing reach the side records. Changes are ignored until FillSeiten has created the
        /// group.
        /// </summary>
        void _imosGenPainterControl_OnControlPropertyChanged(params InteractiveControlProperty[] list)
        {
            if (this._groupSeiten != null && list != null)
                _groupSeiten.SetDrawerParameters(list);
        }

        /// <summary>
        /// Creates the painter for the DRAWERPRINCIPLE drawing, wires it to the side group and
        /// subscribes to side-refresh messages. Deinitialize undoes each of these steps.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
            _imosGenPainterControl = new ImosGenPainterControlViewModel("DRAWERPRINCIPLE");
            if (_imosGenPainterControl != null)
                _imosGenPainterControl.OnControlPropertyChanged += new InteractiveControlPropertyChangedEvent(_imosGenPainterControl_OnControlPropertyChanged);
            if (_messageBroker != null)
                _messageBroker.AddReceiver<IRefreshDrawerInteractiveControlMessage>(this.RefreshDrawerInteractiveControlMessage);
        }

        /// <summary>
        /// Builds the painter parameters for one side. Type 5 drawers start with the main
        /// parameters from GetMainDrawerParams, using the side's Name as NAME. In selection mode
        /// only CURRENTELEMENT is added. Otherwise, unless the static disable flag is set,
        /// CURRENTELEMENT and 17 ELEM[treeId].* keys follow; for a side whose TreeId is 0.1 the
        /// first key reads ELEM[0.1].BOTOFFFOR. With the flag set outside selection mode, the array
        /// holds only the main parameters, or nothing for other types.
        /// </summary>
        private InteractiveControlProperty[] CreateIntaractiveParams(IDRAnglelem side, bool selectionMode)
        {
            List<InteractiveControlProperty> paramsDrawer = new List<InteractiveControlProperty>();

            if (this._schubkasten != null && this._schubkasten.Type == 5)
                GetMainDrawerParams(paramsDrawer, side.Name);
            if (selectionMode)
            {
                // A selection only moves the current element in the painter and does not resend
                // any side values.
                paramsDrawer.Add(new InteractiveControlProperty() { Key = "CURRENTELEMENT", Value = side.TreeId });
            }
            else
            {
                if (!DisableRefreshDrawerInteractiveControl)
                {
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = "CURRENTELEMENT", Value = side.TreeId });
                    // Each key embeds the TreeId so the painter can address this one element among
                    // all sides.
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].BOTOFFFOR", side.TreeId), Value = side.Botofffor });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].BOTSHOFF", side.TreeId), Value = side.Botshoff });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].BOTTREAB", side.TreeId), Value = side.Bottreab });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].BOTTRIM", side.TreeId), Value = side.Bottrim });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].BOTTRVAR", side.TreeId), Value = side.Bottrvar });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].BSHOFFFOR", side.TreeId), Value = side.Bshofffor });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].CPNAME", side.TreeId), Value = side.CPName });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].ENDOFFFOR", side.TreeId), Value = side.Endofffor });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].ENDTREAB", side.TreeId), Value = side.Endtreab });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].ENDTRIM", side.TreeId), Value = side.Endtrim });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].ENDTRVAR", side.TreeId), Value = side.Endtrvar });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].FUNCT", side.TreeId), Value = side.Funct });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].INSETFOR", side.TreeId), Value = side.Insetfor });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].STAOFFFOR", side.TreeId), Value = side.Staofffor });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].STARTTRIM", side.TreeId), Value = side.Starttrim });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].STATREAB", side.TreeId), Value = side.Statreab });
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = string.Format("ELEM[{0}].STATRVAR", side.TreeId), Value = side.Statrvar });
                }
            }
            return paramsDrawer.ToArray();
        }

        /// <summary>
        /// Handler for IRefreshDrawerInteractiveControlMessage. It does nothing while no bottom
        /// painter is shown, which is the case for every type other than 5.
        /// </summary>
        private void RefreshDrawerInteractiveControlMessage(IRefreshDrawerInteractiveControlMessage message)
        {
            if (message != null && InteractiveControlBottom != null)
            {
                InteractiveControlProperty[] paramsDrawer = CreateIntaractiveParams(message.DrawerSide, message.SelectionMode);

                // Drawer interactive control
                InteractiveControlBottom.Refresh(paramsDrawer);
            }
        }

        /// <summary>
        /// Unsubscribes with a new delegate instance. Delegate equality compares target and method,
        /// so this removes the handler added in Initialize.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_imosGenPainterControl != null)
            {
                _imosGenPainterControl.OnControlPropertyChanged -= new InteractiveControlPropertyChangedEvent(_imosGenPainterControl_OnControlPropertyChanged);
                // The painter is disposed and the field cleared before the base deinit; Initialize
                // must run again before a painter is available.
                _imosGenPainterControl.Dispose();
                _imosGenPainterControl = null;
            }
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IRibbonBarCommandMessage>(OnRibbonBarCommand);
                _messageBroker.RemoveReceiver<IRefreshDrawerInteractiveControlMessage>(this.RefreshDrawerInteractiveControlMessage);
            }

            base.Deinitialize();
        }

        /// <summary>
        /// Only the preview command is handled; other ribbon commands fall through the switch.
        /// </summary>
        private void OnRibbonBarCommand(IRibbonBarCommandMessage command)
        {
            RIBBON_BAR_COMMAND cmd = command.Command;
            switch (cmd)
            {
                case RIBBON_BAR_COMMAND.SHOW_FILTER_ON_ARTIKELWERT_PREVIEW:
                    ShowJsonPreviewDlg();
                    break;
            }
        }

        /// <summary>
        /// Renders the DRAWERPREVIEWJSON drawing for the current drawer and shows its output path
        /// in a modal preview dialog. The drawing model gets NAME, loads the stored parameters and
        /// can request more through GenerateParameter. After DrawPicture the parameter dictionary
        /// may hold a filePath entry; when it has none, the dialog gets an empty string.
        /// </summary>
        private void ShowJsonPreviewDlg()
        {
            PreviewDlgView view = new PreviewDlgView();
            PreviewDlgViewModel dlgVm = new PreviewDlgViewModel(view);

            if (dlgVm != null)
            {
                string jsonFilePath = "";
                DrawingViewModel dlgDrawerPrevMod = new DrawingViewModel("DRAWERPREVIEWJSON", imosGen);
                // The handler is attached before any drawing call, so GenerateParameter is in
                // place when DrawPicture runs.
                dlgDrawerPrevMod.GenerateParameter += GenerateParameter;
                dlgDrawerPrevMod.DrawingModel.SetParameter("NAME", this.Name);
                dlgDrawerPrevMod.DrawingModel.LoadParameterFromDb();
                dlgDrawerPrevMod.DrawPicture();
                IDictionary<string, string> dlgDrawerPrevModDct = dlgDrawerPrevMod.DrawingModel.GetParameter();
                if (dlgDrawerPrevModDct.ContainsKey("filePath"))
                    jsonFilePath = dlgDrawerPrevModDct["filePath"];
                dlgVm.PreviewJson = jsonFilePath;
                view.DataContext = dlgVm;
                // ShowDialog blocks until the preview is closed.
                view.ShowDialog();
            }
        }
        /// <summary>
        /// Supplies the preview parameters in this order: the drawer NAME, CURRENTELEMENT at 0.0,
        /// the zone's bottom shelf under ZONE[0].BOTSHELF, then every element key from the side
        /// group. Dictionary.Add throws on a repeated key, so the side group's keys must differ
        /// from these three. _drzone is read without a check, so LoadData must have run first.
        /// </summary>
        private Dictionary<string, string> GenerateParameter()
        {
            Dictionary<string, string> paramsArtikelwertPreview = new Dictionary<string, string>();
            paramsArtikelwertPreview.Add("NAME", this.Name);
            paramsArtikelwertPreview.Add("CURRENTELEMENT", "0.0");  // top
            paramsArtikelwertPreview.Add("ZONE[0].BOTSHELF", this._drzone.Botshelf);
            
            if (_groupSeiten != null)
            {
                // ELEMENT[n].xxx
                Dictionary<string, string> dict = _groupSeiten.GetElemDict();
                foreach (var item in dict)
                {
                    paramsArtikelwertPreview.Add(item.Key, item.Value);
                }
            }

            return paramsArtikelwertPreview;
        }

        /// <summary>
        /// Reads each record for Name into the existing object, or creates it on first use, then
        /// rebuilds both size lists. Read is called on every record whatever the drawer type, so
        /// zone, prim and inhouse objects exist after any load.
        /// </summary>
        public virtual void LoadData(string Name)
        {
            if (this._schubkasten == null)
                _schubkasten = new DR_Main(this._sqlConnect);
            this._schubkasten.Read(Name);
            if (this._front == null)
                _front = new DR_Front(this._sqlConnect);
            this._front.Read(Name);
            if (this._part == null)
                _part = new DR_Part(this._sqlConnect);
            this._part.Read(Name);
            if (this._drzone == null)
                _drzone = new DRAnglzone(this._sqlConnect);
            this._drzone.Read(Name);
            if (this._drprim == null)
                _drprim = new DRAnglprim(this._sqlConnect);
            this._drprim.Read(Name);
            if (this._drinhause == null)
                _drinhause = new DR_Inhause(this._sqlConnect);
            this._drinhause.Read(Name);
            FillDrawersizeCollections(Name);
        }

        /// <summary>
        /// Queries every size row whose NAME equals the drawer name and splits the rows by Dim: 1
        /// goes to the depth list, 2 to the height list, and other Dim values are dropped. Both
        /// lists are new instances on each call, so unsaved list edits are discarded.
        /// </summary>
        private void FillDrawersizeCollections(string drawername)
        {
            var dc = new DrawersizeCollection(_sqlConnect);
            WhereTemplate whd = new WhereTemplate() { ID = "NAME", Value = drawername, condition = WhereCondition.AND };
            var des = dc.GetimosDataCollection(new WhereTemplate[] { whd });

            sizedepthcollection = new List<IDrawersize>(des.Where(item => item.Dim == 1));
            sizeheightcollection = new List<IDrawersize>(des.Where(item => item.Dim == 2));
        }

        /// <summary>
        /// Returns the main record. When nothing was loaded, it creates an empty one, so callers
        /// always get a record.
        /// </summary>
        public override ImosDataBase GetMainDataBaseItem()
        {
            if (this._schubkasten == null)
            {
                _schubkasten = new DR_Main(this._sqlConnect);
                _schubkasten.ReadEmptyFields();
            }

            return _schubkasten;
        }

        /// <summary>
        /// Rebuilds the whole grid for one drawer. It clears the painter and both images, loads the
        /// records, toggles the ribbon preview button, builds the property groups and then attaches
        /// the painter for type 5. The order matters: CreateProperies reads the loaded records, and
        /// the painter defaults come from the prim record that LoadData reads.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            if (_imosGenPainterControl != null)
                _imosGenPainterControl.ResetProperties();
            this.Image1 = null;
            this.Image2 = null;
            this.LoadData(name);

            // The JSON preview button appears only for type 5, the only type that has side data to
            // preview.
            if (_schubkasten.Type == 5)
            {
                RibbonShowPreviewButton ribbonJsonPreviewVisibility = new RibbonShowPreviewButton() { ShowItem = System.Windows.Visibility.Visible };
                _messageBroker.TryReceive<IRibbonShowPreviewButton>(ribbonJsonPreviewVisibility);
            }
            else
            {
                RibbonShowPreviewButton ribbonJsonPreviewVisibility = new RibbonShowPreviewButton() { ShowItem = System.Windows.Visibility.Collapsed };
                _messageBroker.TryReceive<IRibbonShowPreviewButton>(ribbonJsonPreviewVisibility);
            }
            // The grid's Name follows the loaded record. GenerateParameter, SwitchVisibility and
            // new size rows all use this Name.
            if (this._schubkasten != null)
            {
                this.Name = this._schubkasten.Name;
            }

            // Properties held outside the rebuilt set are torn down before the new groups are
            // built.
            DestroyIgnoreProperties();
            CreateProperies();

            // The painter is refreshed with the main parameters only; side details arrive later
            // through refresh messages.
            if (this._schubkasten != null && this._schubkasten.Type == 5)
            {
                this.InteractiveControlBottom = _imosGenPainterControl;
                List<InteractiveControlProperty> paramsDrawer = new List<InteractiveControlProperty>();
                GetMainDrawerParams(paramsDrawer, name);
                // Drawer interactive control
                InteractiveControlBottom.Refresh(paramsDrawer.ToArray());
            }
            else
                this.InteractiveControlBottom = null;
        }

        /// <summary>
        /// Appends NAME and the SIZEX, SIZEY and SIZEZ sizes, each from a stored app setting or,
        /// when that is unset, from the prim defaults. With no width setting and no prim record,
        /// SIZEX becomes 500. LELEM and RELEM are added only when their settings exist, and LZUG is
        /// passed as the raw setting object rather than as a string. Without app settings only NAME
        /// is added.
        /// </summary>
        private void GetMainDrawerParams(List<InteractiveControlProperty> paramsDrawer, string name)
        {
            paramsDrawer.Add(new InteractiveControlProperty() { Key = "NAME", Value = name });
            if (this._appSettings != null)
            {
                object oldSetting = this._appSettings.GetSetting("EMPARAM_DRAWER_WIDTH");
                // The conditional's type is object, so ToString formats either the float default
                // or the stored setting.
                paramsDrawer.Add(new InteractiveControlProperty() { Key = "SIZEX", Value = (oldSetting == null ? DefaultSizeX : oldSetting).ToString() });
                oldSetting = this._appSettings.GetSetting("EMPARAM_DRAWER_DEPTH");
                paramsDrawer.Add(new InteractiveControlProperty() { Key = "SIZEY", Value = (oldSetting == null ? DefaultSizeY : oldSetting).ToString() });
                oldSetting = this._appSettings.GetSetting("EMPARAM_DRAWER_HEIGHT");
                paramsDrawer.Add(new InteractiveControlProperty() { Key = "SIZEZ", Value = (oldSetting == null ? DefaultSizeZ : oldSetting).ToString() });
                oldSetting = this._appSettings.GetSetting("EMPARAM_DRAWER_LELEM");
                if (oldSetting != null)
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = "LELEM", Value = oldSetting.ToString() });
                oldSetting = this._appSettings.GetSetting("EMPARAM_DRAWER_RELEM");
                if (oldSetting != null)
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = "RELEM", Value = oldSetting.ToString() });
                oldSetting = this._appSettings.GetSetting("EMPARAM_DRAWER_LZUG");
                if (oldSetting != null)
                    paramsDrawer.Add(new InteractiveControlProperty() { Key = "LZUG", Value = oldSetting });
            }
        }

        /// <summary>
        /// Builds all groups into a new collection and swaps it in at once, then raises change
        /// notifications for Properties and PropertyGridVisible. Nothing changes when no main
        /// record is loaded. The group and field members assigned here are the ones
        /// SwitchVisibility later toggles, so a type switch must not happen before this has run.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> newProperties = new ObservableCollection<BasePropertyViewModel>();
            if (_schubkasten != null)
            {
                // Gruppe Grundeinstellungen
                GroupPropertyViewModel groupGrundeinstellungen = this.FillGroupGrundeinstellungen();
                newProperties.Add(groupGrundeinstellungen);
                // Gruppe Konstruktion
                GroupPropertyViewModel groupKonstruktion = this.FillKonstruktion();
                newProperties.Add(groupKonstruktion);
                // Gruppe Front
                groupBauteileFront = this.FillFront();
                newProperties.Add(groupBauteileFront);
                // Gruppe Vorderstueck
                groupBauteileVorderstueck = this.FillVorderstueck();
                newProperties.Add(groupBauteileVorderstueck);
                // Gruppe Hinterstueck
                groupBauteileHinterstueck = this.FillHinterstueck();
                newProperties.Add(groupBauteileHinterstueck);
                // Gruppe Boden
                groupBauteileBoden = this.FillBoden();
                // Called right after FillBoden, so the group hides when none of its fields is
                // visible for the current type.
                UpdateVisibility_GroupBoden();
                newProperties.Add(groupBauteileBoden);
                // Gruppe Seiten
                groupEigenfertigungSeiten = this.FillSeiten();
                newProperties.Add(groupEigenfertigungSeiten);
                // Gruppe Verbindung
                GroupPropertyViewModel groupVerbindung = this.FillVerbindung();
                newProperties.Add(groupVerbindung);
                // The article XML group is added only when the hardlock feature is present.
                if (DongleHelperClass.FeatureIdExistsEx(HardlockFeatureId.ARTIKELXML_TAB))
                {
                    // Gruppe ArticleXml
                    _articleXmlGroup = FillGroupProperty_ArticleXml();
                    newProperties.Add(_articleXmlGroup);
                }

                // Adds the used-by group for the main record. The old properties are destroyed
                // only after the whole new set is ready.
                AddDbUsedByGroup(newProperties, _schubkasten);
                base.DestroyProperties();
                this.Properties = newProperties;
                this.OnPropertyChanged(() => this.Properties);
                this.OnPropertyChanged(() => this.PropertyGridVisible);
            }
        }


        /// <summary>
        /// Methode um die Gruppe 'Grundeinstellungen' des PropertyGrids mit den Werten von _schubkasten zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillGroupGrundeinstellungen()
        {
            GroupPropertyViewModel groupGrundeinstellungen = new GroupPropertyViewModel();
            groupGrundeinstellungen.Label = this.Translate(19713, "Grundeinstellungen");
            groupGrundeinstellungen.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);
            if (_schubkasten != null)
            {
                // The type combo lists the DRAWER_TYPE entries. Its selection is written back by
                // SetComboBoxValue, which in turn calls SwitchVisibility.
                ObservableCollection<DataListElement> asdf = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_TYPE);
                _typecombo = this.CreateComboBox<FIELD_ID>(1353, "Konstruktion", FIELD_ID.TYPE, this._schubkasten, asdf);
                groupGrundeinstellungen.Properties.Add(_typecombo);                
                // Production info for the drawer goes to DrmainInfo through the DRMANINFO key.
                groupGrundeinstellungen.Properties.Add(CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.DRMANINFO, this._schubkasten, FavoriteListType.PART_PRODUCT_INFO));
                // EmptyPropertyViewModel rows pad the end of each group;
                // UpdateVisibility_GroupBoden ignores them.
                groupGrundeinstellungen.Properties.Add(new EmptyPropertyViewModel());
            }

            return groupGrundeinstellungen;
        }

        /// <summary>
        /// Methode um die Gruppe 'Konstruktion' des PropertyGrids mit den Werten von _schubkasten zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillKonstruktion()
        {
            GroupPropertyViewModel groupKonstruktion = new GroupPropertyViewModel();
            groupKonstruktion.Label = this.Translate(1353, "Konstruktion");
            groupKonstruktion.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);
            if (_schubkasten != null)
            {
                // Abstand zur Blende Unten
                groupKonstruktion.Properties.Add(CreateNumVarTextBox(12024, "Abstand zur Blende Unten", FIELD_ID.DRDS_BEFR, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV));
                // Abstand zur Blende Oben
                groupKonstruktion.Properties.Add(CreateNumVarTextBox(12025, "Abstand zur Blende Oben", FIELD_ID.DRDS_TEFR, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV));
                
                // Berücksichtigung Oberboden
                groupKonstruktion.Properties.Add(CreateCheckBox(19953, "Berücksichtigung Oberboden", FIELD_ID.IGNORE_DRDSTOSH, this._schubkasten));
                // Abstand zum Oberboden
                _Abstand_Oberboden =  CreateNumVarTextBox(12026, "Abstand zum Oberboden", FIELD_ID.DRDS_TOSH, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                // Abgängigkeit  Oberboden / Abstand zum Oberboden
                if( this._schubkasten.Ignore_Drdstosh)
                    _Abstand_Oberboden.Enabled = false;
                else
                    _Abstand_Oberboden.Enabled = true;
                // The distance box is disabled while Ignore_Drdstosh is set. The check box above
                // shows the inverse of that flag (see GetCheckBoxValue), so a ticked box means the
                // distance can be edited.
                groupKonstruktion.Properties.Add(_Abstand_Oberboden);
                // Berücksichtigung Unterboden
                groupKonstruktion.Properties.Add(CreateCheckBox(19954, "Berücksichtigung Unterboden", FIELD_ID.IGNORE_DRDSBOSH, this._schubkasten));
                // Abstand zum Unterboden
                _Abstand_Unterboden = CreateNumVarTextBox(12027, "Abstand zum Unterboden", FIELD_ID.DRDS_BOSH, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                // The same pairing applies to the bottom shelf: while Ignore_Drdsbosh is set, the
                // distance box is disabled.
                if (this._schubkasten.Ignore_Drdsbosh)
                    _Abstand_Unterboden.Enabled = false;
                else
                    _Abstand_Unterboden.Enabled = true;
                groupKonstruktion.Properties.Add(_Abstand_Unterboden);
                // Innenkastenpositionierung
                ObservableCollection<DataListElement> asdf2 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_INNEN_POSITIONIERUNG);
                // These combos are filled from their own data lists. GetImage picks their picture
                // from the index stored on the record.
                _comboInnenkastenpositionierung = this.CreateComboBox<FIELD_ID>(13368, "Innenkastenpositionierung", FIELD_ID.INNERDRAWERPOS, this._schubkasten, asdf2);
                groupKonstruktion.Properties.Add(_comboInnenkastenpositionierung);                
                // Tiefenbezug
                ObservableCollection<DataListElement> asdf3 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_TIEFENBEZUG);
                _comboTiefenbezug = this.CreateComboBox<FIELD_ID>(5231, "Tiefenbezug", FIELD_ID.DEEPREFSIDE, this._schubkasten, asdf3);
                groupKonstruktion.Properties.Add(_comboTiefenbezug);
                // Schubkastenführung
                ObservableCollection<DataListElement> asdf8 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_FUEHRUNG);
                // From here on, fields are first created and given their visibility by type, then
                // added together in a fixed order at the end.
                _comboSchubkastenfuehrung = this.CreateComboBox<FIELD_ID>(6868, "Schubkastenführung", FIELD_ID.SL_PLACE, this._schubkasten, asdf8);
                // Bezug Schiene - Kasten
                ObservableCollection<DataListElement> asdf9 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_BEZUGSCHIENE);
                _comboBezugSchiene = this.CreateComboBox<FIELD_ID>(12083, "Bezug Schiene - Kasten", FIELD_ID.REF_BS, this._schubkasten, asdf9);
                // Schiene beweglich
                _checkSchieneBeweglich = this.CreateCheckBox(12082, "Schiene beweglich", FIELD_ID.SLIDEFLEX, this._schubkasten);
                // Verschiebung
                ObservableCollection<DataListElement> asdf10 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_KASTENVERSCHIEBUNG);
                _comboKastenVerschiebung = this.CreateComboBox<FIELD_ID>(5738, "Verschiebung", FIELD_ID.FIXBOX, this._schubkasten, asdf10);
                // Verschiebung in X
                _VerschiebungX = this.CreateNumVarTextBox(12050, "Verschiebung in X", FIELD_ID.DR_X, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                // Verschiebung in Z
                _VerschiebungY = this.CreateNumVarTextBox(12051, "Verschiebung in Z", FIELD_ID.DR_Z, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                // Kastenhöhe
                ObservableCollection<DataListElement> asdf11 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_KASTENHOEHE);
                // Height uses three controls. The combo (FIXHEIGHT) chooses fixed or varying, the
                // fixed-value box holds one value, and the comment box holds the size list.
                _comboKastenhoehe = this.CreateComboBox<FIELD_ID>(19949, "Kastenhöhe", FIELD_ID.FIXHEIGHT, this._schubkasten, asdf11);
                _KastenhoeheFix = CreateNumVarTextBox(12085, "Kastenhöhe fix", FIELD_ID.BOXHEIGHT, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                _kastenhoehe = this.CreateCommentNumVarTextBox(19951, "Kastenhöhe unterschiedlich", FIELD_ID.BOXHEIGHTVALUE, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                // A newline separates list entries, matching how GetStringValue joins the height
                // list and RefreshSizeCollection splits it.
                _kastenhoehe.SetSeparatorItems(new string[] { Environment.NewLine });
                _kastenhoehe.ImosVariablenVisibility = false;
                _kastenhoehe.Watermark = Translate(5718, "Maximum");
                // With a fixed height only the fixed-value box is shown; otherwise only the list
                // box. The type rules below can still hide both.
                if (this._schubkasten.Fixheight)
                {
                    _KastenhoeheFix.Enabled = true;
                    _kastenhoehe.IsVisible = false;
                }
                else
                {
                    _KastenhoeheFix.IsVisible = false;
                    _kastenhoehe.Enabled = true;
                }
                // Kastentiefe
                ObservableCollection<DataListElement> asdf12 = this._dataList.GetList(IMOSDATALIST_TYPE.DRAWER_KASTENTIEFE);
                // Depth mirrors the height controls and is backed by Fixdepth, Boxdepth and the
                // depth size list.
                _comboKastentiefe = this.CreateComboBox<FIELD_ID>(19950, "Kastentiefe", FIELD_ID.FIXDEPTH, this._schubkasten, asdf12);
                _KastentiefeFix = CreateNumVarTextBox(12086, "Kastentiefe fix", FIELD_ID.BOXDEPTH, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                _kastentiefe = this.CreateCommentNumVarTextBox(19952, "Kastentiefe unterschiedlich", FIELD_ID.BOXDEPTHVALUE, this._schubkasten, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                _kastentiefe.SetSeparatorItems(new string[] { Environment.NewLine });
                _kastentiefe.ImosVariablenVisibility = false;
                _kastentiefe.Watermark = Translate(5718, "Maximum");
                if (this._schubkasten.Fixdepth)
                {
                    _KastentiefeFix.Enabled = true;
                    _kastentiefe.IsVisible = false;
                }
                else
                {
                    _KastentiefeFix.IsVisible = false;
                    _kastentiefe.Enabled = true;
                }
                // Zukaufteil
                _checkKastenZukaufteil = this.CreateCheckBox(433, "Zukaufteil", FIELD_ID.PURCHBOX, this._schubkasten);
                _zukaufteilident = CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.PURCHBOXINFO, this._schubkasten, FavoriteListType.PART_PRODUCT_INFO);
                // The purchase info field can be edited only while Purchbox is set;
                // SetCheckBoxValue keeps this in line later.
                if (this._schubkasten.Purchbox)
                    _zukaufteilident.Enabled = true;
                else
                    _zukaufteilident.Enabled = false;

                // Rail placement shows only for type 4.
                if (this._schubkasten.Type == 4)
                    _comboSchubkastenfuehrung.IsVisible = true;
                else
                    _comboSchubkastenfuehrung.IsVisible = false;
                // Height, depth and purchase-part fields show only for type 5. Any other type
                // hides all of them, overriding the Fixheight and Fixdepth choice made above.
                if (this._schubkasten.Type == 5)
                {
                    _comboKastenhoehe.IsVisible = true;
                    _comboKastentiefe.IsVisible = true;
                    _checkKastenZukaufteil.IsVisible = true;
                    _zukaufteilident.IsVisible = true;
                }
                else
                {
                    _comboKastenhoehe.IsVisible = false;
                    _KastenhoeheFix.IsVisible = false;
                    _kastenhoehe.IsVisible = false;
                    _comboKastentiefe.IsVisible = false;
                    _KastentiefeFix.IsVisible = false;
                    _kastentiefe.IsVisible = false;
                    _checkKastenZukaufteil.IsVisible = false;
                    _zukaufteilident.IsVisible = false;
                }
                // Rail reference, movable rail and offset show for types 4 and 5.
                if ((this._schubkasten.Type == 4) ||
                    (this._schubkasten.Type == 5))
                {
                    _comboKastenVerschiebung.IsVisible = true;
                    _comboBezugSchiene.IsVisible = true;
                    _checkSchieneBeweglich.IsVisible = true;
                }
                else
                {
                    _comboKastenVerschiebung.IsVisible = false;
                    _comboBezugSchiene.IsVisible = false;
                    _checkSchieneBeweglich.IsVisible = false;
                }
                groupKonstruktion.Properties.Add(_comboSchubkastenfuehrung);
                groupKonstruktion.Properties.Add(_comboBezugSchiene);
                groupKonstruktion.Properties.Add(_checkSchieneBeweglich);
                groupKonstruktion.Properties.Add(_comboKastenVerschiebung);
                groupKonstruktion.Properties.Add(_VerschiebungX);
                groupKonstruktion.Properties.Add(_VerschiebungY);
                groupKonstruktion.Properties.Add(_comboKastenhoehe);
                groupKonstruktion.Properties.Add(_KastenhoeheFix);
                groupKonstruktion.Properties.Add(_kastenhoehe);
                groupKonstruktion.Properties.Add(_comboKastentiefe);
                groupKonstruktion.Properties.Add(_KastentiefeFix);
                groupKonstruktion.Properties.Add(_kastentiefe);
                groupKonstruktion.Properties.Add(_checkKastenZukaufteil);
                groupKonstruktion.Properties.Add(_zukaufteilident);
                groupKonstruktion.Properties.Add(new EmptyPropertyViewModel());
            }

            return groupKonstruktion;
        }

        /// <summary>
        /// Methode um die Gruppe 'Verbindung' des PropertyGrids mit den Werten von _schubkasten zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillVerbindung()
        {
            GroupPropertyViewModel groupVerbindung = new GroupPropertyViewModel();
            groupVerbindung.Label = this.Translate(12215, "Verbindung");
            groupVerbindung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_VERBINDER);
            if (_schubkasten != null)
            {
                // Verbindungssituation
                groupVerbindung.Properties.Add(CreateFavoriteEditableComboBox(5656, "Verbindungssituation", FIELD_ID.CONNSIT_SLIDE, this._schubkasten, FavoriteListType.DRAWER_BINDING_SITUATION));
                groupVerbindung.Properties.Add(new EmptyPropertyViewModel());
            }

            return groupVerbindung;
        }

        /// <summary>
        /// Methode um die Gruppe 'Front' des PropertyGrids mit den Werten von _front zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillFront()
        {
            GroupPropertyViewModel groupBauteileFront = new GroupPropertyViewModel();
            groupBauteileFront.Label = this.Translate(6890, "Front");
            groupBauteileFront.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_SCHUB_BLENDE);
            if (_schubkasten != null)
            {
                // All front fields bind to _front, while the guard above checks only the main
                // record.
                _checkBlendesetzen = this.CreateCheckBox(12040, "Blende setzen", FIELD_ID.DR_FRONT_SET_FRONT, this._front);
                groupBauteileFront.Properties.Add(_checkBlendesetzen);
                _bauteilekms = this.CreateFavoriteEditableComboBox(19782, "Bauteilausprägung Blende", FIELD_ID.DR_FRONT_PART_DEF, this._front, FavoriteListType.COMPONENT_DEFINITION);
                groupBauteileFront.Properties.Add(_bauteilekms);
                _BauteilDicke = this.CreateNumVarTextBox(1359, "Dicke", FIELD_ID.DR_FRONT_THKSTR, this._front, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                // An empty front thickness counts as a valid value.
                _BauteilDicke.IsEmptyValueValid = true;
                groupBauteileFront.Properties.Add(_BauteilDicke);
                _checkFremdfront = this.CreateCheckBox(6802, "Mit Fremdfront verbinden", FIELD_ID.DR_FRONT_FOREIGN_FRONT, this._front);
                groupBauteileFront.Properties.Add(_checkFremdfront);
                _checkKorpusabstand = this.CreateCheckBox(6986, "Korpusabstand anpassen", FIELD_ID.DR_FRONT_MOVE_FOREIGN_FRONT, this._front);
                groupBauteileFront.Properties.Add(_checkKorpusabstand);
                groupBauteileFront.Properties.Add(new EmptyPropertyViewModel());
                // There are three handle slots, each with its own CONNSIT_PULL key and column.
                _bauteilegriff1 = this.CreateFavoriteEditableComboBox(5238, "Griff", FIELD_ID.DR_FRONT_CONNSIT_PULL, this._front, FavoriteListType.DRAWER_HANDLE);
                groupBauteileFront.Properties.Add(_bauteilegriff1);
                _bauteilegriff2 = this.CreateFavoriteEditableComboBox(5238, "Griff", FIELD_ID.DR_FRONT_CONNSIT_PULL2, this._front, FavoriteListType.DRAWER_HANDLE);
                groupBauteileFront.Properties.Add(_bauteilegriff2);
                _bauteilegriff3 = this.CreateFavoriteEditableComboBox(5238, "Griff", FIELD_ID.DR_FRONT_CONNSIT_PULL3, this._front, FavoriteListType.DRAWER_HANDLE);
                groupBauteileFront.Properties.Add(_bauteilegriff3);
                _bauteileident = this.CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.DR_FRONT_PART_INFO, this._front, FavoriteListType.PART_PRODUCT_INFO);
                groupBauteileFront.Properties.Add(_bauteileident);
                groupBauteileFront.Properties.Add(new EmptyPropertyViewModel());

                // The initial Enabled state mirrors SetCheckBoxValue for DR_FRONT_SET_FRONT. With
                // the front set, the Korpusabstand box is locked; otherwise the front part,
                // thickness, handle and info fields are locked.
                if (this._front != null && this._front.Set_Front)
                {
                    _checkKorpusabstand.Enabled = false;
                }
                else
                {
                    _bauteilekms.Enabled = false;
                    _bauteileident.Enabled = false;
                    _BauteilDicke.Enabled = false;
                    _bauteilegriff1.Enabled = false;
                    _bauteilegriff2.Enabled = false;
                    _bauteilegriff3.Enabled = false;
                }
            }

            return groupBauteileFront;
        }

        /// <summary>
        /// Methode um die Gruppe 'Vorderstueck' des PropertyGrids mit den Werten von _part zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillVorderstueck()
        {
            GroupPropertyViewModel groupBauteileVorderstueck = new GroupPropertyViewModel();
            groupBauteileVorderstueck.Label = this.Translate(5233, "Vorderstück");
            groupBauteileVorderstueck.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_SCHUB_VORDERSTÜCK);
            if (_schubkasten != null)
            {
                _bauteilevorderstueckkms = this.CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.DR_PART_PART_FRONT, this._part, FavoriteListType.COMPONENT_DEFINITION);
                groupBauteileVorderstueck.Properties.Add(_bauteilevorderstueckkms);
                _BauteilVorderstueckDicke = this.CreateNumVarTextBox(1359, "Dicke", FIELD_ID.DR_PART_THK_FRONT, this._part, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                groupBauteileVorderstueck.Properties.Add(_BauteilVorderstueckDicke);
                _bauteilevorderstueckident = this.CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.DR_PART_INFO_FRONT, this._part, FavoriteListType.PART_PRODUCT_INFO);
                groupBauteileVorderstueck.Properties.Add(_bauteilevorderstueckident);
                groupBauteileVorderstueck.Properties.Add(new EmptyPropertyViewModel());

                // Thickness and info can be edited only once a part definition is chosen.
                // SetStringValue and GetComboBoxValue update this whenever the value changes or is
                // read.
                if (this._part != null && !string.IsNullOrEmpty(this._part.Part_Front))
                {
                    _BauteilVorderstueckDicke.Enabled = true;
                    _bauteilevorderstueckident.Enabled = true;
                }
                else
                {
                    _BauteilVorderstueckDicke.Enabled = false;
                    _bauteilevorderstueckident.Enabled = false;
                }

                // The whole group and its fields show only for type 3.
                if (_schubkasten.Type == 3)
                {
                    groupBauteileVorderstueck.IsVisible = true;
                    _bauteilevorderstueckkms.IsVisible = true;
                    _BauteilVorderstueckDicke.IsVisible = true;
                    _bauteilevorderstueckident.IsVisible = true;
                }
                else
                {
                    groupBauteileVorderstueck.IsVisible = false;
                    _bauteilevorderstueckkms.IsVisible = false;
                    _BauteilVorderstueckDicke.IsVisible = false;
                    _bauteilevorderstueckident.IsVisible = false;
                }
            }

            return groupBauteileVorderstueck;
        }

        /// <summary>
        /// Methode um die Gruppe 'Hinterstueck' des PropertyGrids mit den Werten von _part zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillHinterstueck()
        {
            GroupPropertyViewModel groupBauteileHinterstueck = new GroupPropertyViewModel();
            groupBauteileHinterstueck.Label = this.Translate(5234, "Hinterstück");
            groupBauteileHinterstueck.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_SCHUB_HINTERSTÜCK);
            if (_schubkasten != null)
            {
                _bauteilehinterstueckkms = this.CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.DR_PART_PART_BACK, this._part, FavoriteListType.COMPONENT_DEFINITION);
                groupBauteileHinterstueck.Properties.Add(_bauteilehinterstueckkms);
                _BauteilHinterstueckDicke = this.CreateNumVarTextBox(1359, "Dicke", FIELD_ID.DR_PART_THK_BACK, this._part, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                groupBauteileHinterstueck.Properties.Add(_BauteilHinterstueckDicke);
                _bauteilehinterstueckident = this.CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.DR_PART_INFO_BACK, this._part, FavoriteListType.PART_PRODUCT_INFO);
                groupBauteileHinterstueck.Properties.Add(_bauteilehinterstueckident);
                groupBauteileHinterstueck.Properties.Add(new EmptyPropertyViewModel());

                // The same type-3 rule as the front piece applies. No Enabled state is set here;
                // GetComboBoxValue sets it when the back part value is read.
                if (this._schubkasten.Type == 3)
                {
                    groupBauteileHinterstueck.IsVisible = true;
                    _bauteilehinterstueckkms.IsVisible = true;
                    _BauteilHinterstueckDicke.IsVisible = true;
                    _bauteilehinterstueckident.IsVisible = true;
                }
                else
                {
                    groupBauteileHinterstueck.IsVisible = false;
                    _bauteilehinterstueckkms.IsVisible = false;
                    _BauteilHinterstueckDicke.IsVisible = false;
                    _bauteilehinterstueckident.IsVisible = false;
                }
            }

            return groupBauteileHinterstueck;
        }

        /// <summary>
        /// Methode um die Gruppe 'Boden' des PropertyGrids mit den Werten von _part und _drzone zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillBoden()
        {
            GroupPropertyViewModel groupBauteileBoden = new GroupPropertyViewModel();
            groupBauteileBoden.Label = this.Translate(5370, "Boden");
            groupBauteileBoden.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_SCHUB_BODEN);
            if (_schubkasten != null)
            {
                _bauteilebodenkms = this.CreateFavoriteEditableComboBox(791, "Bauteilausprägung", FIELD_ID.DR_PART_PART_BOT, this._part, FavoriteListType.COMPONENT_DEFINITION);
                groupBauteileBoden.Properties.Add(_bauteilebodenkms);
                _BauteilBodenDicke = this.CreateNumVarTextBox(1359, "Dicke", FIELD_ID.DR_PART_THK_BOT, this._part, NumBasePropertyViewModel.CONV_TYPE.POSITIV);
                groupBauteileBoden.Properties.Add(_BauteilBodenDicke);
                _bauteilebodenident = this.CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.DR_PART_INFO_BOT, this._part, FavoriteListType.PART_PRODUCT_INFO);
                groupBauteileBoden.Properties.Add(_bauteilebodenident);

                // Bottom thickness and info follow the same rule as the front piece: they can be
                // edited only when a part is chosen.
                if (this._part != null && !string.IsNullOrEmpty(this._part.Part_Bot))
                {
                    _BauteilBodenDicke.Enabled = true;
                    _bauteilebodenident.Enabled = true;
                }
                else
                {
                    _BauteilBodenDicke.Enabled = false;
                    _bauteilebodenident.Enabled = false;
                }
                // These two fields write to the zone record rather than to the part record.
                _bauteilekmsboden = CreateFavoriteEditableComboBox(19956, "Bauteilausprägung Boden", FIELD_ID.DRANGLZONE_BOTSHELF, this._drzone, FavoriteListType.COMPONENT_DEFINITION);
                groupBauteileBoden.Properties.Add(_bauteilekmsboden);
                _bauteileidentboden = this.CreateFavoriteEditableComboBox(7190, "Fertigungsinformation", FIELD_ID.DRANGLZONE_MANINFOBS, this._drzone, FavoriteListType.PART_PRODUCT_INFO);
                groupBauteileBoden.Properties.Add(_bauteileidentboden);

                // Part-based bottom fields show for type 3 and zone-based ones for type 5. For
                // type 4 all are hidden, and UpdateVisibility_GroupBoden then hides the group.
                if (this._schubkasten.Type == 3)
                {
                    _bauteilebodenkms.IsVisible = true;
                    _BauteilBodenDicke.IsVisible = true;
                    _bauteilebodenident.IsVisible = true;
                }
                else
                {
                    _bauteilebodenkms.IsVisible = false;
                    _BauteilBodenDicke.IsVisible = false;
                    _bauteilebodenident.IsVisible = false;
                }

                if (this._schubkasten.Type == 5)
                {
                    _bauteilekmsboden.IsVisible = true;
                    _bauteileidentboden.IsVisible = true;
                }
                else
                {
                    _bauteilekmsboden.IsVisible = false;
                    _bauteileidentboden.IsVisible = false;
                }

                groupBauteileBoden.Properties.Add(new EmptyPropertyViewModel());
            }

            return groupBauteileBoden;
        }

        /// <summary>
        /// Shows the bottom group when at least one non-filler property in it is visible. For type
        /// 4 every field is hidden, so the group is hidden; for type 5 the two zone fields keep it
        /// shown.
        /// </summary>
        private void UpdateVisibility_GroupBoden()
        {
            if (groupBauteileBoden != null)
            {
                groupBauteileBoden.IsVisible = groupBauteileBoden.Properties.Any(item => !(item is EmptyPropertyViewModel) && item.IsVisible);
            }
        }

        /// <summary>
        /// Methode um die Gruppe 'Seiten' des PropertyGrids mit den Werten von _schubkasten und _drzone zu belegen
        /// </summary>
        public virtual GroupPropertyViewModel FillSeiten()
        {
            // Needs both records. With either one missing, the method returns whatever
            // _groupSeiten already holds, which may be null.
            if (this._schubkasten != null && this._drzone != null)
            {
                // The zone's shelf edge and orientation seed the side list, and the two events
                // write the user's picks back into the zone.
                this._groupSeiten = new EinzelteileSchubkaestenListPropertyGridExpanderViewModel(this._sqlConnect, this._schubkasten, this._drzone.Shelfedge, this._drzone.Shelfori);
                _groupSeiten.selectbaseedge += _groupSeiten_selectbaseedge;
                _groupSeiten.selectfirstEdge += _groupSeiten_selectfirstEdge;
                _groupSeiten.Label = this.Translate(1084, "Seiten");
                _groupSeiten.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_SCHUB_SEITEN);
                // Sides show only for type 5.
                if (_schubkasten.Type == 5)
                    this._groupSeiten.IsVisible = true;
                else
                    this._groupSeiten.IsVisible = false;
            }

            return this._groupSeiten;
        }

        /// <summary>
        /// Stores the chosen first edge in the zone's Shelfedge. Ignored when no zone is loaded.
        /// </summary>
        void _groupSeiten_selectfirstEdge(int iElement)
        {
            if (this._drzone != null)
                this._drzone.Shelfedge = iElement;
        }

        /// <summary>
        /// Stores the chosen base edge in the zone's Shelfori. Ignored when no zone is loaded.
        /// </summary>
        void _groupSeiten_selectbaseedge(int iElement)
        {
            if (this._drzone != null)
                this._drzone.Shelfori = iElement;
        }

        /// <summary>
        /// Article XML attributes are keyed by DRAWER_INFOS and the drawer name, so _schubkasten
        /// must already be loaded.
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            return new ArticleXmlItemGroupPropertyViewModel(IMOSVARIABLELIST_TYPE.DRAWER_INFOS, _schubkasten.Name);
        }

        /// <summary>
        /// System drawers (Sys set) are reported as write protected; all others as NONE.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags ret = ContentBaseItemViewModel.StatusFlags.NONE;
            if (this._schubkasten != null && this._schubkasten.Sys)
            {
                ret |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return ret;
        }

        /// <summary>
        /// Writes the loaded drawer back under its name. For an inhouse drawer with sides the zone,
        /// prim and inhouse records are written too, the size lists replace the stored sizes and
        /// the sides are saved.
        /// </summary>
        public void SaveData()
        {
            if (_schubkasten == null)
                return;
            // Main, front and part records are written for every type. Zone, prim, inhouse, size
            // and side data are written only for type 5 with a side group.
            _schubkasten.Update();
            _front?.Update();
            _part?.Update();
            if (_schubkasten.Type == 5 && _groupSeiten != null)
            {
                _drzone?.Update();
                _drprim?.Update();
                _drinhause?.Update();
                // Size rows are replaced as a whole: every stored row for the name is deleted,
                // then the current depth and height lists are inserted.
                Drawersize.Delete(_sqlConnect, _schubkasten.Name);
                sizedepthcollection.ForEach(InsertDrawersize);
                sizeheightcollection.ForEach(InsertDrawersize);
                _groupSeiten.Save();
            }
            _articleXmlGroup?.SaveData();
            // Clears the changed flag on the grid and, through the override, on the side group.
            SetChange(false);
        }

        /// <summary>
        /// Copies the drawer under newname by renaming each loaded record and inserting it. The
        /// records in memory keep newname afterwards, so a later SaveData updates the copy, not the
        /// source. Type 5 extras, sizes and sides follow only when the side group exists.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (this._schubkasten != null)
            {
                this._schubkasten.Name = newname;
                _schubkasten.Insert();
            }
            if (this._front != null)
            {
                this._front.Name = newname;
                _front.Insert();
            }
            if (this._part != null)
            {
                this._part.Name = newname;
                _part.Insert();
            }
            if (_schubkasten.Type == 5 && this._groupSeiten != null)
            {
                if (this._drzone != null)
                {
                    _drzone.Name = newname;
                    _drzone.Insert();
                }
                if (this._drprim != null)
                {
                    _drprim.Name = newname;
                    _drprim.Insert();
                }
                if (this._drinhause != null)
                {
                    _drinhause.Name = newname;
                    _drinhause.Insert();
                }
                // The overload that takes a name sets it on each size row before Insert, so the
                // rows belong to newname.
                this.sizedepthcollection.ForEach(InsertDrawersize, newname);
                this.sizeheightcollection.ForEach(InsertDrawersize, newname);
                this._groupSeiten.SaveAs(newname);
            }

            if (this._articleXmlGroup != null)
            {
                this._articleXmlGroup.SaveAs(newname);
            }
            this.SetChange(false);
        }

        /// <summary>
        /// Keeps the side group's IsChanged in step with the grid's own change flag.
        /// </summary>
        public override void SetChange(bool changed)
        {
            base.SetChange(changed);
            if (this._groupSeiten != null)
                this._groupSeiten.IsChanged = changed;
        }

        /// <summary>
        /// Deletes every record stored under Name, the favourite entry and the article XML
        /// attributes. The drawer-angle tables and size rows are deleted only when the loaded main
        /// record is INHAUSE, so the type comes from what was loaded, not from Name. A null or
        /// empty Name deletes nothing. The result is always true.
        /// </summary>
        public bool DeleteData(string Name)
        {
            bool ret = true;
            if (!string.IsNullOrEmpty(Name))
            {
                DR_Main.Delete(this._sqlConnect, Name, false);
                DR_Front.Delete(this._sqlConnect, Name, false);
                DR_Part.Delete(this._sqlConnect, Name, false);
                DR_Inhause.Delete(this._sqlConnect, Name, false);
                if ( _schubkasten.Type == (int) DrawerTypeE.INHAUSE ) 
                {
                    Drawersize.Delete(this._sqlConnect, Name);
                    DRAnglclie.Delete(this._sqlConnect, Name, false);
                    DRAnglconi.Delete(this._sqlConnect, Name, false);
                    DRAnglelem.Delete(this._sqlConnect, Name, false);
                    DRAnglgrtx.Delete(this._sqlConnect, Name, false);
                    DRAnglprim.Delete(this._sqlConnect, Name, false);
                    DRAnglzone.Delete(this._sqlConnect, Name, false);
                }
                // A local service reference, resolved anew; it hides the field of the same name.
                IimosFavoriteList _favouriteList;
                if (ServiceLocator.TryResolve(out _favouriteList))
                {
                    _favouriteList.RemoveFavourite(FavoriteListType.DRAWER, Name);
                }
                ArticleXmlItemAttrData artXmlAttr = new ArticleXmlItemAttrData();
                artXmlAttr.Delete((int)WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE.DRAWER_INFOS, Name);
            }
            return ret;
        }

        /// <summary>
        /// Applies the visibility rules for a newly chosen drawer type, matching what the Fill
        /// methods set at build time, and ends by rechecking the bottom group. Every field it
        /// touches is created in CreateProperies, so it may only run after the grid was built. A
        /// type other than the three handled here gets only the bottom group recheck.
        /// </summary>
        protected void SwitchVisibility(int newType)
        {
            if (newType == (int)DrawerTypeE.REMOUNT)   // 3
            {
                this._comboSchubkastenfuehrung.IsVisible = false;
                this._comboBezugSchiene.IsVisible = false;
                this._checkSchieneBeweglich.IsVisible = false;
                this._comboKastenVerschiebung.IsVisible = false;
                this._comboKastenhoehe.IsVisible = false;
                this._KastenhoeheFix.IsVisible = false;
                this._kastenhoehe.IsVisible = false;
                this._comboKastentiefe.IsVisible = false;
                this._KastentiefeFix.IsVisible = false;
                this._kastentiefe.IsVisible = false;
                this._checkKastenZukaufteil.IsVisible = false;
                this._zukaufteilident.IsVisible = false;
                this._bauteilevorderstueckkms.IsVisible = true;
                this._BauteilVorderstueckDicke.IsVisible = true;
                this._bauteilevorderstueckident.IsVisible = true;
                this._bauteilebodenkms.IsVisible = true;
                this._BauteilBodenDicke.IsVisible = true;
                this._bauteilebodenident.IsVisible = true;
                this._bauteilehinterstueckkms.IsVisible = true;
                this._BauteilHinterstueckDicke.IsVisible = true;
                this._bauteilehinterstueckident.IsVisible = true;
                this.groupBauteileVorderstueck.IsVisible = true;
                this.groupBauteileHinterstueck.IsVisible = true;
                this.groupBauteileBoden.IsVisible = true;
                this.groupEigenfertigungSeiten.IsVisible = false;
                this._bauteilekmsboden.IsVisible = false;
                this._bauteileidentboden.IsVisible = false;
                // Types 3 and 4 have no painter.
                this.InteractiveControlBottom = null;

            }
            if (newType == (int)DrawerTypeE.BUY)   // 4
            {
                this._comboSchubkastenfuehrung.IsVisible = true;
                this._comboBezugSchiene.IsVisible = true;
                this._checkSchieneBeweglich.IsVisible = true;
                this._comboKastenVerschiebung.IsVisible = true;
                this._comboKastenhoehe.IsVisible = false;
                this._KastenhoeheFix.IsVisible = false;
                this._kastenhoehe.IsVisible = false;
                this._comboKastentiefe.IsVisible = false;
                this._KastentiefeFix.IsVisible = false;
                this._kastentiefe.IsVisible = false;
                this._checkKastenZukaufteil.IsVisible = false;
                this._zukaufteilident.IsVisible = false;
                this._bauteilevorderstueckkms.IsVisible = false;
                this._BauteilVorderstueckDicke.IsVisible = false;
                this._bauteilevorderstueckident.IsVisible = false;
                this._bauteilebodenkms.IsVisible = false;
                this._BauteilBodenDicke.IsVisible = false;
                this._bauteilebodenident.IsVisible = false;
                this._bauteilehinterstueckkms.IsVisible = false;
                this._BauteilHinterstueckDicke.IsVisible = false;
                this._bauteilehinterstueckident.IsVisible = false;
                this.groupBauteileVorderstueck.IsVisible = false;
                this.groupBauteileHinterstueck.IsVisible = false;
                this.groupBauteileBoden.IsVisible = false;
                this.groupEigenfertigungSeiten.IsVisible = false;
                this._bauteilekmsboden.IsVisible = false;
                this._bauteileidentboden.IsVisible = false;
                this.InteractiveControlBottom = null;
            }
            // Switching to type 5 with a side group starts fresh inhouse and zone records under
            // the current name. It fills the zone with fixed defaults, creates a new side set and
            // shows the painter with NAME only. Zone values entered before the switch are lost at
            // this point.
            if (newType == (int)DrawerTypeE.INHAUSE)   // 5
            {
                if (this._groupSeiten != null)
                {
                    if ((_drinhause == null))
                    {
                        _drinhause = new imos.Data.Model.Schubkasten.DR_Inhause(this._sqlConnect);
                    }
                    // ReadEmptyFields resets the record even if it was loaded before.
                    _drinhause.ReadEmptyFields();
                    this._drinhause.Name = this.Name;
                    if ( _drzone == null ) {
                        _drzone = new imos.Data.Model.Schubkasten.DRAnglzone(this._sqlConnect);
                    }
                    _drzone.ReadEmptyFields();
                    this._drzone.Name = this.Name;
                    // The zone defaults are literal codes set together here; SaveData writes them
                    // back for type 5.
                    this._drzone.TreeId = "0";
                    this._drzone.DivDir = "V";
                    this._drzone.Topshelf = string.Empty;
                    this._drzone.Botshelf = string.Empty;
                    this._drzone.Divtype = "S";
                    this._drzone.Grouptype = "A";
                    this._drzone.HordefType = "P";
                    this._drzone.SizeRefout1 = "I";
                    this._drzone.SizeRefedg1 = "I";
                    this._drzone.SizeRefmid = "I";
                    this._drzone.SizeRefedg2 = "I";
                    this._drzone.SizeRefout2 = "I";
                    this._drzone.SizeReftype = "0";
                    this._drzone.Maninfots = string.Empty;
                    this._drzone.Maninfobs = string.Empty;
                    this._drzone.Maninfodi = string.Empty;
                    this._drzone.Enmaninfts = 0;
                    this._drzone.Enmaninfbs = 0;
                    this._drzone.Enmaninfdi = 0;
                    this._drzone.SDivAngle = "0";
                    // CreateNewSet builds the side set under the current drawer name before the
                    // painter is refreshed.
                    this._groupSeiten.CreateNewSet(Name);
                    this.InteractiveControlBottom = _imosGenPainterControl;
                    this.InteractiveControlBottom.Refresh(new InteractiveControlProperty[] { new InteractiveControlProperty() { Key = "NAME", Value = this.Name } });
                }
                // Type 5 shows both the fixed-value and list variants of height and depth,
                // whatever Fixheight and Fixdepth hold.
                this._comboSchubkastenfuehrung.IsVisible = false;
                this._comboBezugSchiene.IsVisible = true;
                this._checkSchieneBeweglich.IsVisible = true;
                this._comboKastenVerschiebung.IsVisible = true;
                this._comboKastentiefe.IsVisible = true;
                this._comboKastenhoehe.IsVisible = true;
                this._KastenhoeheFix.IsVisible = true;
                this._kastenhoehe.IsVisible = true;
                this._KastentiefeFix.IsVisible = true;
                this._kastentiefe.IsVisible = true;
                this._checkKastenZukaufteil.IsVisible = true;
                this._zukaufteilident.IsVisible = true;
                this._bauteilevorderstueckkms.IsVisible = false;
                this._BauteilVorderstueckDicke.IsVisible = false;
                this._bauteilevorderstueckident.IsVisible = false;
                this._bauteilebodenkms.IsVisible = false;
                this._BauteilBodenDicke.IsVisible = false;
                this._bauteilebodenident.IsVisible = false;
                this._bauteilehinterstueckkms.IsVisible = false;
                this._BauteilHinterstueckDicke.IsVisible = false;
                this._bauteilehinterstueckident.IsVisible = false;
                this.groupBauteileVorderstueck.IsVisible = false;
                this.groupBauteileHinterstueck.IsVisible = false;
                this.groupBauteileBoden.IsVisible = true;
                this.groupEigenfertigungSeiten.IsVisible = true;
                this._bauteilekmsboden.IsVisible = true;
                this._bauteileidentboden.IsVisible = true;
            }
            // Runs for every type, so the bottom group's visibility reflects the field states just
            // set.
            UpdateVisibility_GroupBoden();
        }

        #region getter and setter
        /// <summary>
        /// Entry point the base grid uses for text fields. The generic key must be a FIELD_ID and
        /// the record a main, front or part record; anything else throws NotSupportedException. The
        /// private overloads return an empty string for keys they do not handle.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // The as-cast yields null when T is any type other than FIELD_ID, which the check
            // below rejects.
            FIELD_ID? fieldType = type as FIELD_ID?;
            string value = string.Empty;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }

            if (fields is IDR_Main)
            {
                value = GetStringValue((IDR_Main)fields, fieldType.Value);
            }
            else if (fields is IDR_Front)
            {
                value = GetStringValue((IDR_Front)fields, fieldType.Value);
            }
            else if (fields is IDR_Part)
            {
                value = GetStringValue((IDR_Part)fields, fieldType.Value);
            }
            else
            {
                throw new NotSupportedException();
            }

            return value;
        }

        private string GetStringValue(IDR_Main drawer, FIELD_ID type)
        {
            string ret = string.Empty;
            switch (type)
            {
                case FIELD_ID.NAME:
                    {
                        ret = drawer.Name;
                        break;
                    }
                case FIELD_ID.DRDS_BEFR:
                    {
                        ret = drawer.Drds_Befr;
                        break;
                    }
                case FIELD_ID.DRDS_TEFR:
                    {
                        ret = drawer.Drds_Tefr;
                        break;
                    }
                case FIELD_ID.DRDS_TOSH:
                    {
                        ret = drawer.Drds_Tosh;
                        break;
                    }
                case FIELD_ID.DRDS_BOSH:
                    {
                        ret = drawer.Drds_Bosh;
                        break;
                    }
                case FIELD_ID.DR_X:
                    {
                        ret = drawer.Dr_X;
                        break;
                    }
                case FIELD_ID.DR_Z:
                    {
                        ret = drawer.Dr_Z;
                        break;
                    }
                case FIELD_ID.BOXHEIGHT:
                    {
                        ret = drawer.Boxheight;
                        break;
                    }
                case FIELD_ID.BOXDEPTH:
                    {
                        ret = drawer.Boxdepth;
                        break;
                    }
                case FIELD_ID.BOXHEIGHTVALUE:
                    {
                        // The list box shows the height sizes one per line, each formatted by the
                        // float's ToString; two sizes 200 and 350 appear as two lines.
                        // RefreshSizeCollection parses the edited text back.
                        IEnumerable<string> stringvals = this.sizeheightcollection.Select(item => item.Boxsize.ToString());
                        ret = string.Join(Environment.NewLine, stringvals);
                        break;
                    }
                case FIELD_ID.BOXDEPTHVALUE:
                    {
                        // The depth list is joined the same way from the Dim 1 rows.
                        IEnumerable<string> stringvals = this.sizedepthcollection.Select(item => item.Boxsize.ToString());
                        ret = string.Join(Environment.NewLine, stringvals);
                        break;
                    }
                case FIELD_ID.CONNSIT_SLIDE:
                    {
                        ret = drawer.Connsit_Slide;
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// On the front record only the thickness is a text field; the other front fields are read
        /// as combos or check boxes.
        /// </summary>
        private string GetStringValue(IDR_Front front, FIELD_ID type)
        {
            string ret = string.Empty;
            switch (type)
            {
                case FIELD_ID.DR_FRONT_THKSTR:
                    {
                        ret = front.Thkstr;
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// On the part record only the three thickness fields are text fields.
        /// </summary>
        private string GetStringValue(IDR_Part part, FIELD_ID type)
        {
            string ret = string.Empty;
            switch (type)
            {
                case FIELD_ID.DR_PART_THK_FRONT:
                    {
                        ret = part.Thk_Front;
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BOT:
                    {
                        ret = part.Thk_Bot;
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BACK:
                    {
                        ret = part.Thk_Back;
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// Check-box reads. Only main and front records are supported; others throw.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            bool value = false;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }

            if (fields is IDR_Main)
            {
                value = GetCheckBoxValue((IDR_Main)fields, fieldType.Value);
            }
            else if (fields is IDR_Front)
            {
                value = GetCheckBoxValue((IDR_Front)fields, fieldType.Value);
            }
            else
            {
                throw new NotSupportedException();
            }
            
            return value;
        }

        private bool GetCheckBoxValue(IDR_Main drawer, FIELD_ID type)
        {
            bool ret = false;
            switch (type)
            {
                // The check box shows consideration, the inverse of the stored ignore flag: an
                // Ignore_Drdstosh of false is shown as ticked.
                case FIELD_ID.IGNORE_DRDSTOSH:
                    {
                        ret = !(drawer.Ignore_Drdstosh);
                        break;
                    }
                case FIELD_ID.IGNORE_DRDSBOSH:
                    {
                        ret = !(drawer.Ignore_Drdsbosh);
                        break;
                    }
                case FIELD_ID.SLIDEFLEX:
                    {
                        ret = drawer.Slideflex;
                        break;
                    }
                // FIXHEIGHT and FIXDEPTH can also be read as check boxes, though FillKonstruktion
                // shows them through combos (see GetComboBoxValue).
                case FIELD_ID.FIXHEIGHT:
                    {
                        ret = drawer.Fixheight;
                        break;
                    }
                case FIELD_ID.FIXDEPTH:
                    {
                        ret = drawer.Fixdepth;
                        break;
                    }
                case FIELD_ID.PURCHBOX:
                    {
                        ret = drawer.Purchbox;
                        break;
                    }
            }
            return ret;
        }
        /// <summary>
        /// Front check boxes map directly to the three front flags.
        /// </summary>
        private bool GetCheckBoxValue(IDR_Front front, FIELD_ID type)
        {
            bool ret = false;
            switch (type)
            {
                case FIELD_ID.DR_FRONT_SET_FRONT:
                    {
                        ret = front.Set_Front; 
                        break;
                    }
                case FIELD_ID.DR_FRONT_FOREIGN_FRONT:
                    {
                        ret = front.Foreign_Front;
                        break;
                    }
                case FIELD_ID.DR_FRONT_MOVE_FOREIGN_FRONT:
                    {
                        ret = front.Move_Foreign_Front;
                        break;
                    }
            }
            return ret;
        }

        /// <summary>
        /// Returns the maximum text length for a field. The private overloads read the database
        /// column size by column name, give 5000 for the two size lists and -1 for keys they do not
        /// cover.
        /// </summary>
        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            int length = -1;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }

            if (fields is IDR_Main)
            {
                length = GetStringLength((IDR_Main)fields, fieldType.Value);
            }
            else if (fields is IDR_Front)
            {
                length = GetStringLength((IDR_Front)fields, fieldType.Value);
            }
            else if (fields is IDR_Part)
            {
                length = GetStringLength((IDR_Part)fields, fieldType.Value);
            }
            else if (fields is IDRAnglzone)
            {
                length = GetStringLength((IDRAnglzone)fields, fieldType.Value);
            }
            else
            {
                throw new NotSupportedException();
            }

            return length;
        }

        /// <summary>
        /// Main record column sizes. Keys not listed here, such as DRMANINFO or CONNSIT_SLIDE, give
        /// -1.
        /// </summary>
        private int GetStringLength(IDR_Main drawer, FIELD_ID type)
        {
            int length = -1;
            switch (type)
            {
                case FIELD_ID.NAME:
                    {
                        length = (drawer as IimosData).GetFieldInfo("NAME").ColumnSize;
                        break;
                    }
                case FIELD_ID.DRDS_BEFR:
                    {
                        length = (drawer as IimosData).GetFieldInfo("DRDS_BEFR").ColumnSize;
                        break;
                    }
                case FIELD_ID.DRDS_TEFR:
                    {
                        length = (drawer as IimosData).GetFieldInfo("DRDS_TEFR").ColumnSize;
                        break;
                    }
                case FIELD_ID.DRDS_TOSH:
                    {
                        length = (drawer as IimosData).GetFieldInfo("DRDS_TOSH").ColumnSize;
                        break;
                    }
                case FIELD_ID.DRDS_BOSH:
                    {
                        length = (drawer as IimosData).GetFieldInfo("DRDS_BOSH").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_X:
                    {
                        length = (drawer as IimosData).GetFieldInfo("DR_X").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_Z:
                    {
                        length = (drawer as IimosData).GetFieldInfo("DR_Z").ColumnSize;
                        break;
                    }
                case FIELD_ID.BOXHEIGHT:
                    {
                        length = (drawer as IimosData).GetFieldInfo("BOXHEIGHT").ColumnSize;
                        break;
                    }
                case FIELD_ID.BOXDEPTH:
                    {
                        length = (drawer as IimosData).GetFieldInfo("BOXDEPTH").ColumnSize;
                        break;
                    }
                case FIELD_ID.PURCHBOXINFO:
                    {
                        length = (drawer as IimosData).GetFieldInfo("PURCHBOXINFO").ColumnSize;
                        break;
                    }
                // The size lists are stored as rows rather than as one column, so their text gets
                // a fixed length of 5000 characters.
                case FIELD_ID.BOXHEIGHTVALUE:
                case FIELD_ID.BOXDEPTHVALUE:
                    {
                        length = 5000;
                        break;
                    }
            }
            return length;
        }

        /// <summary>
        /// Front columns. The check-box keys are not text and give -1.
        /// </summary>
        private int GetStringLength(IDR_Front front, FIELD_ID type)
        {
            int length = -1;
            switch (type)
            {
                case FIELD_ID.DR_FRONT_PART_DEF:
                    {
                        length = (front as IimosData).GetFieldInfo("PART_DEF").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_FRONT_PART_INFO:
                    {
                        length = (front as IimosData).GetFieldInfo("PART_INFO").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_FRONT_THKSTR:
                    {
                        length = (front as IimosData).GetFieldInfo("THKSTR").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL:
                    {
                        length = (front as IimosData).GetFieldInfo("CONNSIT_PULL").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL2:
                    {
                        length = (front as IimosData).GetFieldInfo("CONNSIT_PULL2").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL3:
                    {
                        length = (front as IimosData).GetFieldInfo("CONNSIT_PULL3").ColumnSize;
                        break;
                    }
            }
            return length;
        }

        private int GetStringLength(IDR_Part part, FIELD_ID type)
        {
            int length = -1;
            switch (type)
            {
                case FIELD_ID.DR_PART_PART_FRONT:
                    {
                        length = (part as IimosData).GetFieldInfo("PART_FRONT").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_THK_FRONT:
                    {
                        length = (part as IimosData).GetFieldInfo("THK_FRONT").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_FRONT:
                    {
                        length = (part as IimosData).GetFieldInfo("INFO_FRONT").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BOT:
                    {
                        length = (part as IimosData).GetFieldInfo("PART_BOT").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BOT:
                    {
                        length = (part as IimosData).GetFieldInfo("THK_BOT").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BOT:
                    {
                        length = (part as IimosData).GetFieldInfo("INFO_BOT").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BACK:
                    {
                        length = (part as IimosData).GetFieldInfo("PART_BACK").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BACK:
                    {
                        length = (part as IimosData).GetFieldInfo("THK_BACK").ColumnSize;
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BACK:
                    {
                        length = (part as IimosData).GetFieldInfo("INFO_BACK").ColumnSize;
                        break;
                    }
            }
            return length;
        }
        /// <summary>
        /// Zone columns for the bottom shelf definition and its info.
        /// </summary>
        private int GetStringLength(IDRAnglzone part, FIELD_ID type)
        {
            int length = -1;
            switch (type)
            {
                case FIELD_ID.DRANGLZONE_BOTSHELF:
                    {
                        length = (part as IimosData).GetFieldInfo("BOTSHELF").ColumnSize;
                        break;
                    }
                case FIELD_ID.DRANGLZONE_MANINFOBS:
                    {
                        length = (part as IimosData).GetFieldInfo("MANINFOBS").ColumnSize;
                        break;
                    }
            }
            return length;
        }

        /// <summary>
        /// Looks up the picture for a field and, as a side effect, puts it into a new image control
        /// at the top, so every image lookup replaces InteractiveControlTop.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            ImageSource value = null;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }

            if (fields is IDR_Main)
            {
                value = GetImage((IDR_Main)fields, fieldType.Value);
            }
            else if (fields is IDR_Front)
            {
                value = GetImage((IDR_Front)fields, fieldType.Value);
            }
            else if (fields is IDR_Part)
            {
                value = GetImage((IDR_Part)fields, fieldType.Value);
            }
            else if (fields is IDRAnglzone)
            {
                value = GetImage((IDRAnglzone)fields, fieldType.Value);
            }
            else
            {
                throw new NotSupportedException();
            }
            InteractiveControlTop = new ImageControlViewModel() { Image = value };
            return value;
        }

        /// <summary>
        /// Pictures chosen by a stored value (type, inner position, depth reference, rail
        /// placement, rail reference, the three fixed flags) read _schubkasten rather than the
        /// passed record. An unknown value leaves null.
        /// </summary>
        private ImageSource GetImage(IDR_Main drawer, FIELD_ID type)
        {
            ImageSource value = null;
            switch (type)
            {
                case FIELD_ID.TYPE:
                    {
                        if (this._schubkasten != null)
                        {
                            switch (this._schubkasten.Type)
                            {
                                // Types 3, 4 and 5 each have a picture; other values give null.
                                case 3:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRTWOSIDES);
                                    break;
                                case 4:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRBUYING);
                                    break;
                                case 5:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRINHAUSE);
                                    break;
                            }
                        }
                        break;
                    }
                case FIELD_ID.CONNSIT_SLIDE:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRCONNECTSITUATION);
                        break;
                    }
                case FIELD_ID.DRMANINFO:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
                case FIELD_ID.DRDS_BEFR:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDSBOTEDGEFRONT);
                        break;
                    }
                case FIELD_ID.DRDS_TEFR:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDSTOPEDGEFRONT);
                        break;
                    }
                case FIELD_ID.DRDS_TOSH:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDSTOPSHELFEDGE);
                        break;
                    }
                case FIELD_ID.IGNORE_DRDSTOSH:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDSTOPSHELF);
                        break;
                    }
                case FIELD_ID.DRDS_BOSH:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDSBOTSHELFEDGE);
                        break;
                    }
                case FIELD_ID.IGNORE_DRDSBOSH:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDSBOTSHELF);
                        break;
                    }
                case FIELD_ID.INNERDRAWERPOS:
                    {
                        if (this._schubkasten != null)
                        {
                            switch (this._schubkasten.Innerdrawpos)
                            {
                                case 0:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRINNERBOXBOT);
                                    break;
                                case 1:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRINNERBOXTOP);
                                    break;
                            }
                        }
                        break;
                    }
                case FIELD_ID.DEEPREFSIDE:
                    {
                        if (this._schubkasten != null)
                        {
                            switch (this._schubkasten.Deeprefside)
                            {
                                case 0:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDEEPCOVERSHORT);
                                    break;
                                case 1:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDEEPCOVERLONG);
                                    break;
                            }
                        }
                        break;
                    }
                case FIELD_ID.SL_PLACE:
                    {
                        if (this._schubkasten != null)
                        {
                            switch (this._schubkasten.Sl_Place)
                            {
                                case 0:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRBUYGUIDERAILLEFTRIGHT);
                                    break;
                                case 1:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRBUYGUIDERAILTOPBOT);
                                    break;
                            }
                        }
                        break;
                    }
                case FIELD_ID.DR_X:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DROFFSETX);
                        break;
                    }
                case FIELD_ID.DR_Z:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DROFFSETZ);
                        break;
                    }
                case FIELD_ID.BOXHEIGHT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHEIGHTFIX);
                        break;
                    }
                case FIELD_ID.BOXHEIGHTVALUE:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHEIGHTVARY);
                        break;
                    }
                case FIELD_ID.BOXDEPTH:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDEPTHFIX);
                        break;
                    }
                case FIELD_ID.BOXDEPTHVALUE:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDEPTHVARY);
                        break;
                    }
                case FIELD_ID.PURCHBOXINFO:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
                case FIELD_ID.REF_BS:
                    {
                        if (this._schubkasten != null)
                        {
                            switch (this._schubkasten.Ref_Bs)
                            {
                                case 0:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRREFBOT);
                                    break;
                                case 1:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRREFMID);
                                    break;
                                case 2:
                                    value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRREFTOP);
                                    break;
                            }
                        }
                        break;
                    }
                case FIELD_ID.SLIDEFLEX:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRAILMOVEABLE);
                        break;
                    }
                case FIELD_ID.FIXBOX:
                    {
                        if (this._schubkasten != null)
                        {
                            if (this._schubkasten.Fixbox)
                                value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DROFFSETRAIL);
                            else
                                value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DROFFSETDRAWER);
                        }
                        break;
                    }
                // Fixed or varying height picks the matching picture; the same two pictures serve
                // BOXHEIGHT and BOXHEIGHTVALUE.
                case FIELD_ID.FIXHEIGHT:
                    {
                        if (this._schubkasten != null)
                        {
                            if (this._schubkasten.Fixheight)
                                value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHEIGHTFIX);
                            else
                                value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHEIGHTVARY);
                        }
                        break;
                    }
                case FIELD_ID.FIXDEPTH:
                    {
                        if (this._schubkasten != null)
                        {
                            if (this._schubkasten.Fixdepth)
                                value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDEPTHFIX);
                            else
                                value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRDEPTHVARY);
                        }
                        break;
                    }
                case FIELD_ID.PURCHBOX:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPURCHPART);
                        break;
                    }
            }
            return value;
        }
        /// <summary>
        /// Front field pictures; all three handle slots share one picture.
        /// </summary>
        private ImageSource GetImage(IDR_Front front, FIELD_ID type)
        {
            ImageSource value = null;
            switch (type)
            {
                case FIELD_ID.DR_FRONT_PART_DEF:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRCOMPONENTDESIGN);
                        break;
                    }
                case FIELD_ID.DR_FRONT_PART_INFO:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
                case FIELD_ID.DR_FRONT_THKSTR:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRTHICKNESS);
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHANDLE);
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL2:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHANDLE);
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL3:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRHANDLE);
                        break;
                    }
                case FIELD_ID.DR_FRONT_SET_FRONT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRSETBLIND);
                        break;
                    }
                case FIELD_ID.DR_FRONT_FOREIGN_FRONT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRSETFOREIGNFRONT);
                        break;
                    }
                case FIELD_ID.DR_FRONT_MOVE_FOREIGN_FRONT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRGAPCARCASE);
                        break;
                    }
            }
            return value;
        }

        /// <summary>
        /// Part pictures repeat per piece: definition, thickness and info use the same three images
        /// for front, bottom and back.
        /// </summary>
        private ImageSource GetImage(IDR_Part drawer, FIELD_ID type)
        {
            ImageSource value = null;
            switch (type)
            {
                case FIELD_ID.DR_PART_PART_FRONT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRCOMPONENTDESIGN);
                        break;
                    }
                case FIELD_ID.DR_PART_THK_FRONT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRTHICKNESS);
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_FRONT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BOT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRCOMPONENTDESIGN);
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BOT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRTHICKNESS);
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BOT:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BACK:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRCOMPONENTDESIGN);
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BACK:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRTHICKNESS);
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BACK:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
            }
            return value;
        }

        /// <summary>
        /// The zone's bottom shelf fields reuse the part definition and info pictures.
        /// </summary>
        private ImageSource GetImage(IDRAnglzone drawer, FIELD_ID type)
        {
            ImageSource value = null;
            switch (type)
            {
                case FIELD_ID.DRANGLZONE_BOTSHELF:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRCOMPONENTDESIGN);
                        break;
                    }
                case FIELD_ID.DRANGLZONE_MANINFOBS:
                    {
                        value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                        break;
                    }
            }
            return value;
        }
        #endregion getter and setter

        #region Events


        /// <summary>
        /// When a field gains focus, shows its picture in the top control. A missing picture, or
        /// one whose ToString contains NO_IMAGE in any case, falls back to the drawer-type picture,
        /// and to null for an unknown type. Nothing happens while the top control is null, that is
        /// before any GetImage call has created it.
        /// </summary>
        protected override void OnFocusedItem(object selected)
        {
            ImageSource item = (selected as PropertyItemFocusedMessage).FocusedItem.Image;
            if (InteractiveControlTop != null)
            {
                if (item == null || item.ToString().IndexOf("NO_IMAGE", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    item = null;
                    if (this._schubkasten != null)
                    {
                        switch (this._schubkasten.Type)
                        {
                            case 3:
                                item = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRTWOSIDES);
                                break;
                            case 4:
                                item = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRBUYING);
                                break;
                            case 5:
                                item = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRINHAUSE);
                                break;
                        }
                    }
                }
                InteractiveControlTop.Refresh(new InteractiveControlProperty[] { new InteractiveControlProperty() { Key = "IMAGE", Value = item } });
            }
        }

        /// <summary>
        /// Combo reads for main, front, part and zone records; any other record or key type throws.
        /// </summary>
        protected override Object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            Object value = null;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }

            if (fields is IDR_Main)
            {
                value = GetComboBoxValue((IDR_Main)fields, fieldType.Value);
            }
            else if (fields is IDR_Front)
            {
                value = GetComboBoxValue((IDR_Front)fields, fieldType.Value);
            }
            else if (fields is IDR_Part)
            {
                value = GetComboBoxValue((IDR_Part)fields, fieldType.Value);
            }
            else if (fields is IDRAnglzone)
            {
                value = GetComboBoxValue((IDRAnglzone)fields, fieldType.Value);
            }
            else
            {
                throw new NotSupportedException();
            }

            return value;

        }

        /// <summary>
        /// Index-based combos return the stored int. The three fixed flags map true to 1 and false
        /// to 0, the same index SetComboBoxValue turns back into a flag. CONNSIT_SLIDE returns its
        /// text through GetStringValue.
        /// </summary>
        private Object GetComboBoxValue(IDR_Main drawer, FIELD_ID fieldType)
        {
            Object value = null;
            switch (fieldType)
            {
                case FIELD_ID.TYPE:
                    {
                        value = drawer.Type;
                        break;
                    }
                case FIELD_ID.DEEPREFSIDE:
                    {
                        value = drawer.Deeprefside;
                        break;
                    }
                case FIELD_ID.INNERDRAWERPOS:
                    {
                        value = drawer.Innerdrawpos;
                        break;
                    }
                case FIELD_ID.SL_PLACE:
                    {
                        value = drawer.Sl_Place;
                        break;
                    }
                case FIELD_ID.REF_BS:
                    {
                        value = drawer.Ref_Bs;
                        break;
                    }
                case FIELD_ID.FIXBOX:
                    {
                        if (drawer.Fixbox)
                            value = 1;
                        else
                            value = 0;
                        break;
                    }
                case FIELD_ID.FIXHEIGHT:
                    {
                        if (drawer.Fixheight)
                            value = 1;
                        else
                            value = 0;
                        break;
                    }
                case FIELD_ID.FIXDEPTH:
                    {
                        if (drawer.Fixdepth)
                            value = 1;
                        else
                            value = 0;
                        break;
                    }
                case FIELD_ID.CONNSIT_SLIDE:
                    {
                        value = GetStringValue(drawer, fieldType);
                        break;
                    }
                case FIELD_ID.DRMANINFO:
                    {
                        value = drawer.DrmainInfo;
                        break;
                    }
                case FIELD_ID.PURCHBOXINFO:
                    {
                        value = drawer.Purchboxinfo;
                        break;
                    }
            }
            return value;
           
        }

        /// <summary>
        /// Front combos return the stored text of the part definition, part info and the three
        /// handle slots.
        /// </summary>
        private Object GetComboBoxValue(IDR_Front front, FIELD_ID fieldType)
        {
            Object value = null;
            switch (fieldType)
            {
                case FIELD_ID.DR_FRONT_PART_DEF:
                    {
                        value = front.Part_Def;
                        break;
                    }
                case FIELD_ID.DR_FRONT_PART_INFO:
                    {
                        value = front.Part_Info;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL:
                    {
                        value = front.Connsit_Pull;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL2:
                    {
                        value = front.Connsit_Pull2;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL3:
                    {
                        value = front.Connsit_Pull3;
                        break;
                    }
            }
            return value;

        }

        /// <summary>
        /// Reading a part definition also syncs state. A non-empty front or bottom definition sets
        /// Set_Front or Set_Bottom and enables its thickness and info fields; an empty one clears
        /// both. Displaying the grid alone can therefore change these flags on the part record. For
        /// the back piece only Enabled is switched.
        /// </summary>
        private Object GetComboBoxValue(IDR_Part part, FIELD_ID fieldType)
        {
            Object value = null;
            switch (fieldType)
            {
                case FIELD_ID.DR_PART_PART_FRONT:
                    {
                        value = part.Part_Front;
                        if (!string.IsNullOrEmpty(part.Part_Front))
                        {
                            part.Set_Front = true;
                            this._BauteilVorderstueckDicke.Enabled = true;
                            this._bauteilevorderstueckident.Enabled = true;
                        }
                        else
                        {
                            part.Set_Front = false;
                            this._BauteilVorderstueckDicke.Enabled = false;
                            this._bauteilevorderstueckident.Enabled = false;
                        }
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_FRONT:
                    {
                        value = part.Info_Front;
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BOT:
                    {
                        value = part.Part_Bot;
                        if (!string.IsNullOrEmpty(part.Part_Bot))
                        {
                            part.Set_Bottom = true;
                            this._BauteilBodenDicke.Enabled = true;
                            this._bauteilebodenident.Enabled = true;
                        }
                        else
                        {
                            part.Set_Bottom = false;
                            this._BauteilBodenDicke.Enabled = false;
                            this._bauteilebodenident.Enabled = false;
                        }
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BOT:
                    {
                        value = part.Info_Bot;
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BACK:
                    {
                        value = part.Part_Back;
                        if (!string.IsNullOrEmpty(part.Part_Back))
                        {
                            this._BauteilHinterstueckDicke.Enabled = true;
                            this._bauteilehinterstueckident.Enabled = true;
                        }
                        else
                        {
                            this._BauteilHinterstueckDicke.Enabled = false;
                            this._bauteilehinterstueckident.Enabled = false;
                        }
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BACK:
                    {
                        value = part.Info_Back;
                        break;
                    }
            }
            return value;

        }
        /// <summary>
        /// Zone reads come from _drzone, not from the passed record.
        /// </summary>
        private Object GetComboBoxValue(IDRAnglzone part, FIELD_ID fieldType)
        {
            Object value = null;
            switch (fieldType)
            {
                case FIELD_ID.DRANGLZONE_BOTSHELF:
                    {
                        value = this._drzone.Botshelf;
                        break;
                    }
                case FIELD_ID.DRANGLZONE_MANINFOBS:
                    {
                        value = this._drzone.Maninfobs;
                        break;
                    }
            }
            return value;

        }       

        /// <summary>
        /// Text writes are dispatched to the main, front, part or zone overload; other record types
        /// throw.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }
            if (fields is IDR_Main)
            {
                SetStringValue((IDR_Main)fields, fieldType.Value, newValue);
                return;
            }
            else if (fields is IDR_Front)
            {
                SetStringValue((IDR_Front)fields, fieldType.Value, newValue);
                return;
            }
            else if (fields is IDR_Part)
            {
                SetStringValue((IDR_Part)fields, fieldType.Value, newValue);
                return;
            }
            else if (fields is IDRAnglzone)
            {
                SetStringValue((IDRAnglzone)fields, fieldType.Value, newValue);
                return;
            }
            else
            {
                throw new NotSupportedException();
            }

        }

        /// <summary>
        /// Writes text to the main record. The two size-list keys instead rebuild the size lists in
        /// memory, which SaveData writes later. Keys not listed are ignored.
        /// </summary>
        private void SetStringValue(IDR_Main drawer, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.NAME:
                    {
                        drawer.Name = newValue;
                        break;
                    }
                case FIELD_ID.DRMANINFO:
                    {
                        drawer.DrmainInfo = newValue;
                        break;
                    }
                case FIELD_ID.DRDS_BEFR:
                    {
                        drawer.Drds_Befr = newValue;
                        break;
                    }
                case FIELD_ID.DRDS_TEFR:
                    {
                        drawer.Drds_Tefr = newValue;
                        break;
                    }
                case FIELD_ID.DRDS_TOSH:
                    {
                        drawer.Drds_Tosh = newValue;
                        break;
                    }
                case FIELD_ID.DRDS_BOSH:
                    {
                        drawer.Drds_Bosh = newValue;
                        break;
                    }
                case FIELD_ID.DR_X:
                    {
                        drawer.Dr_X = newValue;
                        break;
                    }
                case FIELD_ID.DR_Z:
                    {
                        drawer.Dr_Z = newValue;
                        break;
                    }
                case FIELD_ID.BOXHEIGHT:
                    {
                        drawer.Boxheight = newValue;
                        break;
                    }
                case FIELD_ID.BOXDEPTH:
                    {
                        drawer.Boxdepth = newValue;
                        break;
                    }
                case FIELD_ID.BOXDEPTHVALUE:
                    {
                        // Dim 1 marks depth rows and Dim 2 height rows, matching
                        // FillDrawersizeCollections.
                        RefreshSizeCollection(this.sizedepthcollection, 1, newValue);
                        break;
                    }
                case FIELD_ID.BOXHEIGHTVALUE:
                    {
                        RefreshSizeCollection(this.sizeheightcollection, 2, newValue);
                        break;
                    }
                case FIELD_ID.PURCHBOXINFO:
                    {
                        drawer.Purchboxinfo = newValue;
                        break;
                    }
                case FIELD_ID.CONNSIT_SLIDE:
                    {
                        drawer.Connsit_Slide = newValue;
                        break;
                    }
            }
            
        }

        private void RefreshSizeCollection(IList<IDrawersize> collection, int dim, string newValue)
        {
            if (imosLogging.CheckBool(collection != null, CoderE.COD02, SeverityE.ERROR, "EinzelteileSchubkaestenPropertyGridViewModel.RefreshSizeCollection(IList<IDrawersize>, int, string): collection == <null>") &&
                imosLogging.CheckBool(newValue != null, CoderE.COD02, SeverityE.ERROR, "EinzelteileSchubkaestenPropertyGridViewModel.RefreshSizeCollection(IList<IDrawersize>, int, string): newValue == <null>"))
            {
                // The list is cleared before parsing, so text with no usable value leaves it
                // empty.
                collection.Clear();
                List<float> tempvals = new List<float>();
                foreach (string onlystring in newValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries))
                {
                    float parsedvalue;
                    if (ViewModelBase.TryParseInvariantCulture(onlystring, out parsedvalue, true))
                    {
                        AddDistinct(tempvals, parsedvalue);
                    }
                    else
                    {
                        IimosAPIInterface api;
                        double result;
                        // The range check keeps Convert.ToSingle from receiving values outside the
                        // float range.
                        if (ServiceLocator.TryResolve(out api) && api != null &&
                            api.GetFormulaValue(out result, onlystring) &&
                            (result >= (double)float.MinValue) && (result <= (double)float.MaxValue))
                        {
                            AddDistinct(tempvals, Convert.ToSingle(result));
                        }
                    }
                }
                tempvals.Sort();
                foreach (float tempval in tempvals)
                {
                    Drawersize drawersize = new Drawersize(this._sqlConnect);
                    drawersize.ReadEmptyFields();
                    // Rows take the grid's Name; SaveAs renames them when copying.
                    drawersize.Name = this.Name;
                    drawersize.Dim = dim;
                    drawersize.Boxsize = tempval;
                    collection.Add(drawersize);
                }
            }
        }

        /// <summary>
        /// Adds value only when it is not already present; with 200 and 300 in the list, adding 200
        /// again changes nothing. Contains compares the floats exactly.
        /// </summary>
        private static void AddDistinct<T>(List<T> list, T value)
        {
            if ((list != null) && (!list.Contains(value)))
                list.Add(value);
        }
        /// <summary>
        /// Front text writes; keys not listed are ignored.
        /// </summary>
        private void SetStringValue(IDR_Front front, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.DR_FRONT_PART_DEF:
                    {
                        front.Part_Def = newValue;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL:
                    {
                        front.Connsit_Pull = newValue;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL2:
                    {
                        front.Connsit_Pull2 = newValue;
                        break;
                    }
                case FIELD_ID.DR_FRONT_CONNSIT_PULL3:
                    {
                        front.Connsit_Pull3 = newValue;
                        break;
                    }
                case FIELD_ID.DR_FRONT_THKSTR:
                    {
                        front.Thkstr = newValue;
                        break;
                    }
                case FIELD_ID.DR_FRONT_PART_INFO:
                    {
                        front.Part_Info = newValue;
                        break;
                    }
            }
        }

        /// <summary>
        /// Setting a part definition drives its flags and fields. A non-empty front or bottom
        /// definition sets Set_Front or Set_Bottom and enables thickness and info; clearing it
        /// resets both. For the back piece only Enabled is switched.
        /// </summary>
        private void SetStringValue(IDR_Part part, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.DR_PART_PART_FRONT:
                    {
                        part.Part_Front = newValue;
                        if (!string.IsNullOrEmpty(newValue))
                        {
                            part.Set_Front = true;
                            this._BauteilVorderstueckDicke.Enabled = true;
                            this._bauteilevorderstueckident.Enabled = true;
                        }
                        else
                        {
                            part.Set_Front = false;
                            this._BauteilVorderstueckDicke.Enabled = false;
                            this._bauteilevorderstueckident.Enabled = false;
                        }
                        break;
                    }
                case FIELD_ID.DR_PART_THK_FRONT:
                    {
                        part.Thk_Front = newValue;
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_FRONT:
                    {
                        part.Info_Front = newValue;
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BOT:
                    {
                        part.Part_Bot = newValue;
                        if (!string.IsNullOrEmpty(newValue))
                        {
                            part.Set_Bottom = true;
                            this._BauteilBodenDicke.Enabled = true;
                            this._bauteilebodenident.Enabled = true;
                        }
                        else
                        {
                            part.Set_Bottom = false;
                            this._BauteilBodenDicke.Enabled = false;
                            this._bauteilebodenident.Enabled = false;
                        }
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BOT:
                    {
                        part.Thk_Bot = newValue;
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BOT:
                    {
                        part.Info_Bot = newValue;
                        break;
                    }
                case FIELD_ID.DR_PART_PART_BACK:
                    {
                        part.Part_Back = newValue;
                        if (!string.IsNullOrEmpty(part.Part_Back))
                        {
                            this._BauteilHinterstueckDicke.Enabled = true;
                            this._bauteilehinterstueckident.Enabled = true;
                        }
                        else
                        {
                            this._BauteilHinterstueckDicke.Enabled = false;
                            this._bauteilehinterstueckident.Enabled = false;
                        }
                        break;
                    }
                case FIELD_ID.DR_PART_THK_BACK:
                    {
                        part.Thk_Back = newValue;
                        break;
                    }
                case FIELD_ID.DR_PART_INFO_BACK:
                    {
                        part.Info_Back = newValue;
                        break;
                    }
            }
        }
        /// <summary>
        /// Writing the bottom shelf info also sets Enmaninfbs: 1 for any text with a non-space
        /// character, 0 for null, empty or whitespace.
        /// </summary>
        private void SetStringValue(IDRAnglzone part, FIELD_ID type, string newValue)
        {
            switch (type)
            {
                case FIELD_ID.DRANGLZONE_BOTSHELF:
                    {
                        this._drzone.Botshelf = newValue;
                        break;
                    }
                case FIELD_ID.DRANGLZONE_MANINFOBS:
                    {
                        this._drzone.Maninfobs = newValue;
                        this._drzone.Enmaninfbs = String.IsNullOrWhiteSpace(newValue) ? 0 : 1;
                        break;
                    }
            }
        }

        /// <summary>
        /// Check-box writes for main and front records; others throw.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }
            if (fields is IDR_Main)
            {
                SetCheckBoxValue((IDR_Main)fields, fieldType.Value, newValue);
                return;
            }
            else if (fields is IDR_Front)
            {
                SetCheckBoxValue((IDR_Front)fields, fieldType.Value, newValue);
                return;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Ignore flags are stored as the inverse of the check box, and the matching distance box
        /// is enabled while the box is ticked.
        /// </summary>
        private void SetCheckBoxValue(IDR_Main drawer, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.IGNORE_DRDSTOSH:
                    {
                        drawer.Ignore_Drdstosh = !(newValue);
                        this._Abstand_Oberboden.Enabled = newValue;
                        break;
                    }
                case FIELD_ID.IGNORE_DRDSBOSH:
                    {
                        drawer.Ignore_Drdsbosh = !(newValue);
                        this._Abstand_Unterboden.Enabled = newValue;
                        break;
                    }
                case FIELD_ID.SLIDEFLEX:
                    {
                        drawer.Slideflex = newValue;
                        break;
                    }
                // Turning fixed height off empties Boxheight and disables the fixed-value box.
                // RefreshValue makes the box show the emptied value.
                case FIELD_ID.FIXHEIGHT:
                    {
                        drawer.Fixheight = newValue;
                        if (newValue == false)
                        {
                            this._KastenhoeheFix.Enabled = false;
                            drawer.Boxheight = string.Empty;
                        }
                        else
                            this._KastenhoeheFix.Enabled = true;
                        this._KastenhoeheFix.RefreshValue();
                        break;
                    }
                // Depth follows the same rule: turning it off empties Boxdepth and disables the
                // fixed-value box.
                case FIELD_ID.FIXDEPTH:
                    {
                        drawer.Fixdepth = newValue;
                        if (newValue == false)
                        {
                            this._KastentiefeFix.Enabled = false;
                            drawer.Boxdepth = string.Empty;
                        }
                        else
                            this._KastentiefeFix.Enabled = true;
                        this._KastentiefeFix.RefreshValue();
                        break;
                    }
                // The purchase info stays editable only while Purchbox is set.
                case FIELD_ID.PURCHBOX:
                    {
                        drawer.Purchbox = newValue;
                        if (newValue == true)
                            this._zukaufteilident.Enabled = true;
                        else
                            this._zukaufteilident.Enabled = false;
                        break;
                    }
            }
        }
        /// <summary>
        /// Keeps Set_Front and Foreign_Front mutually exclusive. Setting the front clears both
        /// foreign flags and unlocks the front part fields. Choosing a foreign front clears
        /// Set_Front, locks those fields and unlocks Korpusabstand, and dropping the foreign front
        /// also clears Move_Foreign_Front. The RefreshValue calls repaint the sibling check boxes
        /// whose stored values were changed here.
        /// </summary>
        private void SetCheckBoxValue(IDR_Front front, FIELD_ID type, bool newValue)
        {
            switch (type)
            {
                case FIELD_ID.DR_FRONT_SET_FRONT:
                    {
                        front.Set_Front = newValue;
                        if (newValue == true)
                        {
                            front.Foreign_Front = false;
                            front.Move_Foreign_Front = false;
                            this._checkKorpusabstand.Enabled = false;
                            this._bauteilekms.Enabled = true;
                            this._bauteileident.Enabled = true;
                            this._BauteilDicke.Enabled = true;
                            this._bauteilegriff1.Enabled = true;
                            this._bauteilegriff2.Enabled = true;
                            this._bauteilegriff3.Enabled = true;
                        }
                        else
                        {
                            this._bauteilekms.Enabled = false;
                            this._bauteileident.Enabled = false;
                            this._BauteilDicke.Enabled = false;
                            this._bauteilegriff1.Enabled = false;
                            this._bauteilegriff2.Enabled = false;
                            this._bauteilegriff3.Enabled = false;
                        }
                        this._checkFremdfront.RefreshValue();
                        this._checkKorpusabstand.RefreshValue();
                        break;
                    }
                case FIELD_ID.DR_FRONT_FOREIGN_FRONT:
                    {
                        front.Foreign_Front = newValue;
                        if (newValue == true)
                        {
                            front.Set_Front = false;
                            this._checkKorpusabstand.Enabled = true;
                            this._bauteilekms.Enabled = false;
                            this._bauteileident.Enabled = false;
                            this._BauteilDicke.Enabled = false;
                            this._bauteilegriff1.Enabled = false;
                            this._bauteilegriff2.Enabled = false;
                            this._bauteilegriff3.Enabled = false;
                        }
                        else
                        {
                            front.Move_Foreign_Front = false;
                            this._checkKorpusabstand.Enabled = false;
                        }
                        this._checkBlendesetzen.RefreshValue();
                        this._checkKorpusabstand.RefreshValue();
                        break;
                    }
                case FIELD_ID.DR_FRONT_MOVE_FOREIGN_FRONT:
                    {
                        front.Move_Foreign_Front = newValue;
                        break;
                    }
            }
        }

        /// <summary>
        /// Combo writes for main and part records; others throw.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null)
            {
                throw new NotSupportedException();
            }
            if (fields is IDR_Main)
            {
                SetComboBoxValue((IDR_Main)fields, fieldType.Value, newValue);
                return;
            }
            else if (fields is IDR_Part)
            {
                SetComboBoxValue((IDR_Part)fields, fieldType.Value, newValue);
                return;
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Stores the index of the chosen entry. After each change the combo's Image is cleared,
        /// because GetImage picks those pictures from the stored value.
        /// </summary>
        private void SetComboBoxValue(IDR_Main drawer, FIELD_ID type, DataListElement newValue)
        {
            switch (type)
            {
                case FIELD_ID.TYPE:
                    {
                        drawer.Type = newValue.Index;
                        this._typecombo.Image = null;
                        // Changing the type reapplies all visibility rules, including the reset of
                        // zone and inhouse data when type 5 is chosen.
                        SwitchVisibility(drawer.Type);
                        break;
                    }
                case FIELD_ID.DEEPREFSIDE:
                    {
                        drawer.Deeprefside = newValue.Index;
                        this._comboTiefenbezug.Image = null;
                        break;
                    }
                case FIELD_ID.INNERDRAWERPOS:
                    {
                        drawer.Innerdrawpos = newValue.Index;
                        this._comboInnenkastenpositionierung.Image = null;
                        break;
                    }
                case FIELD_ID.SL_PLACE:
                    {
                        drawer.Sl_Place = newValue.Index;
                        this._comboSchubkastenfuehrung.Image = null;
                        break;
                    }
                case FIELD_ID.REF_BS:
                    {
                        drawer.Ref_Bs = newValue.Index;
                        this._comboBezugSchiene.Image = null;
                        break;
                    }
                case FIELD_ID.FIXBOX:
                    {
                        // Index 1 means fixed and any other index means not fixed; height and
                        // depth use the same mapping.
                        if (newValue.Index == 1)
                        {
                            drawer.Fixbox = true;
                        }
                        else
                        {
                            drawer.Fixbox = false;
                        }
                        this._comboKastenVerschiebung.Image = null;
                        break;
                    }
                case FIELD_ID.FIXHEIGHT:
                    {
                        if (newValue.Index == 1)
                        {
                            // A fixed height shows the fixed-value box and hides the list box, and
                            // a varying height does the reverse. The stored Boxheight is kept
                            // either way.
                            drawer.Fixheight = true;
                            this._KastenhoeheFix.IsVisible = true;
                            this._kastenhoehe.IsVisible = false;
                            
                        }
                        else
                        {
                            drawer.Fixheight = false;
                            this._KastenhoeheFix.IsVisible = false;
                            this._kastenhoehe.IsVisible = true;
                        }
                        this._comboKastenhoehe.Image = null;
                        break;
                    }
                case FIELD_ID.FIXDEPTH:
                    {
                        if (newValue.Index == 1)
                        {
                            drawer.Fixdepth = true;
                            this._KastentiefeFix.IsVisible = true;
                            this._kastentiefe.IsVisible = false;
                        }
                        else
                        {
                            drawer.Fixdepth = false;
                            this._KastentiefeFix.IsVisible = false;
                            this._kastentiefe.IsVisible = true;
                        }
                        this._comboKastentiefe.Image = null;
                        break;
                    }
                case FIELD_ID.CONNSIT_SLIDE:
                    {
                        // The connection situation is stored as the entry's Key text.
                        this.SetStringValue(drawer, type, newValue.Key);
                        break;
                    }
            }
        }

        /// <summary>
        /// Combo selections on part records change nothing; the part fields in this grid are
        /// written through SetStringValue.
        /// </summary>
        private void SetComboBoxValue(IDR_Part part, FIELD_ID type, DataListElement newValue)
        {
        }

        /// <summary>
        /// Methode, welche vom Control aufgerufen wird, wenn auf den Such-Button geklickt wird.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
        {
            // Starts navigation to the chosen item of a favourite combo. The favourite type is
            // mapped to a search type through HistoryTranslation, and no message is sent when
            // there is no mapping, no favourite combo sender or no message broker. A leading # is
            // cut from the value, so #A1 navigates to A1; the combo itself is passed as the
            // callback handler.
            FavoriteComboBoxPropertyViewModel senderCb = sender as FavoriteComboBoxPropertyViewModel;
            SelectedObjItemType? searchType = senderCb != null ? HistoryTranslation.GetRight(senderCb.FavoriteType) : null; 
            if (senderCb != null && searchType != null && this._messageBroker != null)
            {
                string value = string.Empty;
                if (!string.IsNullOrEmpty(senderCb.Value))
                {
                    value = senderCb.Value;
                    if (value[0] == '#')
                    {
                        value = value.Substring(1);
                    }
                }
                NavigateItemMessage message = new NavigateItemMessage()
                {
                    HistoryTreeCallbackHandler = senderCb,
                    CurrentType = searchType.Value,
                    FieldId = senderCb.FieldId,
                    FolderItem = value,
                };
                message.NewOne = true;
                this._messageBroker.TryReceive<INavigateItemMessage>(message);
            }
        }

        #endregion Events
    }
}
