/*
 * Builds one row of a property grid that sets a machining operation from a
 * CustomManufacturingWorkingItem beside one from an IWorkgroup, either of which may be null. The
 * constructor calls CreateProperies. CreateProperies derives the row's number and two type
 * captions, then asks FillAttributes for a single expanded group whose snap-in is a
 * ManufactoringImportDataAttributeGridViewModel. FillAttributeList chooses one of five
 * Fill…AttributeList methods from the working item's type code. Each of those adds labelled rows
 * that pair a working-item value with the matching workgroup value. The row also serves a context
 * menu and add/remove-row commands, which only raise OnAddNewRow or OnRemoveRow for the owner to
 * handle.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using WPFFramework.Model.Production;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements

{
    /// <summary>
    /// Grid row whose Properties hold one attribute group, and which acts as its own context-menu
    /// handler and add/remove-row command source.
    /// </summary>
    public class ManufactoringImportDataItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Backing fields for the three captions start as empty strings, so the getters return ""
        /// rather than null until CreateProperies assigns them.
        /// </summary>
        private string _workgroupnr = string.Empty;
        private string _workgrouptype = string.Empty;
        private string _workgrouptypedest = string.Empty;

        /// <summary>
        /// Rebuilt by every FillAttributes call; the Fill…AttributeList methods write their rows
        /// into whichever instance is current.
        /// </summary>
        private ManufactoringImportDataAttributeGridViewModel attributeGrid;
        private GroupWithUserControlPropertyViewModel groupAttributes;
        /// <summary>
        /// Supplies the string type code ("drill", "groove", …) and the left-hand value of every
        /// attribute row; FillAttributeList adds no rows while it is null.
        /// </summary>
        private CustomManufacturingWorkingItem _workingItem;
        /// <summary>
        /// Supplies the numeric Machining type and the right-hand value of every attribute row;
        /// when null, those values stay empty strings.
        /// </summary>
        private IWorkgroup _workgroupitem;
        /// <summary>
        /// Built on the first GetMenuItems call and reused for every later call.
        /// </summary>
        private IEnumerable<object> _contextMenu;
        private RelayCommand _addNewRowCommand;
        private RelayCommand _removeRowCommand;

        public event EventHandler OnAddNewRow;
        public event EventHandler OnRemoveRow;

        /// <summary>
        /// Either argument may be null. Properties are built here once; changing WorkingItem or
        /// Workgroupitem later has no effect until CreateProperies is called again.
        /// </summary>
        public ManufactoringImportDataItemViewModel(CustomManufacturingWorkingItem _workitem, IWorkgroup _wrkgrpitem)
        {
            _workingItem = _workitem;
            _workgroupitem = _wrkgrpitem;
            CreateProperies();
        }

        /// <summary>
        /// Rebuilds the captions and the Properties collection from the two current items. Any
        /// exception is logged and swallowed, so the constructor never fails because of it.
        /// </summary>
        public void CreateProperies()
        {
            try
            {
                if (_workingItem != null)
                {
                    // The row number comes straight from the working item's WorkgroupSequence,
                    // with no conversion.
                    WorkgroupNr = _workingItem.WorkgroupSequence;
                    // Maps the string code to a caption, e.g. "pocket rect" gives the
                    // "Rechtecktasche" text; an unknown code gives "".
                    WorkgroupType = GetWorkingFromInputItem(_workingItem.WorkgroupType);
                }
                else {
                    WorkgroupNr = string.Empty;
                    WorkgroupType = string.Empty;                
                }

                if (_workgroupitem != null)
                {
                    // Maps the workgroup's integer Machining value, e.g. 3 gives the
                    // "Rechtecktasche" text; a value outside 1, 2, 3, 5, 7 gives "".
                    WorkgroupTypeDest = GetWorkingFromType(_workgroupitem.Machining);
                }
                else {
                    WorkgroupTypeDest = string.Empty;
                }
                ObservableCollection<BasePropertyViewModel> tmpList =
                                new ObservableCollection<BasePropertyViewModel>();

                // FillAttributes creates a new group and attribute grid and fills the grid before
                // returning.
                GroupPropertyViewModel gp = FillAttributes();
                gp.Icon = ResourceHelper.GetImageSourceFromConstantResource(
                    ImageResources.NO_IMAGE);
                tmpList.Add(gp);

                // The new list is complete before the old properties are destroyed. An exception
                // in FillAttributes or the icon lookup jumps to the catch first, so the previous
                // Properties stay in place.
                DestroyProperties();
                this.Properties = tmpList;
                // Raises change notification for Properties only; the caption properties raise
                // none.
                OnPropertyChanged(() => this.Properties);

            }
            catch (Exception ex)
            {
                // Errors are logged with CoderE.IO303 and not rethrown.
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> CreateProperies Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Turns the workgroup's integer Machining value into a caption. Translate receives a
        /// number and a German text. Unmatched values and any exception yield "".
        /// </summary>
        string GetWorkingFromType(int _input)
        {
            string _ret = string.Empty;
            try
            {


                //BOHRUNG = 1
                //NUT = 2
                //RECHTECKTASCHE = 3
                //KREISTASCHE = 5
                //KONTUR = 7

                switch (_input)
                {

                    case 1:
                        {
                            _ret = Translate(7677, "Bohrloch");
                            break;
                        }
                    case 2:
                        {
                            _ret = Translate(7678, "Nut");
                            break;
                        }
                    case 3:
                        {
                            _ret = Translate(7679, "Rechtecktasche");
                            break;
                        }
                    case 5:
                        {
                            _ret = Translate(7680, "Kreistasche");
                            break;
                        }
                    case 7:
                        {
                            _ret = Translate(1367, "Kontur");
                            break;
                        }
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> GetWorkingFromType Error:" + ex.ToString());
            }
            return _ret;
        }

        /// <summary>
        /// Turns the working item's type code into the same caption GetWorkingFromType gives for
        /// the matching number. For example "drill" and 1 produce the same text, so matching rows
        /// show identical source and destination types. Comparisons are exact and case-sensitive:
        /// "Drill", null and unknown codes all return "".
        /// </summary>
        string GetWorkingFromInputItem(string _input)
        {
            string _ret = string.Empty;
            try
            {
                if (_input == "drill")
                {
                    _ret = Translate(7677, "Bohrloch");
                }
                if (_input == "groove")
                {
                    _ret = Translate(7678, "Nut");
                }
                if (_input == "pocket circ")
                {
                    _ret = Translate(7680, "Kreistasche");
                }
                if (_input == "pocket rect")
                {
                    _ret = Translate(7679, "Rechtecktasche");
                }
                if (_input == "mill")
                {
                    _ret = Translate(1367, "Kontur");
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> GetWorkingFromInputItem Error:" + ex.ToString());
            }
            return _ret;
        }

        /// <summary>
        /// The setter only stores the reference; it neither rebuilds properties nor notifies
        /// bindings.
        /// </summary>
        public CustomManufacturingWorkingItem WorkingItem
        {
            get
            {
                return _workingItem;
            }

            set
            {
                _workingItem = value;
            }
        }

        /// <summary>
        /// The setter only stores the reference; call CreateProperies to show the new workgroup.
        /// </summary>
        public IWorkgroup Workgroupitem
        {
            get
            {
                return _workgroupitem;
            }

            set
            {
                _workgroupitem = value;
            }
        }

        /// <summary>
        /// Plain get/set with no change notification, so bound views see a new value only after
        /// being refreshed some other way.
        /// </summary>
        public string WorkgroupNr
        {
            get
            {
                return _workgroupnr;
            }

            set
            {
                _workgroupnr = value;
            }
        }

        public string WorkgroupType
        {
            get
            {
                return _workgrouptype;
            }

            set
            {
                _workgrouptype = value;
            }
        }

        public string WorkgroupTypeDest
        {
            get
            {
                return _workgrouptypedest;
            }

            set
            {
                _workgrouptypedest = value;
            }
        }

        /// <summary>
        /// Creates a fresh expanded group labelled "Eigenschaften" that hosts a new attribute grid.
        /// The grid is filled before it becomes the group's SnapIn. The method returns the
        /// groupAttributes field. If an exception is logged here, that field keeps whatever it held
        /// before, which on a first call is null.
        /// </summary>
        private GroupPropertyViewModel FillAttributes()
        {
            try
            {
                groupAttributes = new GroupWithUserControlPropertyViewModel();

                if (groupAttributes != null)
                {
                    groupAttributes.Label = Translate(1365, "Eigenschaften");

                    attributeGrid = new ManufactoringImportDataAttributeGridViewModel();

                    //Attribute-Liste füllen
                    FillAttributeList();

                    groupAttributes.SnapIn = attributeGrid;
                    
                    groupAttributes.IsExpanded = true;
                }
            }

            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillAttributes Error:" + ex.ToString());
            }

            return groupAttributes;
        }

        /// <summary>
        /// Clears the current attribute grid, then dispatches on the working item's type code. The
        /// five codes are the same ones GetWorkingFromInputItem recognises. An unknown code leaves
        /// the grid empty. Nothing runs when either the grid or the working item is null, and the
        /// Fill methods rely on this guard for _workingItem.
        /// </summary>
        private void FillAttributeList()
        {
            try
            {
                if (attributeGrid != null && _workingItem != null)
                {
                    //Attribute löschen
                    attributeGrid.ClearAttributeList();

                    if (_workingItem.WorkgroupType == "drill")
                    {
                        FillBohrAttributeList();
                    }
                    if (_workingItem.WorkgroupType == "groove")
                    {
                        FillNutAttributeList();
                    }
                    if (_workingItem.WorkgroupType == "pocket circ")
                    {
                        FillKreistascheAttributeList();
                    }
                    if (_workingItem.WorkgroupType == "pocket rect")
                    {
                        FillRechtecktascheAttributeList();
                    }
                    if (_workingItem.WorkgroupType == "mill")
                    {
                        FillKonturAttributeList();
                    }
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillAttributeList Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the drilling rows, in this order: insertion point X/Y/Z, orientation X/Y/Z,
        /// diameter, depth, machine class, type, Info 1 and Info 2. Each row gets a label, the
        /// working item's string value and the workgroup's value formatted as text.
        /// </summary>
        private void FillBohrAttributeList()
        {
            try
            {
                string _IpX = string.Empty;
                string _IpY = string.Empty;
                string _IpZ = string.Empty;
                string _OrX = string.Empty;
                string _OrY = string.Empty;
                string _OrZ = string.Empty;
                string _Dia = string.Empty;
                string _Depth = string.Empty;
                string _Mclass = string.Empty;
                string _WGType = string.Empty;
                string _Info1 = string.Empty;
                string _Info2 = string.Empty;

                // Without a workgroup every destination value stays "", but the rows are still
                // added so the source side is shown.
                if (_workgroupitem != null) {

                    _IpX = _workgroupitem.Ip_x.ToString();
                    // ToString follows the current culture. Where that culture writes a decimal
                    // comma, 12,5 becomes "12,5", and the Replace turns it into "12.5". The same
                    // step is repeated for each numeric field below.
                    _IpX = _IpX.Replace(",", ".");
                    _IpY = _workgroupitem.Ip_y.ToString();
                    _IpY = _IpY.Replace(",", ".");
                    _IpZ = _workgroupitem.Ip_z.ToString();
                    _IpZ = _IpZ.Replace(",", ".");
                    _OrX = _workgroupitem.Or_x.ToString();
                    _OrX = _OrX.Replace(",", ".");
                    _OrY = _workgroupitem.Or_y.ToString();
                    _OrY = _OrY.Replace(",", ".");
                    _OrZ = _workgroupitem.Or_z.ToString();
                    _OrZ = _OrZ.Replace(",", ".");
                    _Dia = _workgroupitem.Dia.ToString();
                    _Dia = _Dia.Replace(",", ".");
                    _Depth = _workgroupitem.De.ToString();
                    _Depth = _Depth.Replace(",", ".");
                    _Mclass = _workgroupitem.Machineclass.ToString();
                    _WGType = _workgroupitem.Wgtype.ToString();
                    _Info1 = _workgroupitem.Info1;
                    _Info2 = _workgroupitem.Info2;



                }


                // The order of these calls is the order of the rows in the grid.
                attributeGrid.AddToAttributeList(Translate(18172, "Einfügepunkt X"),
                                                    _workingItem.WorkgroupPX, _IpX);
                attributeGrid.AddToAttributeList(Translate(18173, "Einfügepunkt Y"),
                                                _workingItem.WorkgroupPY, _IpY);
                attributeGrid.AddToAttributeList(Translate(18174, "Einfügepunkt Z"),
                                                _workingItem.WorkgroupPZ, _IpZ);
                attributeGrid.AddToAttributeList(Translate(9509, "Orientierung X"),
                                                _workingItem.WorkgroupORX, _OrX);
                attributeGrid.AddToAttributeList(Translate(9510, "Orientierung Y"),
                                                _workingItem.WorkgroupORY, _OrY);
                attributeGrid.AddToAttributeList(Translate(9511, "Orientierung Z"),
                                                _workingItem.WorkgroupORZ, _OrZ);
                attributeGrid.AddToAttributeList(Translate(8245, "Durchmesser"),
                                                _workingItem.WorkgroupDiameter, _Dia);
                attributeGrid.AddToAttributeList(Translate(7107, "Tiefe"),
                                                _workingItem.WorkgroupDepth, _Depth);
                attributeGrid.AddToAttributeList(Translate(7704, "Maschinentyp"),
                                                _workingItem.WorkgroupMachineclass, _Mclass);
                attributeGrid.AddToAttributeList(Translate(7703, "Bearbeitungstyp"),
                                                _workingItem.WorkgroupWGType, _WGType);
                attributeGrid.AddToAttributeList(Translate(7705, "Info 1"),
                                                _workingItem.WorkgroupInfo1, _Info1);
                attributeGrid.AddToAttributeList(Translate(7706, "Info 2"),
                                                _workingItem.WorkgroupInfo2, _Info2);
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillBohrAttributeList Error:" + ex.ToString());
            }
        }



        /// <summary>
        /// Adds the groove rows. These use the start point (Sp_*) instead of the insertion point
        /// and the width instead of the diameter. They add end form and machining mode, which are
        /// decoded from numbers into captions.
        /// </summary>
        private void FillNutAttributeList()
        {
            try
            {
                string _SpX = string.Empty;
                string _SpY = string.Empty;
                string _SpZ = string.Empty;
                string _OrX = string.Empty;
                string _OrY = string.Empty;
                string _OrZ = string.Empty;
                string _Width = string.Empty;
                string _Depth = string.Empty;
                string _Mclass = string.Empty;
                string _WGType = string.Empty;
                string _Info1 = string.Empty;
                string _Info2 = string.Empty;
                string _Mode = string.Empty;
                string _EndForm = string.Empty;

                if (_workgroupitem != null) {

                    _SpX = _workgroupitem.Sp_x.ToString();
                    _SpX = _SpX.Replace(",", ".");
                    _SpY = _workgroupitem.Sp_y.ToString();
                    _SpY = _SpY.Replace(",", ".");
                    _SpZ = _workgroupitem.Sp_z.ToString();
                    _SpZ = _SpZ.Replace(",", ".");
                    _OrX = _workgroupitem.Or_x.ToString();
                    _OrX = _OrX.Replace(",", ".");
                    _OrY = _workgroupitem.Or_y.ToString();
                    _OrY = _OrY.Replace(",", ".");
                    _OrZ = _workgroupitem.Or_z.ToString();
                    _OrZ = _OrZ.Replace(",", ".");
                    _Width = _workgroupitem.Width.ToString();
                    _Width = _Width.Replace(",", ".");
                    _Depth = _workgroupitem.De.ToString();
                    _Depth = _Depth.Replace(",", ".");
                    _Mclass = _workgroupitem.Machineclass.ToString();
                    _WGType = _workgroupitem.Wgtype.ToString();
                    _Info1 = _workgroupitem.Info1;
                    _Info2 = _workgroupitem.Info2;
                    // Saw_Mill 0 and 1 and Endf 1 and 2 get captions; any other value leaves _Mode
                    // or _EndForm as "".
                    if (_workgroupitem.Saw_Mill == 0)
                    {
                        _Mode = Translate(1604, "Sägen");
                    }
                    if (_workgroupitem.Saw_Mill == 1)
                    {
                        _Mode = Translate(1605, "Fräsen");
                    }
                    if (_workgroupitem.Endf == 1)
                    {
                        _EndForm = Translate(11619, "eckig");
                    }
                    if (_workgroupitem.Endf == 2)
                    {
                        _EndForm = Translate(11620, "rund");
                    }


                }

                // This rewrites the shared working item in place, turning "0"/"1" and "1"/"2" into
                // the same captions as the destination side. After the first call the fields hold
                // caption text, so later calls leave them unchanged. Any other reader of
                // WorkgroupIMode or WorkgroupEndform then sees the caption and not the code.
                if (_workingItem.WorkgroupIMode == "0")
                {
                    _workingItem.WorkgroupIMode = Translate(1604, "Sägen");
                }
                if (_workingItem.WorkgroupIMode == "1")
                {
                    _workingItem.WorkgroupIMode = Translate(1605, "Fräsen");
                }
                if (_workingItem.WorkgroupEndform == "1")
                {
                    _workingItem.WorkgroupEndform = Translate(11619, "eckig");
                }
                if (_workingItem.WorkgroupEndform == "2")
                {
                    _workingItem.WorkgroupEndform = Translate(11620, "rund");
                }

                // The source side still reads WorkgroupPX/PY/PZ, paired here with the workgroup's
                // start point.
                attributeGrid.AddToAttributeList(Translate(9506, "Startpunkt X"),
                                                    _workingItem.WorkgroupPX, _SpX);
                attributeGrid.AddToAttributeList(Translate(9507, "Startpunkt Y"),
                                                _workingItem.WorkgroupPY, _SpY);
                attributeGrid.AddToAttributeList(Translate(9508, "Startpunkt Z"),
                                                _workingItem.WorkgroupPZ, _SpZ);
                attributeGrid.AddToAttributeList(Translate(9509, "Orientierung X"),
                                                _workingItem.WorkgroupORX, _OrX);
                attributeGrid.AddToAttributeList(Translate(9510, "Orientierung Y"),
                                                _workingItem.WorkgroupORY, _OrY);
                attributeGrid.AddToAttributeList(Translate(9511, "Orientierung Z"),
                                                _workingItem.WorkgroupORZ, _OrZ);
                attributeGrid.AddToAttributeList(Translate(21103, "Nut Breite"),
                                                _workingItem.WorkgroupWidth, _Width);
                attributeGrid.AddToAttributeList(Translate(7107, "Tiefe"),
                                                _workingItem.WorkgroupDepth, _Depth);
                attributeGrid.AddToAttributeList(Translate(11618, "Endform"),
                                                _workingItem.WorkgroupEndform, _EndForm);
                attributeGrid.AddToAttributeList(Translate(9371, "Bearbeitung"),
                                                _workingItem.WorkgroupIMode, _Mode);
                attributeGrid.AddToAttributeList(Translate(7704, "Maschinentyp"),
                                                _workingItem.WorkgroupMachineclass, _Mclass);
                attributeGrid.AddToAttributeList(Translate(7703, "Bearbeitungstyp"),
                                                _workingItem.WorkgroupWGType, _WGType);
                attributeGrid.AddToAttributeList(Translate(7705, "Info 1"),
                                                _workingItem.WorkgroupInfo1, _Info1);
                attributeGrid.AddToAttributeList(Translate(7706, "Info 2"),
                                                _workingItem.WorkgroupInfo2, _Info2);
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillNutAttributeList Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the rectangular-pocket rows: insertion point, orientation, depth and profile, then
        /// X_Dim as length, Y_Dim as width and Corner_Rad as corner radius, followed by the common
        /// machine class, type and info rows.
        /// </summary>
        private void FillRechtecktascheAttributeList()
        {
            try
            {
              
                string _IpX = string.Empty;
                string _IpY = string.Empty;
                string _IpZ = string.Empty;
                string _OrX = string.Empty;
                string _OrY = string.Empty;
                string _OrZ = string.Empty;
                string _Depth = string.Empty;
                string _Profil = string.Empty;
                string _Length = string.Empty;
                string _Width = string.Empty;
                string _Radius = string.Empty;
                string _Mclass = string.Empty;
                string _WGType = string.Empty;
                string _Info1 = string.Empty;
                string _Info2 = string.Empty;

                if (_workgroupitem != null) {

                    _IpX = _workgroupitem.Ip_x.ToString();
                    _IpX = _IpX.Replace(",", ".");
                    _IpY = _workgroupitem.Ip_y.ToString();
                    _IpY = _IpY.Replace(",", ".");
                    _IpZ = _workgroupitem.Ip_z.ToString();
                    _IpZ = _IpZ.Replace(",", ".");

                    _OrX = _workgroupitem.Or_x.ToString();
                    _OrX = _OrX.Replace(",", ".");
                    _OrY = _workgroupitem.Or_y.ToString();
                    _OrY = _OrY.Replace(",", ".");
                    _OrZ = _workgroupitem.Or_z.ToString();
                    _OrZ = _OrZ.Replace(",", ".");

                    _Depth = _workgroupitem.De.ToString();
                    _Depth = _Depth.Replace(",", ".");
                    // Prf is taken as it is, with no comma replacement.
                    _Profil = _workgroupitem.Prf;

                    _Length = _workgroupitem.X_Dim.ToString();
                    _Length = _Length.Replace(",", ".");
                    _Width = _workgroupitem.Y_Dim.ToString();
                    _Width = _Width.Replace(",", ".");
                    _Radius = _workgroupitem.Corner_Rad.ToString();
                    _Radius = _Radius.Replace(",", ".");

                    _Mclass = _workgroupitem.Machineclass.ToString();
                    _WGType = _workgroupitem.Wgtype.ToString();
                    _Info1 = _workgroupitem.Info1;
                    _Info2 = _workgroupitem.Info2;

                }


                attributeGrid.AddToAttributeList(Translate(18172, "Einfügepunkt X"),
                                                    _workingItem.WorkgroupPX, _IpX);
                attributeGrid.AddToAttributeList(Translate(18173, "Einfügepunkt Y"),
                                                _workingItem.WorkgroupPY, _IpY);
                attributeGrid.AddToAttributeList(Translate(18174, "Einfügepunkt Z"),
                                                _workingItem.WorkgroupPZ, _IpZ);
                attributeGrid.AddToAttributeList(Translate(9509, "Orientierung X"),
                                                _workingItem.WorkgroupORX, _OrX);
                attributeGrid.AddToAttributeList(Translate(9510, "Orientierung Y"),
                                                _workingItem.WorkgroupORY, _OrY);
                attributeGrid.AddToAttributeList(Translate(9511, "Orientierung Z"),
                                                _workingItem.WorkgroupORZ, _OrZ);
                attributeGrid.AddToAttributeList(Translate(7107, "Tiefe"),
                                                _workingItem.WorkgroupDepth, _Depth);
                attributeGrid.AddToAttributeList(Translate(7114, "Profil"),
                                                _workingItem.WorkgroupProfil, _Profil);
                attributeGrid.AddToAttributeList(Translate(7699, "Taschenlänge"),
                                                _workingItem.WorkgroupLength, _Length);
                attributeGrid.AddToAttributeList(Translate(7700, "Taschenbreite"),
                                                _workingItem.WorkgroupWidth, _Width);
                attributeGrid.AddToAttributeList(Translate(7701, "Eckradius"),
                                                _workingItem.WorkgroupRadius, _Radius);
                attributeGrid.AddToAttributeList(Translate(7704, "Maschinentyp"),
                                                _workingItem.WorkgroupMachineclass, _Mclass);
                attributeGrid.AddToAttributeList(Translate(7703, "Bearbeitungstyp"),
                                                _workingItem.WorkgroupWGType, _WGType);
                attributeGrid.AddToAttributeList(Translate(7705, "Info 1"),
                                                _workingItem.WorkgroupInfo1, _Info1);
                attributeGrid.AddToAttributeList(Translate(7706, "Info 2"),
                                                _workingItem.WorkgroupInfo2, _Info2);
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillKreistascheAttributeList Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Adds the circular-pocket rows. They match the drilling rows with a profile row added
        /// after depth.
        /// </summary>
        private void FillKreistascheAttributeList()
        {
            try
            {
                
                string _IpX = string.Empty;
                string _IpY = string.Empty;
                string _IpZ = string.Empty;
                string _OrX = string.Empty;
                string _OrY = string.Empty;
                string _OrZ = string.Empty;
                string _Dia = string.Empty;
                string _Depth = string.Empty;
                string _Mclass = string.Empty;
                string _WGType = string.Empty;
                string _Info1 = string.Empty;
                string _Info2 = string.Empty;
                string _Profil = string.Empty;

                if (_workgroupitem != null) {

                    _IpX = _workgroupitem.Ip_x.ToString();
                    _IpX = _IpX.Replace(",", ".");
                    _IpY = _workgroupitem.Ip_y.ToString();
                    _IpY = _IpY.Replace(",", ".");
                    _IpZ = _workgroupitem.Ip_z.ToString();
                    _IpZ = _IpZ.Replace(",", ".");
                    _OrX = _workgroupitem.Or_x.ToString();
                    _OrX = _OrX.Replace(",", ".");
                    _OrY = _workgroupitem.Or_y.ToString();
                    _OrY = _OrY.Replace(",", ".");
                    _OrZ = _workgroupitem.Or_z.ToString();
                    _OrZ = _OrZ.Replace(",", ".");
                    _Dia = _workgroupitem.Dia.ToString();
                    _Dia = _Dia.Replace(",", ".");
                    _Depth = _workgroupitem.De.ToString();
                    _Depth = _Depth.Replace(",", ".");
                    _Mclass = _workgroupitem.Machineclass.ToString();
                    _WGType = _workgroupitem.Wgtype.ToString();
                    _Info1 = _workgroupitem.Info1;
                    _Info2 = _workgroupitem.Info2;
                    _Profil = _workgroupitem.Prf;

                }
                

                attributeGrid.AddToAttributeList(Translate(18172, "Einfügepunkt X"),
                                                    _workingItem.WorkgroupPX, _IpX);
                attributeGrid.AddToAttributeList(Translate(18173, "Einfügepunkt Y"),
                                                _workingItem.WorkgroupPY, _IpY);
                attributeGrid.AddToAttributeList(Translate(18174, "Einfügepunkt Z"),
                                                _workingItem.WorkgroupPZ, _IpZ);
                attributeGrid.AddToAttributeList(Translate(9509, "Orientierung X"),
                                                _workingItem.WorkgroupORX, _OrX);
                attributeGrid.AddToAttributeList(Translate(9510, "Orientierung Y"),
                                                _workingItem.WorkgroupORY, _OrY);
                attributeGrid.AddToAttributeList(Translate(9511, "Orientierung Z"),
                                                _workingItem.WorkgroupORZ, _OrZ);
                attributeGrid.AddToAttributeList(Translate(8245, "Durchmesser"),
                                                _workingItem.WorkgroupDiameter, _Dia);
                attributeGrid.AddToAttributeList(Translate(7107, "Tiefe"),
                                                _workingItem.WorkgroupDepth, _Depth);
                attributeGrid.AddToAttributeList(Translate(7114, "Profil"),
                                                _workingItem.WorkgroupProfil, _Profil);
                attributeGrid.AddToAttributeList(Translate(7704, "Maschinentyp"),
                                                _workingItem.WorkgroupMachineclass, _Mclass);
                attributeGrid.AddToAttributeList(Translate(7703, "Bearbeitungstyp"),
                                                _workingItem.WorkgroupWGType, _WGType);
                attributeGrid.AddToAttributeList(Translate(7705, "Info 1"),
                                                _workingItem.WorkgroupInfo1, _Info1);
                attributeGrid.AddToAttributeList(Translate(7706, "Info 2"),
                                                _workingItem.WorkgroupInfo2, _Info2);
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillKreistascheAttributeList Error:" + ex.ToString());
            }
        }



        /// <summary>
        /// Adds the contour rows: insertion point, orientation, the contour string taken as it is,
        /// then the common rows. No dimension rows are added.
        /// </summary>
        private void FillKonturAttributeList()
        {
            try
            {
                string _Contour = string.Empty;
                string _Mclass = string.Empty;
                string _WGType = string.Empty;
                string _Info1 = string.Empty;
                string _Info2 = string.Empty;
                string _IpX = string.Empty;
                string _IpY = string.Empty;
                string _IpZ = string.Empty;
                string _OrX = string.Empty;
                string _OrY = string.Empty;
                string _OrZ = string.Empty;

                if (_workgroupitem != null) {

                    _Contour = _workgroupitem.Contour;
                    _Mclass = _workgroupitem.Machineclass.ToString();
                    _WGType = _workgroupitem.Wgtype.ToString();
                    _Info1 = _workgroupitem.Info1;
                    _Info2 = _workgroupitem.Info2;

                    _IpX = _workgroupitem.Ip_x.ToString();
                    _IpX = _IpX.Replace(",", ".");
                    _IpY = _workgroupitem.Ip_y.ToString();
                    _IpY = _IpY.Replace(",", ".");
                    _IpZ = _workgroupitem.Ip_z.ToString();
                    _IpZ = _IpZ.Replace(",", ".");
                    _OrX = _workgroupitem.Or_x.ToString();
                    _OrX = _OrX.Replace(",", ".");
                    _OrY = _workgroupitem.Or_y.ToString();
                    _OrY = _OrY.Replace(",", ".");
                    _OrZ = _workgroupitem.Or_z.ToString();
                    _OrZ = _OrZ.Replace(",", ".");

                }


                attributeGrid.AddToAttributeList(Translate(18172, "Einfügepunkt X"),
                                                    _workingItem.WorkgroupPX, _IpX);
                attributeGrid.AddToAttributeList(Translate(18173, "Einfügepunkt Y"),
                                                _workingItem.WorkgroupPY, _IpY);
                attributeGrid.AddToAttributeList(Translate(18174, "Einfügepunkt Z"),
                                                _workingItem.WorkgroupPZ, _IpZ);
                attributeGrid.AddToAttributeList(Translate(9509, "Orientierung X"),
                                                _workingItem.WorkgroupORX, _OrX);
                attributeGrid.AddToAttributeList(Translate(9510, "Orientierung Y"),
                                                _workingItem.WorkgroupORY, _OrY);
                attributeGrid.AddToAttributeList(Translate(9511, "Orientierung Z"),
                                                _workingItem.WorkgroupORZ, _OrZ);
                attributeGrid.AddToAttributeList(Translate(1367, "Kontur"),
                                                _workingItem.WorkgroupContour, _Contour);
                attributeGrid.AddToAttributeList(Translate(7704, "Maschinentyp"),
                                                _workingItem.WorkgroupMachineclass, _Mclass);
                attributeGrid.AddToAttributeList(Translate(7703, "Bearbeitungstyp"),
                                                _workingItem.WorkgroupWGType, _WGType);
                attributeGrid.AddToAttributeList(Translate(7705, "Info 1"),
                                                _workingItem.WorkgroupInfo1, _Info1);
                attributeGrid.AddToAttributeList(Translate(7706, "Info 2"),
                                                _workingItem.WorkgroupInfo2, _Info2);
            }
            catch (Exception ex)
            {
                imosLogging.Log(
                                CoderE.IO303,
                                SeverityE.Error,
                               "ManufactoringImportDataItemViewModel-> FillKonturAttributeList Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Joins the add-row and remove-row handlers' menu items, both built with this row. The
        /// result is cached on the first call, so later calls return it whatever sender they pass.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            return _contextMenu ?? (_contextMenu =
                (new GridViewAddNewRowContextMenuHandler(this)).GetMenuItems(sender).Concat(
                    (new GridViewRemoveRowContextMenuHandler(this)).GetMenuItems(sender)));
        }

        /// <summary>
        /// Created on first access and then reused, so bindings always receive the same command
        /// instance.
        /// </summary>
        public RelayCommand AddNewRowCommand
        {
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(AddNewRowCommandMethod)); }
        }

        /// <summary>
        /// Only raises OnAddNewRow with this row as sender; adding the row is left to the
        /// subscriber. Without subscribers nothing happens.
        /// </summary>
        void AddNewRowCommandMethod(object param)
        {
            if (OnAddNewRow != null)
                OnAddNewRow(this, EventArgs.Empty);
        }

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(RemoveRowCommandMethod)); }
        }

        /// <summary>
        /// Only raises OnRemoveRow with this row as sender; the subscriber does the removal.
        /// Without subscribers nothing happens.
        /// </summary>
        void RemoveRowCommandMethod(object param)
        {
            if (OnRemoveRow != null)
                OnRemoveRow(this, EventArgs.Empty);
        }
    }
}
