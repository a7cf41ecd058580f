/*
 * Presents one barcode layout record as an editable property-grid row, and reads and writes every
 * value straight in the IBarcodeLayouts object the row holds. Top-level fields for comment,
 * barcode type and object level are built lazily by a FieldGenerator. The generator's change event
 * marks the row dirty and, for the object level, refreshes the object filter in the content and
 * file name groups. The constructor builds the property groups at once, and the barcode type combo
 * toggles the margin and error correction entries of the output format group. Saving, copy and
 * paste and the context menu work over the same fields and groups, and row actions go to the
 * parent grid.
 */
using imos.Data.Model.Basisdaten;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.ViewModel;
using System.Windows;
using imos.Base;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.HelperClassen.FieldGenerators;
using WPFFramework.ContextMenus.DynContextMenus;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using imos.Data;

namespace ElementManagerControl.ViewModel.Content.Ausgabe.PropertyGridElements
{
    /// <summary>
    /// Each row wraps the one layout record passed in by the parent grid; add, duplicate and remove
    /// requests from its context menu are forwarded to that parent, not handled here.
    /// </summary>
    public class BarcodeLayoutsItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Receives the add, duplicate and remove requests from this row's commands.
        /// </summary>
        private readonly BarcodeLayoutPropertyGridViewModel _parent;
        //Allgemeine Eigenschaften
        private GroupPropertyViewModel _ausgabeFormateGroup;
        /// <summary>
        /// Both groups are created from the same layout record in CreateProperties, and are saved,
        /// cleaned, copied and disposed together with this row.
        /// </summary>
        private BarcodeContentGroupPropertyGridViewModel _contentGroup;
        private BarcodeFileNameCollectionGridViewModel _fileNameGroup;

        /// <summary>
        /// Created on first access to Gen; Deinitialize only unhooks its event when it exists, so
        /// teardown does not build one.
        /// </summary>
        private FieldGenerator _gen;

        public ViewModelBase SnapIn { get; set; }
        /// <summary>
        /// The first read wires the data change event, so fields built through Gen are handled by
        /// _gen_OnDataChanged.
        /// </summary>
        public FieldGenerator Gen
        {
            get
            {
                if (_gen == null)
                {
                    _gen = new FieldGenerator();
                    _gen.FavoriteHandler = new EmFavoriteHandler();
                    _gen.OnDataChanged += _gen_OnDataChanged;
                }
                return _gen;
            }
        }

        /// <summary>
        /// Resolved with TryResolve in the constructor and read by the output format group;
        /// ImosDataList below resolves on first use and feeds the barcode type and object level
        /// combos.
        /// </summary>
        private IimosDataList _dataList;

        /// <summary>
        /// Raises a notification for the property named in e.ValueField, then marks the row as
        /// changed whatever that property was.
        /// </summary>
        private void _gen_OnDataChanged(object sender, DataChangedEventArgs e)
        {
            OnPropertyChanged(e.ValueField);
            DataChanged = true;
            // String.Compare returns 0 only for an exact, case-sensitive match, so only
            // "ObjectLevel" makes both groups rebuild their object filter choices.
            if(String.Compare(e.ValueField, "ObjectLevel") == 0)
            {
                if(_contentGroup != null)
                {
                    _contentGroup.FillObjectFilterProperty();
                }

                if (_fileNameGroup != null)
                {
                    _fileNameGroup.FillObjectFilterProperty();
                }
                
            }
        }

        private IimosDataList _imosDataList;
        public IimosDataList ImosDataList
        {
            get
            {
                return _imosDataList ?? (_imosDataList = ServiceLocator.Resolve<IimosDataList>());
            }
        }

        /// <summary>
        /// Get oder Set L-Nummer.
        /// </summary>
        public int LNum
        {
            get
            {
                return _barcodeLayouts.LNum;
            }

            set
            {
                // Each setter writes to the record first, then notifies the grid, then marks the
                // row as changed; every property below repeats these three steps.
                _barcodeLayouts.LNum = value;
                OnPropertyChanged(() => LNum);
                DataChanged = true;
            }
        }

