/*
 * Builds a property-grid group that shows and edits the function attributes of one
 * document-management viewport. Attribute definitions (name, data type, sequence, message number,
 * default value) are loaded lazily by the viewport's function name. Stored attribute records are
 * loaded by viewport name plus LNum/VNum. CreateFuncAttrIdx merges the two into one dictionary
 * keyed by attribute name, creating default records for definitions that have none.
 * CreatePropertyGrid turns each definition into a generated field. Clean re-targets the group to
 * the current viewport, and SaveAsData inserts every record under a new name.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// ViewModel für Attribute
    /// </summary>
    public class DocmanFuncAttrGroupPropertyViewModel : GroupPropertyViewModel
    {
        /// <summary>
        /// Source of FunctionName, Name, LNum and VNum for every load, new record and save in this
        /// class.
        /// </summary>
        private IDocmanViewports _docmanViewports;
        /// <summary>
        /// Cached result of WindowHandle; IntPtr.Zero means it has not been resolved yet.
        /// </summary>
        private IntPtr _windowHandle = IntPtr.Zero;
        private DocmanFuncAttrDataTypeFieldGenerator _gen;
        /// <summary>
        /// Lazy caches for the definitions, the stored records and the merged index; the
        /// definitions list and the index are built on first access.
        /// </summary>
        private IEnumerable<IDocmanFuncAttrNames> _docmanFuncAttrNamesList;
        private IEnumerable<IDocmanFuncAttr> _docmanFuncAttrList;
        private Dictionary<string, IDocmanFuncAttr> _docmanFuncAttrIdx;
        protected ISQLConnect _sqlConnect;


        /// <summary>
        /// _docmanViewports
        /// </summary>
        public IDocmanViewports DocmanViewports {
            get {
                return _docmanViewports;
            }
            // Replacing the viewport does not clear the cached lists or the index; Clean compares
            // function names and rebuilds when they differ.
            set {
                string.Compare(_docmanViewports.FunctionName, value.FunctionName);
                _docmanViewports = value;
            }
        }

        /// <summary>
        /// Der normale Konstruktor
        /// </summary>
        public DocmanFuncAttrGroupPropertyViewModel(IDocmanViewports docmanViewports) {          
            _docmanViewports = docmanViewports;
            Label = Translate(25036, "Attribute");
            Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANFUNCATTR_16);
            IsExpanded = false;

            // Building the grid here reads the definitions and records at once through SqlConnect,
            // so the viewport must already carry its keys.
            CreatePropertyGrid();
        }

        private void CreatePropertyGrid() {
            ObservableCollection<BasePropertyViewModel> propertyList = new ObservableCollection<BasePropertyViewModel>();

            // Each field binds to the AttrValue property of its attribute record, with the
            // function name passed as the translation key.
            _gen = new DocmanFuncAttrDataTypeFieldGenerator {
                ValueField = "AttrValue",
                ValueTranslationsKey = _docmanViewports.FunctionName
            };
            _gen.FavoriteHandler = new EmFavoriteHandler();
            _gen.OnButtonClick += gen_OnButtonClick;
            _gen.OnDataChanged += _gen_OnDataChanged;

            BasePropertyViewModel field = null;
            // Rows appear in ascending Seq order. The cast to the concrete DocmanFuncAttrNames
            // throws if the list holds another implementation. The index lookups succeed because
            // CreateFuncAttrIdx adds a record for every definition.
            foreach (DocmanFuncAttrNames attrNames in DocmanFuncAttrNamesList.OrderBy(n => n.Seq)) {
                
                // The label is translated through MsgNum, with the attribute name as fallback
                // text. A null field is skipped, so that attribute gets no row.
                field = _gen.GenerateField(Translate(attrNames.MsgNum, attrNames.Attribute), attrNames.DataType, DocmanFuncAttrIdx[attrNames.Attribute]);
                if (field != null) {
                    // The lambda captures this iteration's attrNames, so each row's image is
                    // resolved from its own attribute name.
                    field.SetImage(DocmanFuncAttrIdx[attrNames.Attribute], data => { return GetImageSourceByFieldName(attrNames.Attribute); });

                    // The attribute name becomes the field id; gen_OnButtonClick uses it to find
                    // the definition again.
                    if (field is IFieldIdable) {
                        ((field as IFieldIdable)).FieldId = attrNames.Attribute;
                    }

                    propertyList.Add(field);
                }
            }

            // The old properties are torn down silently before the new collection replaces them,
            // so a rebuild does not leave stale rows.
            DestroyProperties(silent: true);
            this.Properties = propertyList;

            // Runs after Properties is assigned because it searches the new rows for the Indexing
            // attribute.
            ShowLabellingPrincipleIndex();

            OnPropertyChanged(() => this.Properties);
        }

        /// <summary>
        /// Whenever the Indexing record's data changes, the enabled state of the
        /// LabellingPrincipleIndex row is recomputed. Changes to other attributes are ignored.
        /// </summary>
        private void _gen_OnDataChanged(object sender, DataChangedEventArgs e) {
            var p = e.Data as DocmanFuncAttr;
            if (p == null) {
                return;
            }
            if (p.Attribute == "Indexing") {                
                ShowLabellingPrincipleIndex(p);
            }
        }

        /// <summary>
        /// Finds the Indexing row in the current grid. If there is no such row, the
        /// LabellingPrincipleIndex row keeps its state.
        /// </summary>
        private void ShowLabellingPrincipleIndex() {
            var p = Properties.FirstOrDefault(item => {
                var ifunc = item.ImosData as IDocmanFuncAttr;
                if (ifunc == null) {
                    return false;
                }
                if (ifunc.Attribute == "Indexing") {
                    return true;
                }
                return false;
            });
            if (p != null) {
                ShowLabellingPrincipleIndex(p.ImosData as DocmanFuncAttr);
            }           
        }

        private void ShowLabellingPrincipleIndex(DocmanFuncAttr indexing) {
            if (indexing == null) {
                return;
            }
            // Only the exact string "1" enables the row; for example "0", an empty value or "true"
            // all disable LabellingPrincipleIndex.
            var enabled = (indexing.AttrValue == "1");
            var p = Properties.FirstOrDefault(item => {
                var ifunc = item.ImosData as DocmanFuncAttr;
                if (ifunc == null) {
                    return false;
                }
                if (ifunc.Attribute == "LabellingPrincipleIndex") {
                    return true;
                }
                return false;
            });
            if (p != null) {
                p.Enabled= enabled;
            }
        }

        /// <summary>
        /// Handle des MainWindow.
        /// </summary>
        public IntPtr WindowHandle {
            // Resolved once, starting from the UI dispatcher's handle and replaced by the
            // MAIN_WINDOW_HANDLE setting when the settings service exists and returns a non-null
            // value. The unboxing cast throws if that setting is not an IntPtr. If the result is
            // still IntPtr.Zero, the next read resolves it again.
            get {
                if (_windowHandle == IntPtr.Zero) {
                    IApplicationSettings applicationSettingsService = null;
                    ServiceLocator.TryResolve(out applicationSettingsService);

                    IntPtr windowHandle = this.UIDispatcher.WindowHandle;  //> ggf. vom MainWindow holen
                    if (applicationSettingsService != null) {
                        object setting = applicationSettingsService.GetSetting("MAIN_WINDOW_HANDLE");
                        if (setting != null) {
                            windowHandle = (IntPtr)setting;
                        }
                    }
                    _windowHandle = windowHandle;
                }

                return _windowHandle;
            }
        }

        /// <summary>
        /// Reacts only to combo-box-with-button fields. It finds the definition whose Attribute
        /// equals the field id and acts only when its DataType is 15.
        /// </summary>
        private void gen_OnButtonClick(object sender, EventArgs e) {
            var field = sender as ComboBoxAndButtonPropertyViewModel;
            if (field != null) {
                IDocmanFuncAttrNames funcAttrName = DocmanFuncAttrNamesList.FirstOrDefault(item => {
                    return (string.Compare(item.Attribute, field.FieldId) == 0);
                });
                if (funcAttrName != null && funcAttrName.DataType == 15) {
                    IimosAPIInterface api;
                    ServiceLocator.TryResolve(out api);
                    // With no API service registered, or with the imosGenAPIInterface
                    // implementation, the user gets a warning box and nothing else happens.
                    if (api == null || (api is imosGenAPIInterface)) {
                        var caption = Translation.Translate(99999, "<PRODUCTNAME>");
                        var messageText = Translation.Translate(9909, "Dieser Dialog steht leider nur im CAD zur Verfügung.");
                        new MessageBoxHelper(caption, messageText, MessageBoxImage.Warning).ShowOKBox();
                        return;
                    }

                    // The current selection's name, or an empty string, is passed by ref. When
                    // DoDimDialog returns true, the returned name is selected in the combo box.
                    var name = (field.SelectedItem != null)? field.SelectedItem.Name : string.Empty;
                    if (api.DoDimDialog(ref name, WindowHandle)) {
                        field.SelectItemByName(name);
                    }
                }
            }
        }

        /// <summary>
        /// Maps attribute names to icon resources. Names not listed here get NO_IMAGE.
        /// </summary>
        private System.Windows.Media.ImageSource GetImageSourceByFieldName(string name) {
            string imageResource = string.Empty;
            switch (name) {
                case "DimPrinciple":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLE;
                    break;
                case "DimPrincipleIdentifier":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEIDENTIFIER;
                    break;
                case "DimPrincipleConnector":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLECONNECTOR;
                    break;
                case "DimPrincipleWidthViewDirection":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEWIDTHVIEWDIRECTION;
                    break;
                case "DimPrincipleDepthViewDirection":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEDEPTHVIEWDIRECTION;
                    break;
                case "DimPrincipleHeightViewDirection":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEHEIGHTVIEWDIRECTION;
                    break;
                case "DimWidthPosition":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMWIDTHPOSITION;
                    break;
                case "DimDepthPosition":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMDEPTHPOSITION;
                    break;
                case "DimHeightPosition":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMHEIGHTPOSITION;
                    break;
                case "DimWidthTiltAngle":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMWIDTHTILTANGLE;
                    break;
                case "DimDepthTiltAngle":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMDEPTHTILTANGLE;
                    break;
                case "DimHeightTiltAngle":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMHEIGHTTILTANGLE;
                    break;
                // The three Dim*ViewDirection attributes reuse the icons of the matching
                // DimPrinciple*ViewDirection attributes.
                case "DimWidthViewDirection":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEWIDTHVIEWDIRECTION;
                    break;
                case "DimDepthViewDirection":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEDEPTHVIEWDIRECTION;
                    break;
                case "DimHeightViewDirection":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_DIMPRINCIPLEHEIGHTVIEWDIRECTION;
                    break;
                case "VisuLevel":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VISULEVEL;
                    break;
                case "CustomerDimType":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_CUSTOMERDIMTYPE;
                    break;
                case "LabellingPrincipleIndex":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_LABELLINGPRINCIPLEINDEX;
                    break;                    
                case "LabellingPrinciple":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_LABELLINGPRINCIPLE;
                    break;
                case "ViewAuto":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWAUTO;
                    break;
                case "ViewTop":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWTOP;
                    break;
                case "ViewBottom":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWBOTTOM;
                    break;
                case "ViewLeft":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWLEFT;
                    break;
                case "ViewRight":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWRIGHT;
                    break;
                case "ViewFront":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWFRONT;
                    break;
                case "ViewBack":
                    imageResource = ImageResources.STDAT_DOCMAN_FUNCATTR_VIEWBACK;
                    break;
                default:
                    imageResource = ImageResources.NO_IMAGE;
                    break;
            }

            return ResourceHelper.GetImageSourceFromConstantResource(imageResource);
        }

        public void Clean() {
            // A rebuild is needed when the viewport's function has no definitions, or when the
            // cached definitions belong to another function name. Reading DocmanFuncAttrNamesList
            // here may itself trigger the first load.
            if (DocmanFuncAttrNamesList.Count() <= 0 || string.Compare(_docmanViewports.FunctionName, DocmanFuncAttrNamesList.First().FunctionName) != 0) {
                //> Fall: Viewport aus einer anderen Funktionsgruppe
                _docmanFuncAttrNamesList = null;  //> Füllt sich automatisch wieder
                // Passing the old index keeps every record already in it, including those of the
                // previous function and their values. Only attributes still missing are added with
                // defaults.
                _docmanFuncAttrIdx = CreateFuncAttrIdx(_docmanFuncAttrIdx);

                CreatePropertyGrid();
            }

            // Restamps LNum/VNum on every defined record so that reused or default records point
            // at the current viewport before the fields re-read their values.
            foreach (DocmanFuncAttrNames attrNames in DocmanFuncAttrNamesList) {
                DocmanFuncAttrIdx[attrNames.Attribute].LNum = _docmanViewports.LNum;
                DocmanFuncAttrIdx[attrNames.Attribute].VNum = _docmanViewports.VNum;
            }

            foreach (var item in this.Properties) {
                item.RefreshValue();
            }
        }

        /// <summary>
        /// Stamps each defined attribute's record with the viewport's LNum/VNum and the given name,
        /// then calls Insert on it. Records in the index that are not among the current definitions
        /// are not saved. Afterwards the change flags of every row are cleared.
        /// </summary>
        public void SaveAsData(string name) {
            foreach (DocmanFuncAttrNames attrNames in DocmanFuncAttrNamesList) {
                DocmanFuncAttrIdx[attrNames.Attribute].LNum = _docmanViewports.LNum;
                DocmanFuncAttrIdx[attrNames.Attribute].VNum = _docmanViewports.VNum;
                DocmanFuncAttrIdx[attrNames.Attribute].Name = name;

                DocmanFuncAttrIdx[attrNames.Attribute].Insert();
            }

            foreach (var item in this.Properties) {
                item.DataChanged = false;
                item.IsChanged = false;
            }
        }

        /// <summary>
        /// Loaded on first read for the viewport's function name; assigning null, here or in Clean,
        /// forces a reload on the next read.
        /// </summary>
        public IEnumerable<IDocmanFuncAttrNames> DocmanFuncAttrNamesList {
            get {
                if (_docmanFuncAttrNamesList == null) {
                    DocmanFuncAttrNamesCollection coll = new DocmanFuncAttrNamesCollection(SqlConnect);
                    _docmanFuncAttrNamesList = coll.GetimosDataCollectionByFunctionName(_docmanViewports.FunctionName);
                }
                return _docmanFuncAttrNamesList;
            }
            set {
                _docmanFuncAttrNamesList = value;
            }
        }

        /// <summary>
        /// Loaded once by viewport Name, LNum and VNum and never reset in this class, so it keeps
        /// the records of the viewport current at first access.
        /// </summary>
        public IEnumerable<IDocmanFuncAttr> DocmanFuncAttrList {
            get {
                if (_docmanFuncAttrList == null) {
                    DocmanFuncAttrCollection coll = new DocmanFuncAttrCollection(SqlConnect);
                    _docmanFuncAttrList = coll.GetimosDataCollectionByNameAndLNumAndVNum(_docmanViewports.Name, _docmanViewports.LNum, _docmanViewports.VNum);
                }
                return _docmanFuncAttrList;
            }
        }

        /// <summary>
        /// Built on first read from the stored records and the definitions; Clean later replaces it
        /// with an extended copy of itself.
        /// </summary>
        public Dictionary<string, IDocmanFuncAttr> DocmanFuncAttrIdx {
            get {
                if (_docmanFuncAttrIdx == null) {
                    _docmanFuncAttrIdx = CreateFuncAttrIdx();

                }
                return _docmanFuncAttrIdx;
            }          
        }

        /// <summary>
        /// Without an old dictionary, the stored records are keyed by Attribute, and a later
        /// duplicate attribute overwrites an earlier one. Then every definition lacking an entry
        /// gets a new record with the viewport's keys and the definition's DefaultValue. Example:
        /// definitions A, B and C with only A stored give A from the database, and B and C as new
        /// default records.
        /// </summary>
        private Dictionary<string, IDocmanFuncAttr> CreateFuncAttrIdx(Dictionary<string, IDocmanFuncAttr> oldDocmanFuncAttrIdx = null) {
            Dictionary<string, IDocmanFuncAttr> retDocmanFuncAttrIdx = null;
            if (oldDocmanFuncAttrIdx != null) {
                retDocmanFuncAttrIdx = oldDocmanFuncAttrIdx;
            }
            else {
                retDocmanFuncAttrIdx = new Dictionary<string, IDocmanFuncAttr>();
                foreach (IDocmanFuncAttr docmanFuncAttr in DocmanFuncAttrList) {
                    retDocmanFuncAttrIdx[docmanFuncAttr.Attribute] = docmanFuncAttr;
                }
            }
            foreach (var funcAttrName in DocmanFuncAttrNamesList) {
                // The cast throws if a definition is not the concrete DocmanFuncAttrNames type.
                var docmanFuncAttrNames = (DocmanFuncAttrNames)funcAttrName;

                if (!retDocmanFuncAttrIdx.ContainsKey(docmanFuncAttrNames.Attribute)) {
                    //> Fehlendes Attribut anlegen
                    DocmanFuncAttr newDocmanFuncAttr = new DocmanFuncAttr(SqlConnect);
                    newDocmanFuncAttr.ReadEmptyFields();
                    newDocmanFuncAttr.Name = _docmanViewports.Name;
                    newDocmanFuncAttr.LNum = _docmanViewports.LNum;
                    newDocmanFuncAttr.VNum = _docmanViewports.VNum;
                    newDocmanFuncAttr.Attribute = docmanFuncAttrNames.Attribute;
                    newDocmanFuncAttr.AttrValue = docmanFuncAttrNames.DefaultValue;
                    retDocmanFuncAttrIdx[docmanFuncAttrNames.Attribute] = newDocmanFuncAttr;
                }
            }                     

            return retDocmanFuncAttrIdx;
        }

        /// <summary>
        /// Resolved from the ServiceLocator on first use. If no connection is registered it stays
        /// null and resolution is retried on the next read.
        /// </summary>
        public ISQLConnect SqlConnect {
            get {
                if (_sqlConnect == null) {
                    ServiceLocator.TryResolve(out _sqlConnect);
                }
                return _sqlConnect;
            }
        }

        /// <summary>
        /// Unsubscribes the button handler and disposes the field generator after the base
        /// teardown. Nothing happens if no grid was ever built.
        /// </summary>
        protected override void Deinitialize() {
            base.Deinitialize();
            if (_gen != null) {
                _gen.OnButtonClick -= gen_OnButtonClick;
                _gen.Dispose();
            }
        }
    }
}
