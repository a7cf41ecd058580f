/*
 * Drives a dialog that builds an SQL query from XML definition files and inserts it as a new
 * DataSet into a report definition. The constructor reads two folder settings and loads every XML
 * file from the definition folder into KonfigurationList. Selecting a configuration rebuilds
 * KonfigurationTreeList as groups with checkable columns. The next command turns the checked
 * columns into SQL via GetSQLResultString and stores it in DatasetValue. InsertDataSettoXML then
 * fetches the report file, checks the DataSet name, appends the DataSet, re-imports the file into
 * the database and deletes the local copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Linq.Expressions;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using imos.Data;
using imos.Data.Model.Artikel;

using WPFFramework.HelperClassen;
using imos.MVVMHelper;

using ElementManagerControl.Model.DataSetGenerator;
using ElementManagerControl.View.InteractiveControls;
using System.IO;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;
using imos.Base;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// ViewModel für den DataSetGenerator
    /// </summary>
    public class DataSetGeneratorViewModel : ViewModelBaseTranslate
    {
        /// <summary>
        /// SQLConnection Mgr
        /// </summary>
        protected ISQLConnect _sqlConnect;
        /// <summary>
        /// DialogView
        /// </summary>
        DataSetGeneratorView _DlgView;
        /// <summary>
        /// Path Konfiguration
        /// </summary>
        private string m_ConfigDefinitionPath = string.Empty;
        /// <summary>
        /// output path
        /// </summary>
        private string Outputpath = string.Empty;
        /// <summary>
        /// Name-Attribut je Spalte
        /// </summary>
        private Dictionary<object, string> _columnNames = new Dictionary<object, string>();

        // properties
        /// <summary>
        /// Reportname
        /// </summary>
        private string _reportname;
        /// <summary>
        /// DataSetname
        /// </summary>
        private string _datasetname;
        /// <summary>
        /// DataSetValue
        /// </summary>
        private string _datasetvalue;
        /// <summary>
        /// List of Konfigurations
        /// </summary>
        private ObservableCollection<DataSetGeneratorItemModel> _konfigurationlist;
        /// <summary>
        /// Baumstruktur der Konfigurationen
        /// </summary>
        private ObservableCollection<DataSetGeneratorTreeItemModel> _konfigurationtreelist;
        /// <summary>
        /// Selektierte Konfiguration
        /// </summary>
        private DataSetGeneratorItemModel _selectedKonfiguration;
        /// <summary>
        /// Commands
        /// </summary>
        private RelayCommand _nextCommand;
        /// <summary>
        /// Each of the cancel, help and copy commands follows the next command's lazy pattern: it
        /// is created on the first read of its property and added to the inherited Commands
        /// collection once, because later reads return the stored instance.
        /// </summary>
        private RelayCommand _cancelCommand;
        private RelayCommand _helpCommand;
        private RelayCommand _copyCommand;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="_view"></param>
        public DataSetGeneratorViewModel(DataSetGeneratorView _view)
        {
            // Both collections must exist before FillConfigurationList runs at the end of the
            // constructor, because that method clears them and the SelectedKonfiguration setter
            // fills the tree list. The default DataSetName is a translated text with a German
            // fallback.
            _DlgView = _view;
            KonfigurationList = new ObservableCollection<DataSetGeneratorItemModel>();
            KonfigurationTreeList = new ObservableCollection<DataSetGeneratorTreeItemModel>();
            DataSetName = Translation.Translate(19922, "Neuer DataSet");
            // get path
            IApplicationSettings caller = null;
            // If IApplicationSettings cannot be resolved, both paths stay empty.
            // FillConfigurationList then only logs the missing folder, and the dialog opens with
            // empty lists.
            if (ServiceLocator.TryResolve<IApplicationSettings>(out caller))
            {
                object obj = caller.GetSetting("CONFIGPATH");
                if (obj != null)
                {
                    m_ConfigDefinitionPath = obj.ToString();
                    // The trailing backslash is normalised before the subfolder is appended. A
                    // setting of Cfg and a setting of Cfg\ both become Cfg\DataSetDefinitions\, so
                    // the file names concatenated later in FillConfigurationList form valid paths.
                    if (!m_ConfigDefinitionPath.EndsWith("\\"))
                    {
                        m_ConfigDefinitionPath = m_ConfigDefinitionPath + "\\";
                    }
                    m_ConfigDefinitionPath = m_ConfigDefinitionPath + "DataSetDefinitions\\";
                }
                // The report output path gets the same trailing-backslash normalisation: a setting
                // of Out yields Out\, and a setting already ending in a backslash is kept as it
                // is.
                obj = caller.GetSetting("PATH_REPORTOUTPUT");
                if (obj != null)
                {
                    Outputpath = obj.ToString();
                    if (!Outputpath.EndsWith("\\"))
                    {
                        Outputpath = Outputpath + "\\";
                    }
                }
            }
            // init connection
            ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
            // The SQL connection is resolved before this call because selecting the first
            // configuration builds the tree at once. Each group node's FolderItemCollection is
            // created with _sqlConnect, so it would otherwise receive an unset connection.
            FillConfigurationList();
        }

        #region Accessors

        /// <summary>
        /// Reportname bekommen oder setzen
        /// </summary>
        public String ReportName
        {
            // InsertDataSettoXML uses ReportName both as the NAME filter for reading the record
            // and as the name passed to Retrieve. SetProperty raises the change notification for
            // bindings.
            get
            {
                return _reportname;
            }
            set
            {
                base.SetProperty(ref _reportname, value, () => ReportName);
            }
        }

        /// <summary>
        /// DataSetname
        /// </summary>
        public String DataSetName
        {
            // DataSetName is compared case-insensitively against existing DataSet names in
            // CheckDataSetName and written as the new element's Name attribute by
            // InsertDataSetName.
            get
            {
                return _datasetname;
            }
            set
            {
                base.SetProperty(ref _datasetname, value, () => DataSetName);
            }
        }

        /// <summary>
        /// DatasetValue
        /// </summary>
        public string DatasetValue
        {
            // DatasetValue holds the generated SQL text. NextCommandMethod fills it from
            // GetSQLResultString right before InsertDataSetName writes it into the CommandText
            // element.
            get
            {
                return _datasetvalue;
            }
            set
            {
                base.SetProperty(ref _datasetvalue, value, () => DatasetValue);
            }
        }

        /// <summary>
        /// List of configurations
        /// </summary>
        public ObservableCollection<DataSetGeneratorItemModel> KonfigurationList
        {
            // KonfigurationList holds one entry per XML file found by FillConfigurationList, in
            // ascending last-write-time order. The setter only replaces the field.
            get
            {
                return _konfigurationlist;
            }
            set
            {
                _konfigurationlist = value;
            }
        }

        /// <summary>
        /// Konfiguration als Baum
        /// </summary>
        public ObservableCollection<DataSetGeneratorTreeItemModel> KonfigurationTreeList
        {
            // The tree list is what GetSQLResultString walks. The IsChecked state of its column
            // nodes decides which columns end up in the generated SQL, so it is rebuilt whenever
            // the selection changes.
            get
            {
                return _konfigurationtreelist;
            }
            set
            {
                _konfigurationtreelist = value;
            }
        }

        /// <summary>
        /// SelectedKonfiguration
        /// </summary>
        public DataSetGeneratorItemModel SelectedKonfiguration
        {
            get
            {
                return _selectedKonfiguration;
            }
            // Assigning a configuration rebuilds the tree right after the notification, which
            // discards any checked columns of the previous configuration. Assigning null leaves
            // the tree empty.
            set
            {
                _selectedKonfiguration = value;
                OnPropertyChanged(() => SelectedKonfiguration);
                FillTreeFromConfig();
            }
        }

        #endregion Accessors

        /// <summary>
        /// Datenstruktur der XML-Definition in eine Tree-List umwandeln
        /// </summary>
        private void FillTreeFromConfig()
        {
            // Builds a two-level tree. Each item group becomes one level-0 node that carries the
            // group's FROM expression, join switch names and expression, and each column becomes a
            // level-1 node under it. The list is cleared first. Example: a group with three
            // columns yields four nodes, one expanded parent and three unchecked children.
            _konfigurationtreelist.Clear();
            if (_selectedKonfiguration != null)
            {
                foreach (DataSetGeneratorItemGroupColumnModel item in _selectedKonfiguration.ItemList)
                {
                    DataSetGeneratorTreeItemModel _treeitemgroup = new DataSetGeneratorTreeItemModel(null, item.FromExpression, item.JoinsSwitchList, item.Expression, 0);
                    _treeitemgroup.Name = item.DefinitionName;
                    _treeitemgroup.Parent = null;
                    // The column nodes of a group live in a FolderItemCollection built with
                    // _sqlConnect and an undefined folder table. Its ParentItem is then set so the
                    // collection points back to the group node, matching each child's Parent.
                    _treeitemgroup.SubItems = new FolderItemCollection(_sqlConnect, imos.Data.Model.Folder.Folder.FolderTable.Undefiniert, null);
                    (_treeitemgroup.SubItems as FolderItemCollection).ParentItem = _treeitemgroup;
                    foreach (DataSetGeneratorItemColumnModel column in item.ColumnList)
                    {
                        // Column nodes get empty FROM and expression strings, no join list and the
                        // column model as first argument. GetSQLResultString only treats sub-items
                        // whose DataSetItem is not null as columns.
                        DataSetGeneratorTreeItemModel _treeitemcolumn = new DataSetGeneratorTreeItemModel(column, string.Empty, null, string.Empty, 1);
                        _treeitemcolumn.Name = column.DefinitionName;
                        // Every column starts unchecked, so a freshly selected configuration
                        // produces no select list until the user ticks columns. The group is
                        // expanded so its columns are visible.
                        _treeitemcolumn.IsChecked = false;
                        _treeitemcolumn.Parent = _treeitemgroup;
                        _treeitemgroup.SubItems.Add(_treeitemcolumn);
                    }
                    _treeitemgroup.IsExpanded = true;
                    _konfigurationtreelist.Add(_treeitemgroup);
                }
                OnPropertyChanged(() => KonfigurationList);
            }
        }

        /// <summary>
        /// FillConfigurationList
        /// </summary>
        private void FillConfigurationList()
        {
            // Clearing both collections first means a repeated call does not duplicate entries.
            // Zeile counts the configurations added in this run and is used only to decide whether
            // a default selection exists.
            _konfigurationlist.Clear();
            _konfigurationtreelist.Clear();
            int Zeile = 0;
            try
            {
                if (!string.IsNullOrEmpty(m_ConfigDefinitionPath))
                {
                    var directory = new System.IO.DirectoryInfo(m_ConfigDefinitionPath);
                    // Files are sorted oldest first by LastWriteTime, so the default selection
                    // below is the least recently written definition. Example: if a.xml was
                    // written before b.xml, a.xml becomes index 0 and is selected.
                    var myfiles = (from f in directory.GetFiles()
                                   orderby f.LastWriteTime ascending
                                   select f).ToList();

                    foreach (var file in myfiles)
                    {
                        string xmlfile = m_ConfigDefinitionPath + file.Name;
                        // The extension test is case-insensitive through ToUpperInvariant, so
                        // Def.xml and DEF.XML both pass and all other files are skipped. Each
                        // accepted file adds exactly one entry, because ParseXMLFile returns a
                        // model even when parsing fails.
                        if (xmlfile.ToUpperInvariant().EndsWith(".XML") == true)
                        {
                            DataSetGeneratorItemModel newItem = ParseXMLFile(xmlfile);
                            _konfigurationlist.Add(newItem);
                            Zeile++;
                        }
                    }
                    // The first entry is selected only if at least one file was added. The
                    // assignment goes through the property setter, which builds the tree.
                    if (Zeile > 0)
                    {
                        SelectedKonfiguration = _konfigurationlist[0];
                    }
                }
                else
                    imosLogging.Log(CoderE.DORRONO_WPFLib, SeverityE.ERROR, "DataSetGenerator ReadXMLFiles -> Missing Folder: " + m_ConfigDefinitionPath);
            }
            catch (Exception ex)
            {
                // An exception, such as a missing directory, is logged. The list then keeps
                // whatever entries were added before the failure.
                imosLogging.Log(CoderE.DORRONO_WPFLib, ex);
            }
        }

        /// <summary>
        /// XML-Konfiguration lesen
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <returns></returns>
        private DataSetGeneratorItemModel ParseXMLFile(string xmlfile)
        {
            // A new model is returned in every case. If the file does not exist nothing is set,
            // not even XMLName. A parse error is logged and the partly filled model is returned,
            // so fields read before the failing point keep their values.
            DataSetGeneratorItemModel returnVal = new DataSetGeneratorItemModel();
            if (File.Exists(xmlfile))
            {
                returnVal.XMLName = xmlfile;

                try
                {
                    // The reader detects the encoding from a byte order mark. The whole text is
                    // read and parsed in one step before any element is examined.
                    using (StreamReader sr = new StreamReader(xmlfile, true))
                    {
                        XDocument doc = XDocument.Parse(sr.ReadToEnd());
                        sr.Close();
                        // Descendants("XML") matches elements named XML without namespace at any
                        // depth. If several match, each pass writes into the same model, so the
                        // last match wins for single-valued fields such as InitalExpression.
                        var mydecendants = from decenAnyElement in doc.Descendants("XML") select decenAnyElement;
                        foreach (XElement at1 in mydecendants)
                        {
                            string name1 = at1.Name.LocalName;
                            if (string.Compare(name1, ("XML"), StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                string _definitionname = string.Empty;
                                string _msg = string.Empty;
                                // The root attributes are matched case-insensitively. Msg and
                                // Description_Msg hold numeric translation keys. A non-numeric
                                // value makes Convert.ToInt32 throw, which aborts parsing of the
                                // rest of the file.
                                foreach (XAttribute attrib in at1.Attributes())
                                {
                                    string name2 = attrib.Name.LocalName;
                                    if (string.Compare(name2, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        _definitionname = attrib.Value;
                                    }
                                    if (string.Compare(name2, ("Msg"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        if (attrib.Value != "")
                                        {
                                            _msg = Translation.Translate(Convert.ToInt32(attrib.Value), "");
                                        }
                                    }
                                    if (string.Compare(name2, ("Description_Msg"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        if (attrib.Value != "")
                                        {
                                            int msg = Convert.ToInt32(attrib.Value);
                                            returnVal.Description = Translation.Translate(msg, "");
                                        }
                                    }
                                }
                                // A non-empty translated Msg text takes precedence over the raw
                                // Name. Example: Name="Orders" with Msg="" yields DefinitionName
                                // "Orders". If the translation itself comes back empty, Name is
                                // used as well.
                                if (string.IsNullOrEmpty(_msg) == false)
                                {
                                    returnVal.DefinitionName = _msg;
                                }
                                else
                                {
                                    returnVal.DefinitionName = _definitionname;
                                }
                                foreach (XElement elem in at1.Elements())
                                {
                                    name1 = elem.Name.LocalName;
                                    // The INITIAL element's Expression becomes InitalExpression,
                                    // which GetSQLResultString puts on the first line of the
                                    // generated SQL.
                                    if (string.Compare(name1, ("INITIAL"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        foreach (XAttribute attrib_ex in elem.Attributes())
                                        {
                                            if (string.Compare(attrib_ex.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                returnVal.InitalExpression = attrib_ex.Value;
                                            }
                                        }
                                    }
                                    if (string.Compare(name1, ("ITEMS"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        ObservableCollection<DataSetGeneratorItemGroupColumnModel> _return = new ObservableCollection<DataSetGeneratorItemGroupColumnModel>();
                                        // Every child element of ITEMS becomes a group, whatever
                                        // its element name. Its Name, Msg, Description_Msg and
                                        // Expression attributes are read the same way as on the
                                        // root.
                                        foreach (XElement elem1 in elem.Elements())
                                        {
                                            DataSetGeneratorItemGroupColumnModel _newitemgroup = new DataSetGeneratorItemGroupColumnModel();
                                            string _itemname = string.Empty;
                                            string _itemmsg = string.Empty;
                                            foreach (XAttribute attrib in elem1.Attributes())
                                            {
                                                string name2 = attrib.Name.LocalName;
                                                if (string.Compare(name2, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    _itemname = attrib.Value;
                                                }
                                                if (string.Compare(name2, ("Msg"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    if (attrib.Value != "")
                                                    {
                                                        _itemmsg = Translation.Translate(Convert.ToInt32(attrib.Value), "");
                                                    }
                                                }
                                                if (string.Compare(name2, ("Description_Msg"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    if (attrib.Value != "")
                                                    {
                                                        int msg = Convert.ToInt32(attrib.Value);
                                                        _newitemgroup.Description = Translation.Translate(msg, "");
                                                    }
                                                }
                                                if (string.Compare(name2, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    _newitemgroup.Expression = attrib.Value;
                                                }
                                            }
                                            // The same precedence as for the root applies: a
                                            // non-empty translated Msg replaces the group's raw
                                            // Name as its display name.
                                            if (string.IsNullOrEmpty(_itemmsg) == false)
                                            {
                                                _newitemgroup.DefinitionName = _itemmsg;
                                            }
                                            else
                                            {
                                                _newitemgroup.DefinitionName = _itemname;
                                            }
                                            // The children of a group are read as follows: COLUMNS
                                            // gives the column list, FROM gives the group's FROM
                                            // expression and JOIN_SWITCH gives its join names.
                                            // Other children are ignored. If one of them appears
                                            // twice, the later one replaces the earlier result.
                                            foreach (XElement elemitem in elem1.Elements())
                                            {
                                                name1 = elemitem.Name.LocalName;
                                                if (string.Compare(name1, ("COLUMNS"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    // ITEM-COLUMN
                                                    ObservableCollection<DataSetGeneratorItemColumnModel> _itemcolumn = new ObservableCollection<DataSetGeneratorItemColumnModel>();
                                                    foreach (XElement elemcolumn in elemitem.Elements())
                                                    {
                                                        // Only COLUMN children count; other element names
                                                        // under COLUMNS are skipped. The attributes of each
                                                        // column are matched case-insensitively like the
                                                        // group's.
                                                        if (string.Compare(elemcolumn.Name.LocalName, ("COLUMN"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                        {
                                                            DataSetGeneratorItemColumnModel _newColumn = new DataSetGeneratorItemColumnModel();
                                                            IEnumerable<XAttribute> col = elemcolumn.Attributes();
                                                            string _colname = string.Empty;
                                                            string _colmsg = string.Empty;
                                                            foreach (XAttribute attrib in col)
                                                            {
                                                                if (string.Compare(attrib.Name.LocalName, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                                {
                                                                    _colname = attrib.Value;
                                                                }
                                                                if (string.Compare(attrib.Name.LocalName, ("Msg"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                                {
                                                                    if (attrib.Value != "")
                                                                    {
                                                                        _colmsg = Translation.Translate(Convert.ToInt32(attrib.Value), "");
                                                                    }
                                                                }
                                                                if (string.Compare(attrib.Name.LocalName, ("Description_Msg"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                                {
                                                                    if (attrib.Value != "")
                                                                    {
                                                                        int msg = Convert.ToInt32(attrib.Value);
                                                                        _newColumn.Description = Translation.Translate(msg, "");
                                                                    }
                                                                }
                                                                // Constraint is stored as an integer.
                                                                // GetSQLResultString still emits the expression of
                                                                // an unchecked column when this value is 1. An empty
                                                                // value leaves the model's initial value untouched.
                                                                if (string.Compare(attrib.Name.LocalName, ("Constraint"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                                {
                                                                    if (attrib.Value != "")
                                                                    {
                                                                        int constraint = Convert.ToInt32(attrib.Value);
                                                                        _newColumn.Constraint = constraint;
                                                                    }
                                                                }
                                                                if (string.Compare(attrib.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                                {
                                                                    _newColumn.Expression = attrib.Value;
                                                                }
                                                            }
                                                            if (string.IsNullOrEmpty(_colmsg) == false)
                                                            {
                                                                _newColumn.DefinitionName = _colmsg;
                                                            }
                                                            else
                                                            {
                                                                _newColumn.DefinitionName = _colname;
                                                            }
                                                            // The raw Name is kept in _columnNames, keyed by the
                                                            // column model, because DefinitionName may hold a
                                                            // translated Msg text. Example: Name="ART_NR" with a
                                                            // translated Msg shows the translation in the tree,
                                                            // but the select list uses ART_NR. Columns without a
                                                            // Name get no entry, and the node name is used
                                                            // instead.
                                                            if (!string.IsNullOrEmpty(_colname)) _columnNames[_newColumn] = _colname;
                                                            _itemcolumn.Add(_newColumn);
                                                        }
                                                    }
                                                    _newitemgroup.ColumnList = _itemcolumn;
                                                }
                                                if (string.Compare(name1, ("FROM"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    // ITEM-FROM
                                                    foreach (XAttribute attrib_ex in elemitem.Attributes())
                                                    {
                                                        if (string.Compare(attrib_ex.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                        {
                                                            _newitemgroup.FromExpression = attrib_ex.Value;
                                                        }
                                                    }
                                                }
                                                // The Name values of the ENABLE children are
                                                // collected in document order. They are keys into
                                                // the JOINS map under COMPILE and are used only when
                                                // the group contributes checked columns.
                                                if (string.Compare(name1, ("JOIN_SWITCH"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                {
                                                    // ITEM JOIN_SWITCH -> Joinfolge
                                                    IEnumerable<XElement> _switchlist = elemitem.Elements();
                                                    ObservableCollection<string> _liste = new ObservableCollection<string>();
                                                    foreach (XElement elemvalue in _switchlist)
                                                    {
                                                        if (string.Compare(elemvalue.Name.LocalName, ("ENABLE"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                        {
                                                            foreach (XAttribute attrib in elemvalue.Attributes())
                                                            {
                                                                if (string.Compare(attrib.Name.LocalName, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                                {
                                                                    _liste.Add(attrib.Value);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    _newitemgroup.JoinsSwitchList = _liste;
                                                }
                                            }
                                            _return.Add(_newitemgroup);
                                        }
                                        returnVal.ItemList = _return;
                                    }
                                    // The COMPILE children fill the parts that GetSQLResultString
                                    // assembles after the per-group bodies: BEGIN_SELECT, FROM,
                                    // the named JOINS and END_SELECT.
                                    if (string.Compare(name1, ("COMPILE"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        foreach (XElement elemcomp in elem.Elements())
                                        {
                                            name1 = elemcomp.Name.LocalName;
                                            if (string.Compare(name1, ("BEGIN_SELECT"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                foreach (XAttribute attrib_ex in elemcomp.Attributes())
                                                {
                                                    if (string.Compare(attrib_ex.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                    {
                                                        returnVal.BeginSelect = attrib_ex.Value;
                                                    }
                                                }
                                            }
                                            if (string.Compare(name1, ("FROM"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                foreach (XAttribute attrib_ex in elemcomp.Attributes())
                                                {
                                                    if (string.Compare(attrib_ex.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                    {
                                                        returnVal.CompileFrom = attrib_ex.Value;
                                                    }
                                                }
                                            }
                                            if (string.Compare(name1, ("JOINS"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                // The join map goes from name to expression.
                                                // Dictionary.Add throws on a repeated name; the
                                                // exception is caught below and stops parsing of the
                                                // file. Joins with an empty name are skipped, and a
                                                // missing Expression is stored as an empty string.
                                                Dictionary<string, string> _join = new Dictionary<string, string>();
                                                foreach (XElement elemcompjoin in elemcomp.Elements())
                                                {
                                                    if (string.Compare(elemcompjoin.Name.LocalName, ("JOIN"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                    {
                                                        string _joinname = string.Empty;
                                                        string _joinvalue = string.Empty;
                                                        foreach (XAttribute attrib in elemcompjoin.Attributes())
                                                        {
                                                            if (string.Compare(attrib.Name.LocalName, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                            {
                                                                _joinname = attrib.Value;
                                                            }
                                                            if (string.Compare(attrib.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                            {
                                                                _joinvalue = attrib.Value;
                                                            }
                                                        }
                                                        if (string.IsNullOrEmpty(_joinname) == false)
                                                        {
                                                            _join.Add(_joinname, _joinvalue);
                                                        }
                                                    }
                                                }
                                                returnVal.CompileJoins = _join;
                                            }
                                            if (string.Compare(name1, ("END_SELECT"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                foreach (XAttribute attrib_ex in elemcomp.Attributes())
                                                {
                                                    if (string.Compare(attrib_ex.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                                    {
                                                        returnVal.EndSelect = attrib_ex.Value;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The GENERATE Expression is stored as GenerateExpression,
                                    // which becomes the last line of the generated SQL.
                                    if (string.Compare(name1, ("GENERATE"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        foreach (XAttribute attrib_ex in elem.Attributes())
                                        {
                                            if (string.Compare(attrib_ex.Name.LocalName, ("Expression"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                            {
                                                returnVal.GenerateExpression = attrib_ex.Value;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception ex1)
                {
                    // The log entry covers XML syntax errors, non-numeric keys and duplicate join
                    // names. The caller still receives and lists the partly filled model.
                    imosLogging.Log(CoderE.DORRONO_WPFLib, ex1);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// SQL-Result generieren
        /// </summary>
        /// <returns></returns>
        private string GetSQLResultString()
        {
            // Works in two passes. First it walks the tree groups and collects one SELECT body per
            // group, a shared select list and the distinct join names. Then it joins the selected
            // configuration's parts in a fixed order. With no selection the result is an empty
            // string, never null.
            List<string> _joinlist = new List<string>();
            string _sqlcommand = string.Empty;
            string _sqlbegincommand = string.Empty;
            string _sqlbody = string.Empty;
            string _sqlinbody = string.Empty;
            // Tree-Item-Group
            foreach (DataSetGeneratorTreeItemModel item in _konfigurationtreelist)
            {
                if (item.SubItems != null)
                {
                    // _bodyenable records whether the group has at least one checked column, and
                    // _bodyresult collects this group's expressions.
                    bool _bodyenable = false;
                    string _bodyresult = string.Empty;
                    // JOIN-Switch
                    string _sqlbodycommand = "SELECT ";
                    // Tree-Item-Columns
                    foreach (DataSetGeneratorTreeItemModel item1 in item.SubItems)
                    {
                        // Only sub-items with a column model are handled. Nodes whose DataSetItem
                        // is null add nothing to any part.
                        if (item1.DataSetItem != null)
                        {
                            if (item1.IsChecked == true)
                            {
                                _bodyenable = true;
                                // The select list uses the group's NameExpression plus the
                                // column's Name attribute as kept at parse time.
                                string _colname;
                                // Example: group NameExpression T with checked columns named A and
                                // B gives a select list of "T.A ,\nT.B". The same columns with
                                // expressions eA and eB give a body of "eA ,eB". _sqlinbody spans
                                // all groups, so a second group's columns continue the same list
                                // after " ,\n".
                                string resulttext = item.NameExpression + "." + (_columnNames.TryGetValue(item1.DataSetItem, out _colname) ? _colname : item1.Name);
                                if (_sqlinbody != "")
                                {
                                    _sqlinbody = _sqlinbody + " ,\n";
                                }
                                _sqlinbody = _sqlinbody + resulttext;
                                if (_bodyresult != "")
                                {
                                    _bodyresult = _bodyresult + " ,";
                                }
                                _bodyresult = _bodyresult + item1.DataSetItem.Expression;
                            }
                            else
                            {
                                // SQL-Constraint
                                if (item1.DataSetItem.Constraint == 1)
                                {
                                    if (_bodyresult != "")
                                    {
                                        _bodyresult = _bodyresult + " ,\n";
                                    }
                                    _bodyresult = _bodyresult + item1.DataSetItem.Expression;
                                }
                            }
                        }
                    }
                    // A group with any expression appends "SELECT " + expressions + " " +
                    // FromExpression + " " to _sqlbody, with no other separator between groups.
                    // Example: expressions eA, eB and FromExpression F give "SELECT eA ,eB F ".
                    // This also happens when only constraint columns contributed.
                    if (!string.IsNullOrEmpty(_bodyresult))
                    {
                        _sqlbodycommand = _sqlbodycommand + _bodyresult;
                        _sqlbodycommand = _sqlbodycommand + " ";
                        _sqlbodycommand = _sqlbodycommand + item.FromExpression;
                        _sqlbodycommand = _sqlbodycommand + " ";
                        _sqlbody = _sqlbody + _sqlbodycommand;
                    }
                    // Join names are collected only from groups that have a checked column.
                    // Duplicates are removed case-insensitively, keeping the first spelling and
                    // order. Example: groups with [J1, J2] and [j2, J3] yield J1, J2, J3.
                    if (_bodyenable && !string.IsNullOrEmpty(_bodyresult))
                    {
                        //Parse _ListofJoins und Joins in Liste speichern
                        foreach (string join in item.JoinsSwitchList)
                        {
                            bool newitem = false;
                            foreach (string current in _joinlist)
                            {
                                if (string.Compare(current, join, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    newitem = true;
                                    break;
                                }
                            }
                            if (newitem == false)
                            {
                                _joinlist.Add(join);
                            }
                        }
                    }
                }
            }
            // Fill Body
            if (_selectedKonfiguration != null)
            {
                // The SQL is assembled in this order: InitalExpression, group bodies, BeginSelect,
                // select list, CompileFrom, joins, EndSelect, GenerateExpression. Each part ends
                // with a newline, and every part after the first is prefixed with a space. A null
                // part concatenates as empty text.
                _sqlcommand = _sqlcommand + _selectedKonfiguration.InitalExpression + "\n";
                _sqlcommand = _sqlcommand + " " + _sqlbody + "\n";
                _sqlcommand = _sqlcommand + " " + _selectedKonfiguration.BeginSelect + "\n";
                _sqlcommand = _sqlcommand + " " + _sqlinbody + "\n";
                _sqlcommand = _sqlcommand + " " + _selectedKonfiguration.CompileFrom + "\n";
                // JoinList anfügen
                foreach (string join in _joinlist)
                {
                    string _result = string.Empty;
                    // Each collected join name is resolved through CompileJoins. A name with no
                    // entry leaves _result null and adds no line, so a switch name missing from
                    // JOINS drops out of the query.
                    _selectedKonfiguration.CompileJoins.TryGetValue(join, out _result);
                    if (_result != null)
                    {
                        _sqlcommand = _sqlcommand + " " + _result + "\n";
                    }
                }

                _sqlcommand = _sqlcommand + " " + _selectedKonfiguration.EndSelect + "\n";
                _sqlcommand = _sqlcommand + " " + _selectedKonfiguration.GenerateExpression + "\n";
            }
            return _sqlcommand;
        }

        /// <summary>
        /// Einfügen des DataSets in RDL-File
        /// </summary>
        /// <returns></returns>
        private bool InsertDataSettoXML()
        {
            // Returns true only when the name was free and the insertion and import path ran. The
            // steps run in order: fetch the report file, check the name, insert the DataSet,
            // re-import into the database, delete the local file.
            bool returnVal = false;
            BinData _datamodel = new BinData(_sqlConnect);
            _datamodel.ReadEmptyFields();
            // The two templates filter on NAME equal to ReportName and on INTERNTYPE "RDL". They
            // are passed to Read before Import and Update are called.
            imos.Data.WhereTemplate[] _whereTemplates = new imos.Data.WhereTemplate[]
			{
				new imos.Data.WhereTemplate
				{
					ID = "NAME",
					Value = ReportName,
					condition = imos.Data.WhereCondition.AND
				},
				new imos.Data.WhereTemplate
				{
					ID = "INTERNTYPE",
					Value = "RDL",
					condition = imos.Data.WhereCondition.AND,
					type = imos.Data.WhereType.EQUAL
				}
			};
            // The return value of Retrieve is used as a full path to a local report file.
            // CheckDataSetName, InsertDataSetName, Import and the final delete all work on that
            // path.
            string _fullfile = _datamodel.Retrieve(ReportName, "RDL", m_ConfigDefinitionPath);
            // prüfen ob DataSet bereits vorhanden
            if (!CheckDataSetName(_fullfile))
            {
                // Einfügen Element in RDL
                InsertDataSetName(_fullfile);

                // importieren in die Datenbank
                _datamodel.Read(_whereTemplates);
                _datamodel.Import(_fullfile);
                _datamodel.Update();
                // The local copy is removed after Update. ReadOnly, Hidden and Archive are cleared
                // first because FileInfo.Delete throws on a read-only file.
                FileInfo datei = new FileInfo(_fullfile);
                if (datei.Exists)
                {
                    datei.Attributes = datei.Attributes & ~(FileAttributes.ReadOnly | FileAttributes.Hidden | FileAttributes.Archive);
                    datei.Delete();
                }
                returnVal = true;
                string title = Translation.Translate(19917, "DataSet Generator");
                string msg = Translation.Translate(19938, "Dataset erfolgreich erstellt.");
                // Showing the success box is the only feedback here. Closing the dialog is left to
                // NextCommandMethod, based on the returned value.
                new MessageBoxHelper(title, msg, MessageBoxImage.Information, null).ShowOKBox();
            }
            else
            {
                returnVal = false;
                // DataSet name doppelt, or the report file could not be read or parsed
                string title = Translation.Translate(19917, "DataSet Generator");
                string msg = Translation.Translate(19939, "Ein Dataset mit diesem Namen existiert bereits. Bitte geben Sie einen anderen Namen ein.");
                new MessageBoxHelper(title, msg, MessageBoxImage.Information, null).ShowOKBox();
            }
            return returnVal;
        }

        /// <summary>
        /// Prüfen ob DataSet-Name schon im RDL als Element vorhanden ist
        /// </summary>
        /// <param name="rdlfile"></param>
        /// <returns>true if the name is found, or if the file cannot be read or parsed, so that nothing is inserted</returns>
        private bool CheckDataSetName(string rdlfile)
        {
            // Returns true if a DataSet named like DataSetName already exists, ignoring case, so
            // "Neuer DataSet" and "neuer dataset" collide. _found records whether the
            // report-definition namespace holds any DataSet element at all.
            bool returnVal = false;
            try
            {
                using (StreamReader sr = new StreamReader(rdlfile, true))
                {
                    bool _found = false;
                    XDocument doc = XDocument.Parse(sr.ReadToEnd());
                    sr.Close();
                    var mydecendants = from decenAnyElement
                                       in doc.Descendants(XName.Get("DataSet", "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition")) select decenAnyElement;
                    foreach (XElement expre1 in mydecendants)
                    {
                        _found = true;
                        if (string.Compare(expre1.Name.LocalName, ("DataSet"), StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            foreach (XAttribute attrib in expre1.Attributes())
                            {
                                if (string.Compare(attrib.Name.LocalName, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    if (string.Compare(attrib.Value, DataSetName, StringComparison.InvariantCultureIgnoreCase) == 0)
                                    {
                                        returnVal = true;
                                    }
                                }
                            }
                        }
                    }
                    // When no DataSet exists, an empty DataSets element is appended to the root
                    // and the file is saved, even though the method returns false.
                    // InsertDataSetName only appends to existing DataSets elements and needs this
                    // target.
                    if (!_found)
                    {
                        XNamespace xnReport = "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition";
                        XElement _newDataSets = new XElement(xnReport + "DataSets");
                        doc.Root.Add(_newDataSets);
                        doc.Save(rdlfile);
                    }
                }
            }
            catch (Exception ex1)
            {
                imosLogging.Log(CoderE.DORRONO_WPFLib, ex1);
                // Any read or parse error counts as "name exists", so InsertDataSettoXML takes the
                // branch that inserts and imports nothing.
                returnVal = true;
            }
            return returnVal;
        }

        /// <summary>
        /// Einfügen DataSet inklusive SQL-Query in RLD anhängen
        /// </summary>
        /// <param name="rdlfile"></param>
        /// <returns></returns>
        private void InsertDataSetName(string rdlfile)
        {
            // If several DataSource elements exist, the loop keeps overwriting _dataSources, so
            // the last Name wins. With none, the new DataSourceName element is written empty.
            string _dataSources = string.Empty;
            try
            {
                using (StreamReader sr = new StreamReader(rdlfile, true))
                {
                    XDocument doc = XDocument.Parse(sr.ReadToEnd());
                    sr.Close();
                    var mydecendants = from decenAnyElement
                                       in doc.Descendants(XName.Get("DataSource", "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition")) select decenAnyElement;
                    foreach (XElement expre1 in mydecendants)
                    {
                        if (string.Compare(expre1.Name.LocalName, ("DataSource"), StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            foreach (XAttribute attrib in expre1.Attributes())
                            {
                                if (string.Compare(attrib.Name.LocalName, ("Name"), StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    _dataSources = attrib.Value;
                                }
                            }
                        }
                    }
                    var mydecendants1 = from decenAnyElement
                                       in doc.Descendants(XName.Get("DataSets", "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition")) select decenAnyElement;
                    // The new DataSet is appended to every matching DataSets element. Its shape is
                    // DataSet with a Name attribute in no namespace, containing Query, which holds
                    // DataSourceName and CommandText with DatasetValue.
                    foreach (XElement expre2 in mydecendants1)
                    {
                        if (string.Compare(expre2.Name.LocalName, ("DataSets"), StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            XNamespace xnReport = "http://schemas.microsoft.com/sqlserver/reporting/2010/01/reportdefinition";
                            XElement _newDataSet = new XElement(xnReport + "DataSet");
                            XAttribute _xattr = new XAttribute("Name", DataSetName);
                            _newDataSet.Add(_xattr);
                            XElement _newQuery = new XElement(xnReport + "Query");
                            XElement _newDataSourceName = new XElement(xnReport + "DataSourceName", _dataSources);
                            _newQuery.Add(_newDataSourceName);
                            XElement _newCommandText = new XElement(xnReport + "CommandText", DatasetValue);
                            _newQuery.Add(_newCommandText);
                            // new XElement(_newQuery) adds a copy of the Query element, built with
                            // XElement's copy constructor.
                            _newDataSet.Add(new XElement(_newQuery));
                            expre2.Add(_newDataSet);
                        }
                    }
                    // The document is saved back to the same path. Exceptions are logged and not
                    // rethrown, so InsertDataSettoXML continues with the import either way.
                    doc.Save(rdlfile);
                }
            }
            catch (Exception ex1)
            {
                imosLogging.Log(CoderE.DORRONO_WPFLib, ex1);
            }
        }

        #region Commands

        /// <summary>
        /// OK-CommandPattern - 
        /// Initiate the Command
        /// </summary>
        public RelayCommand NextCommand
        {
            get
            {
                // The command is created and registered on the first read only. Later reads return
                // the same instance, so Commands holds it once.
                if (this._nextCommand == null)
                {
                    _nextCommand = new RelayCommand(NextCommandMethod);
                    Commands.Add(_nextCommand);
                }
                return _nextCommand;
            }
        }

        /// <summary>
        /// OK-Command -> Execute, was wird bei OK-Command aufgerufen
        /// </summary>
        /// <param name="param"></param>
        private void NextCommandMethod(object param)
        {
            // DatasetValue must be set before InsertDataSettoXML, because InsertDataSetName writes
            // it as CommandText. On success the dialog closes with result true. Otherwise the
            // view's Show is called, so the user can enter another name.
            DatasetValue = GetSQLResultString();
            if (InsertDataSettoXML())
            {
                _DlgView.DialogResult = true;
                _DlgView.Close();
            }
            else
            {
                _DlgView.Show();
            }
        }

        /// <summary>
        /// Cancel-CommandPattern - 
        /// Initiate the Command
        /// </summary>
        public RelayCommand CancelCommand
        {
            get
            {
                if (_cancelCommand == null)
                {
                    _cancelCommand = new RelayCommand(CancelCommandMethod);
                    Commands.Add(_cancelCommand);
                }
                return _cancelCommand;
            }
        }

        /// <summary>
        /// Cancel-Command -> Execute, was wird bei Cancel-Command aufgerufen
        /// </summary>
        /// <param name="param"></param>
        private void CancelCommandMethod(object param)
        {
            // Cancel sets DialogResult to false and closes the view without generating SQL or
            // touching any file.
            _DlgView.DialogResult = false;
            _DlgView.Close();
        }


        /// <summary>
        /// Hilfe-CommandPattern - 
        /// Initiate the Command
        /// </summary>
        public RelayCommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                {
                    _helpCommand = new RelayCommand(HelpCommandMethod);
                    Commands.Add(_helpCommand);
                }
                return _helpCommand;
            }
        }

        /// <summary>
        /// Hilfe-Command -> Execute, was wird bei Hilfe-Command aufgerufen
        /// </summary>
        /// <param name="param"></param>
        private void HelpCommandMethod(object param)
        {
            // The help topic is passed as a string key to StartHelp.
            InterfaceHelp HelpDisplay = new InterfaceHelp();
            HelpDisplay.StartHelp("20006");
        }


        /// <summary>
        /// Copy-CommandPattern - 
        /// Initiate the Command
        /// </summary>
        public RelayCommand CopyCommand
        {
            get
            {
                if (_copyCommand == null)
                {
                    _copyCommand = new RelayCommand(CopyCommandMethod);
                    Commands.Add(_copyCommand);
                }
                return _copyCommand;
            }
        }

        /// <summary>
        /// Copy-Command -> Execute, was wird bei Copy-Command aufgerufen
        /// </summary>
        /// <param name="param"></param>
        private void CopyCommandMethod(object param)
        {
            // The SQL is regenerated from the current tree state. DatasetValue and the report file
            // are left unchanged, so copying never writes a DataSet.
            Clipboard.SetText(GetSQLResultString());
            string title = Translation.Translate(19917, "DataSet Generator");
            string msg = Translation.Translate(19940, "SQL-Statement wurde in die Zwischenablage kopiert.");
            new MessageBoxHelper(title, msg, MessageBoxImage.Information, null).ShowOKBox();
        }

        #endregion // Commands

        #region Labelling

        /// <summary>
        /// DialogTitle
        /// </summary>
        public string DialogTitel
        {
            get
            {
                // The dialog title uses the same translation key as the message box titles, so
                // both show the same text. Each label property here returns a translated text with
                // a German fallback through the inherited Translate.
                return Translate(19917, "DataSet Generator");
            }
        }
        /// <summary>
        /// Label Datasetname festlegen
        /// </summary>
        public string SetLabelDataSetName
        {
            get
            {
                return Translate(19918, "DataSet Name");
            }
        }

        /// <summary>
        /// Label OK- Button
        /// </summary>
        public string SetLabelButtonOk
        {
            get
            {
                return Translate(5299, "Weiter >");
            }
        }


        /// <summary>
        /// Label Cancel- Button
        /// </summary>
        public string SetLabelButtonCancel
        {
            get
            {
                return Translate(7615, "Abbrechen");
            }
        }


        /// <summary>
        /// Label Help- Button
        /// </summary>
        public string SetLabelButtonHilfe
        {
            get
            {
                return Translate(7820, "Hilfe");
            }
        }

        /// <summary>
        /// Label Configuration
        /// </summary>
        public string SetLabelKonfiguration
        {
            get
            {
                return Translate(5435, "Konfiguration");
            }
        }

        /// <summary>
        /// Label Clipboard
        /// </summary>
        public string SetLabelClipboard
        {
            get
            {
                return Translate(23729, "Zwischenablage");
            }
        }

        /// <summary>
        /// Label verfügbare Ausgabefelder
        /// </summary>
        public string SetLabelAvailableFields
        {
            get
            {
                return Translate(19919, "Verfügbare Ausgabefelder");
            }
        }

        #endregion Labelling
    }
}