        /// <summary>
        /// Get oder Set Kommentar.
        /// </summary>
        public string Comment
        {
            get
            {
                return _barcodeLayouts.Comment;
            }

            set
            {
                _barcodeLayouts.Comment = value;
                OnPropertyChanged(() => Comment);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set Barcodetyp.
        /// </summary>
        public int BarcodeType
        {
            get { return _barcodeLayouts.BarcodeType; }
            set
            {
                _barcodeLayouts.BarcodeType = value;
                OnPropertyChanged(() => BarcodeType);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set Druckauftragsebene.
        /// </summary>
        public int ObjectLevel
        {
            get { return _barcodeLayouts.ObjectLevel; }
            set
            {
                // Setting ObjectLevel through this property does not refresh the groups' object
                // filter; that refresh happens only in _gen_OnDataChanged.
                _barcodeLayouts.ObjectLevel = value;
                OnPropertyChanged(() => ObjectLevel);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set SQL-where-Klausel.
        /// </summary>
        public string ObjectFilter
        {
            get { return _barcodeLayouts.ObjectFilter; }
            set
            {
                _barcodeLayouts.ObjectFilter = value;
                OnPropertyChanged(() => ObjectFilter);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set Bild Format.
        /// </summary>
        public int ImageFormat
        {
            get { return _barcodeLayouts.ImageFormat; }
            set
            {
                _barcodeLayouts.ImageFormat = value;
                OnPropertyChanged(() => ImageFormat);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set Breite.
        /// </summary>
        public int Width
        {
            get { return _barcodeLayouts.Width; }
            set
            {
                _barcodeLayouts.Width = value;
                OnPropertyChanged(() => Width);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set Höhe.
        /// </summary>
        public int Height
        {
            get { return _barcodeLayouts.Height; }
            set
            {
                _barcodeLayouts.Height = value;
                OnPropertyChanged(() => Height);
                DataChanged = true;
            }
        }
        /// <summary>
        ///  Get oder Set Randabstand.
        /// </summary>
        public int Margin
        {
            get { return _barcodeLayouts.Margin; }
            set
            {
                _barcodeLayouts.Margin = value;
                OnPropertyChanged(() => Margin);
                DataChanged = true;
            }
        }

        /// <summary>
        ///  Get oder Set Fehlerkorrektur.
        /// </summary>
        public int ErrorCorrection
        {
            get { return _barcodeLayouts.ErrorCorrection; }
            set
            {
                _barcodeLayouts.ErrorCorrection = value;
                OnPropertyChanged(() => ErrorCorrection);
                DataChanged = true;
            }
        }

        private BasePropertyViewModel _commentField;
        public BasePropertyViewModel CommentField
        {
            get
            {
                // Built on first read through Gen, whose data change event this row handles.
                return _commentField ??
                       (_commentField =
                           Gen.GenerateFieldStringForGrid("Comment", _barcodeLayouts, nameof(Comment)));
            }
        }

        private ComboBoxPropertyViewModel _barcodetypeField;
        public ComboBoxPropertyViewModel BarcodeTypeField
        {
            get
            {
                if (_barcodetypeField == null)
                {
                    var barcodeList = ImosDataList.GetList(IMOSDATALIST_TYPE.BARCODE_TYPE);
                    _barcodetypeField =
                        Gen.GenerateFieldListForGrid("BarcodeType", _barcodeLayouts,
                                                     barcodeList, nameof(BarcodeType));
                    // The hook is attached once, when the combo is first built, and removed in
                    // Deinitialize.
                    _barcodetypeField.SetSelectFunc += SetBarcodeTypeSelectFunc;
                }

                return _barcodetypeField;
            }
        }

        /// <summary>
        /// Key "0" shows the margin and error correction entries, any other key hides both, and a
        /// null element leaves them as they are. FillGroupProperty_Ausgabeformate applies the same
        /// rule to the stored BarcodeType, so the two places must agree. Both entries are assigned
        /// by CreateProperties in the constructor, before this combo can be built.
        /// </summary>
        private void SetBarcodeTypeSelectFunc(IimosData data, DataListElement elem)
        {
            if(elem != null)
            {
                if(elem.Key == "0")
                {
                    tbimageMargin.IsVisible = true;
                    cbErrorCorrection.IsVisible = true;
                }
                else
                {
                    tbimageMargin.IsVisible = false;
                    cbErrorCorrection.IsVisible = false;
                }
            }
        }

        private ComboBoxPropertyViewModel _objectLevelField;
        public ComboBoxPropertyViewModel ObjectLevelField
        {
            get
            {
                if (_objectLevelField == null)
                {
                    // The object level list comes from the lazily resolved ImosDataList, not from
                    // _dataList.
                    var printJobLevelList = ImosDataList.GetList(IMOSDATALIST_TYPE.BARCODE_LAYOUTS_OBJECTLEVEL);
                    _objectLevelField =
                        Gen.GenerateFieldListForGrid("ObjectLevel", _barcodeLayouts,
                                                     printJobLevelList, nameof(ObjectLevel));
                                        
                }

                return _objectLevelField;
            }
        }

        /// <summary>
        /// Every property getter and setter goes straight to this object, so the row caches no
        /// values of its own.
        /// </summary>
        public IBarcodeLayouts _barcodeLayouts;
        public BarcodeLayoutsItemViewModel(BarcodeLayoutPropertyGridViewModel parent, IBarcodeLayouts barcodelayouts)
        {
            _parent = parent;
            _barcodeLayouts = barcodelayouts;
            // FillGroupProperty_Ausgabeformate, reached next through FillPropertyGrid, reads its
            // lists from _dataList, so this resolve has to come before that call.
            ServiceLocator.TryResolve(out _dataList);
            SnapIn = this;

            FillPropertyGrid();
        }

        protected override void Deinitialize()
        {
            // The base teardown runs first; the generator event is then unhooked so the
            // generator's handler list no longer refers to this row.
            base.Deinitialize();

            if (_gen != null)
            {
                _gen.OnDataChanged -= _gen_OnDataChanged;
            }

            if(_contentGroup != null)
            {
                _contentGroup.Dispose();    
            }

            if (_ausgabeFormateGroup != null)
            {
                _ausgabeFormateGroup.Dispose();
            }
            
            if (_commentField != null)
            {
                _commentField.Dispose();
            }

            // BarcodeTypeField and ObjectLevelField are read through their lazy getters, so a
            // combo that was never shown is built here and then disposed; the other members are
            // checked through their backing fields.
            if (BarcodeTypeField != null)
            {
                BarcodeTypeField.Dispose();
            }

            if (ObjectLevelField != null)
            {
                ObjectLevelField.Dispose();
            }

            if (_fileNameGroup != null)
            {
                _fileNameGroup.Dispose();
            }

            // The select hook is removed after the combo was disposed above; the backing field
            // still refers to it at this point.
            if(_barcodetypeField != null)
            {
                _barcodetypeField.SetSelectFunc -= SetBarcodeTypeSelectFunc;
            }
        }

        /// <summary>
        /// Cleans the content group, then the file name group; if the first throws, the second is
        /// skipped and the exception is only logged.
        /// </summary>
        public void Clean()
        {
            try
            {
                _contentGroup.Clean();
                _fileNameGroup.Clean();
            }catch(Exception ex)
            {
                imosLogging.Log(CoderE.IMOSLIBRARY, ex, String.Format("BarcodeLayoutsItemViewModel->Clean: ", ex.ToString()));
            }
        }

        private void FillPropertyGrid()
        {
           CreateProperties();
        }

        /// <summary>
        /// The new groups are created and collected first, the old properties are then torn down by
        /// DestroyProperties, and only after that is the new collection assigned and announced. The
        /// backing fields already point to the new groups when DestroyProperties runs. The order
        /// output format, content, file names is the order in Properties and in
        /// GetPropertiesExpander.
        /// </summary>
        public void CreateProperties()
        {
            var allProperties = new ObservableCollection<BasePropertyViewModel>();

            _ausgabeFormateGroup = FillGroupProperty_Ausgabeformate();
            allProperties.Add(_ausgabeFormateGroup);
            _contentGroup = new BarcodeContentGroupPropertyGridViewModel(_barcodeLayouts);
            allProperties.Add(_contentGroup);
            _fileNameGroup = new BarcodeFileNameCollectionGridViewModel(_barcodeLayouts);
            allProperties.Add(_fileNameGroup);
                      
            DestroyProperties();
            Properties = allProperties;
            OnPropertyChanged(() => Properties);
        }


        /// <summary>
        /// Kept as fields, unlike the other entries of the output format group, so
        /// SetBarcodeTypeSelectFunc can change their visibility later.
        /// </summary>
        ComboBoxPropertyViewModel cbErrorCorrection;
        TextBoxPropertyViewModel tbimageMargin;
        private GroupPropertyViewModel FillGroupProperty_Ausgabeformate()
        {
            GroupPropertyViewModel allDatensichProperties = new GroupPropertyViewModel
            {
                Label = Translate(24227, "Ausgabeformat"),
                Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMAN_FORMATS_16)
            };

            // The combo setters below turn the chosen element's Key into the stored int with
            // Convert.ToInt32, so a key that is not a number throws FormatException.
            var imageFormatList = _dataList.GetList(IMOSDATALIST_TYPE.BARCODE_BITMAP_FORMAT);
            var errorCorrectionList = _dataList.GetList(IMOSDATALIST_TYPE.BARCODE_ERROR_CORRECTION);
            var outputList = _dataList.GetList(IMOSDATALIST_TYPE.BARCODE_OUTPUT_MODE);

            // The getter and setter lambdas cast the data object given by the property back to
            // IBarcodeLayouts and work on it directly, so edits do not go through this row's
            // ImageFormat setter.
            ComboBoxPropertyViewModel cbImageFormat =
                PropertyGridHelperClass.GetComboBoxProperty(Translate(24230, "Bildausgabeformat"),
                    _barcodeLayouts,
                    imageFormatList,
                    data => (data as IBarcodeLayouts).ImageFormat,
                    (data, newValue) => (data as IBarcodeLayouts).ImageFormat = Convert.ToInt32(newValue.Key));
            cbImageFormat.SetUniqueId(nameof(ImageFormat), _barcodeLayouts);
            cbImageFormat.SetImage(_barcodeLayouts, data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE));
            allDatensichProperties.Properties.Add(cbImageFormat);


            cbErrorCorrection =
               PropertyGridHelperClass.GetComboBoxProperty(Translate(24231, "Fehlerkorrektur"),
                   _barcodeLayouts,
                   errorCorrectionList,
                   data => (data as IBarcodeLayouts).ErrorCorrection,
                   (data, newValue) => (data as IBarcodeLayouts).ErrorCorrection = Convert.ToInt32(newValue.Key));
            cbErrorCorrection.SetUniqueId(nameof(ErrorCorrection), _barcodeLayouts);
            cbErrorCorrection.SetImage(_barcodeLayouts, data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE));

            // Initial visibility follows the stored type by the same rule as
            // SetBarcodeTypeSelectFunc: type 0 shows the entry, and any other type hides it.
            if(BarcodeType == 0)
            {
                cbErrorCorrection.IsVisible = true;
            }
            else
            {
                cbErrorCorrection.IsVisible = false;
            }
            
            allDatensichProperties.Properties.Add(cbErrorCorrection);

            // The entered text goes through Convert.ToInt32, which returns 0 for null and throws
            // for text such as "12px" (FormatException) or "3000000000" (OverflowException, beyond
            // int range).
            TextBoxPropertyViewModel txbWidth =
                PropertyGridHelperClass.GetTextBoxProperty(Translate(24232, "Ausgabebreite (Pixel)"),
                    _barcodeLayouts,
                    data => (data as IBarcodeLayouts).Width.ToString(),
                    (data, newValue) =>
                    {
                        (data as IBarcodeLayouts).Width = Convert.ToInt32(newValue);
                    });
            txbWidth.SetUniqueId(nameof(Width), _barcodeLayouts);
            txbWidth.SetImage(_barcodeLayouts, data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE));
            allDatensichProperties.Properties.Add(txbWidth);


            TextBoxPropertyViewModel txbheight =
                PropertyGridHelperClass.GetTextBoxProperty(Translate(24233, "Ausgabehöhe (Pixel)"),
                    _barcodeLayouts,
                    data => (data as IBarcodeLayouts).Height.ToString(),
                    (data, newValue) =>
                    {
                        (data as IBarcodeLayouts).Height = Convert.ToInt32(newValue);
                    });
            txbheight.SetUniqueId(nameof(Height), _barcodeLayouts);
            txbheight.SetImage(_barcodeLayouts, data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE));
            allDatensichProperties.Properties.Add(txbheight);



            // Same text-to-int conversion as width and height; its visibility is then set from the
            // stored BarcodeType like the error correction combo.
            tbimageMargin =
                PropertyGridHelperClass.GetTextBoxProperty(Translate(24234, "Randabstand (Pixel)"),
                    _barcodeLayouts,
                    data => (data as IBarcodeLayouts).Margin.ToString(),
                    (data, newValue) =>
                    {
                        (data as IBarcodeLayouts).Margin = Convert.ToInt32(newValue);
                    });
            tbimageMargin.SetUniqueId(nameof(Margin), _barcodeLayouts);
            tbimageMargin.SetImage(_barcodeLayouts, data => ResourceHelper.GetImageSourceFromConstantResource(ImageResources.MISSINGIMAGE));
            if(BarcodeType == 0)
            {
                tbimageMargin.IsVisible = true;
            }
            else
            {
                tbimageMargin.IsVisible = false;
            }

            
            allDatensichProperties.Properties.Add(tbimageMargin);

            // An empty entry follows the margin field as the last item of the group.
            allDatensichProperties.Properties.Add(new EmptyPropertyViewModel());

            return allDatensichProperties;
        }


        

        /// <summary>
        /// Saves under a new name by inserting the layout and then saving the content and file name
        /// groups under the same name. The row counts as clean only when Insert returns more than
        /// 0. The groups are saved even when Insert returns 0 or less. An exception is logged, and
        /// the rest of the save is skipped. Returns false when the layout, its content parts or its
        /// file name parts could not be written.
        /// </summary>
        public bool SaveAs(string name)
        {
            // Starts true, so a null layout returns true without saving anything.
            bool retVal = true;
            if (_barcodeLayouts != null)
            {
                try
                {
                    _barcodeLayouts.Name = name;
                    int result = _barcodeLayouts.Insert();
                    // The content group's result replaces retVal, and the file name group can then
                    // only turn it to false. Example: Insert returns 0 and both groups return
                    // true, so the method returns true while the row stays marked as changed.
                    retVal = _contentGroup.SaveAs(name);
                    if (!_fileNameGroup.SaveAs(name))
                    {
                        retVal = false;
                    }

                    // Only a positive Insert result clears the dirty flags of the row and its
                    // fields.
                    if (result > 0)
                    {
                        DataChanged = false;
                        ResetChangedState();
                    }
                }catch(Exception e)
                {
                    imosLogging.Log(CoderE.IMOSLIBRARY, e, String.Format("BarcodeLayoutsItemViewModel->SaveAs: ", e.ToString()));
                    retVal = false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Clears IsChanged on the groups in Properties and on the three top-level fields. Reading
        /// those fields here builds them if they were never shown. If any step throws, the
        /// exception is logged and the fields not yet reached stay marked.
        /// </summary>
        private void ResetChangedState()
        {
            try
            {
                foreach (var p in this.Properties)
                {
                    p.IsChanged = false;
                }

                CommentField.IsChanged = false;
                BarcodeTypeField.IsChanged = false;
                ObjectLevelField.IsChanged = false;
            }catch(Exception e)
            {
                imosLogging.Log(CoderE.IMOSLIBRARY, e, String.Format("BarcodeLayoutsItemViewModel->ResetChangedState: ", e.ToString()));
            }

        }

        /// <summary>
        /// Returns the collection last assigned by CreateProperties, so the expander shows the same
        /// three groups.
        /// </summary>
        public override ObservableCollection<BasePropertyViewModel> GetPropertiesExpander()
        {
            return Properties;
        }

        #region Contextmenu

        private IEnumerable<object> _contextMenu;

        /// <summary>
        /// Get the contextmenu of a group-item.
        /// </summary>
        /// <param name="sender">The sending object.</param>
        /// <returns>Return the menuitems.</returns>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                var myMenudItems = new List<object>();
                myMenudItems.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                myMenudItems.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                myMenudItems.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                myMenudItems.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = myMenudItems;
            }
            return _contextMenu;
        }

        private RelayCommand _addNewRowCommand;
        /// <summary>
        /// Command für Aktion: Neue Zeile hinzufügen.
        /// </summary>
        public RelayCommand AddNewRowCommand
        {
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)); }
        }

        /// <summary>
        /// Aktion: Neue Zeile hinzufügen.
        /// </summary>
        /// <param name="param">The parameter is alwyas null.</param>
        private void AddNewRowCommandMethod(object param)
        {
            // The parent creates the new row; nothing from this row is passed.
            _parent.CreateNew();
        }

        private RelayCommand _duplicateRowCommand;
        /// <summary>
        /// Command für Aktion: Zeile duplizieren.
        /// </summary>
        public RelayCommand DuplicateRowCommand
        {
            get { return _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(DuplicateRowCommandMethod)); }
        }

        /// <summary>
        /// Aktion: Zeile duplizieren.
        /// </summary>
        /// <param name="param">The parameter is alwyas null.</param>
        private void DuplicateRowCommandMethod(object param)
        {
            // The parent is given this row as the source of the copy.
            _parent.Duplicate(this);
        }

        private RelayCommand _removeRowCommand;
        /// <summary>
        /// Command für Aktion: Zeile entfernen.
        /// </summary>
        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod)); }
        }

        /// <summary>
        /// Aktion: Zeile entfernen.
        /// </summary>
        /// <param name="param">The parameter is alwyas null.</param>
        private void RemoveRowCommandMethod(object param)
        {
            // The parent is given this row and carries out the removal.
            _parent.Remove(this);
        }
        #endregion

        #region CopyPaste
        /// <summary>
        /// Collects the values of the three top-level fields and the three groups into one
        /// dictionary keyed by row ids.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            return
                CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(
                    new List<object>
                    {
                        CommentField,
                        BarcodeTypeField, 
                        ObjectLevelField, 
                        _ausgabeFormateGroup,
                        _contentGroup,
                        _fileNameGroup
                    });
        }

        /// <summary>
        /// Writes back into the same six objects, in the same order as GetCopyPasteValue; a change
        /// to one list belongs in the other too.
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            var dict = value as Dictionary<string, object>;
            // Null or any value that is not a Dictionary<string, object> makes the cast yield
            // null; CheckBool then gets false with error severity, and the paste runs only when it
            // returns true.
            if (imosLogging.CheckBool(dict != null, CoderE.UIOTHER, SeverityE.Error,
                                      "DocmanViewportsItemViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
            {
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(dict,
                                                                    new object[]
                                                                    {
                                                                        CommentField,
                                                                        BarcodeTypeField, 
                                                                        ObjectLevelField, 
                                                                        _ausgabeFormateGroup,
                                                                        _contentGroup,
                                                                        _fileNameGroup
                                                                    });
            }
        }
        #endregion

    }
}
