/*
 * Shows read-only facts about one database in a property grid, in groups for files and sizes,
 * maintenance and installed packages. The caller passes all values as strings to the
 * multi-argument FillPropertyGrid, which stores them and calls CreateProperies. That method builds
 * each group's text boxes keyed by FIELD_ID. When the grid later asks for a box's text,
 * GetStringValue maps the key back to the stored string. The package group reads Name as the
 * database whose packages it lists.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Resources;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.MVVMHelper;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class DatabasePropertyGridViewModel : BasePropertyGridViewModel 
    {
        IimosDataList _dataList = null;

        /// <summary>
        /// Keys each text box to one of the string fields below. CreateTextBox receives a key, and
        /// GetStringValue maps it back.
        /// </summary>
        private enum FIELD_ID
        {
            OWNER,
            DATE_CREATE,
            TOTALSIZE,
            DB_SIZE,
            PROTOCOL_SIZE,
            DB_FILE,
            PROTOCOL_FILE,
            LAST_BACKUP,
            LAST_DIFF,
            LAST_PROTOCOL 
        }

        /// <summary>
        /// These display strings are held between FillPropertyGrid and the grid's later
        /// GetStringValue calls. They start empty, so a box reads empty until the multi-argument
        /// FillPropertyGrid has run.
        /// </summary>
        string _Size = string.Empty;
        string _Owner = string.Empty;
        string _DateCreate = string.Empty;

        string _TotalData = string.Empty;
        string _ProtocolSize = string.Empty;
        string _dbFile = string.Empty;
        string _ProtocolFile = string.Empty;
        string _LastBackup = string.Empty;
        string _LastDiff = string.Empty;
        string _LastProtocol = string.Empty;

        /// <summary>
        /// These keep the groups from the latest CreateProperies call reachable. Each rebuild
        /// overwrites them.
        /// </summary>
        GroupPropertyViewModel _groupDB = null;
        GroupPropertyViewModel _groupWartung = null;
        DatabasePackagesPropertyGridViewModel _groupPackage = null;

        public DatabasePropertyGridViewModel() : base() 
        {
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            NameEnabled = false;            
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// This overload only clears both images and builds no properties; the grid content comes
        /// from the overload below.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
        }

        /// <summary>
        /// Stores the values as given, with no formatting or checks, then rebuilds the grid. Name
        /// is set before CreateProperies because FillPackageProperties passes it on. Note that
        /// sizedate lands in _TotalData, which is shown for DB_SIZE, while groesse lands in _Size,
        /// which is shown for TOTALSIZE.
        /// </summary>
        public void FillPropertyGrid(string name, string owner, string datecreate,string groesse, string sizedate, string sizeprotcol, string mdffile, string ldffile, string lastbackup, string lastdiff, string lastprotocol)
        {
            Image1 = null;
            Image2 = null;
            NameMaxLength = 30;
            Name = name;
            _Size = groesse;
            _Owner = owner;
            _DateCreate = datecreate;

            _TotalData = sizedate;
            _ProtocolSize = sizeprotcol;
            _dbFile = mdffile;
            _ProtocolFile = ldffile;
            _LastBackup = lastbackup;
            _LastDiff = lastdiff;
            _LastProtocol = lastprotocol;
            CreateProperies();           
        }

        /// <summary>
        /// Builds all three groups into a fresh collection first, so the old collection stays
        /// assigned until the new one is complete. The Add order is the on-screen group order:
        /// database, maintenance, packages.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel> newprops = new ObservableCollection<WPFFramework.ViewModel.BasePropertyViewModel>();

            GroupPropertyViewModel groupdb = FillDatabaseProperties();
            groupdb.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            newprops.Add(groupdb);

            GroupPropertyViewModel groupWartung = FillWartungProperties();
            groupWartung.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newprops.Add(groupWartung);

            GroupPropertyViewModel groupPackage = FillPackageProperties();
            groupPackage.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newprops.Add(groupPackage);


            // DestroyProperties runs while Properties still refers to the previous collection; the
            // new one is assigned only afterwards. DisableTheProperties follows the assignment, so
            // it reaches the new groups through Properties.
            DestroyProperties();

            this.Properties = newprops;
            DisableTheProperties();

            // Both notifications follow the swap, so bindings re-read the grid and its visibility
            // only once the new groups are in place.
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
            this.IsImageVisibility = false;


        }

        private GroupPropertyViewModel FillDatabaseProperties()
        {
            _groupDB = new GroupPropertyViewModel();
            _groupDB.Label = this.Translate(19557, "Datenbankname");
            _groupDB.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            _groupDB.IsExpanded = true;

            // The Add order is the row order. The trailing EmptyPropertyViewModel is appended
            // after the seven text boxes.
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19469, "Besitzer", FIELD_ID.OWNER, null));
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19471, "Erstellt am", FIELD_ID.DATE_CREATE, null));
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19472, "Größe", FIELD_ID.TOTALSIZE, null));
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19473, "Datenbanksicherung (BAK)", FIELD_ID.DB_SIZE, null));
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19474, "Transaktionsprotokollspeicher", FIELD_ID.PROTOCOL_SIZE, null));
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19475, "Speicherort der Datenbank (MDF)", FIELD_ID.DB_FILE, null));
            _groupDB.Properties.Add(CreateTextBox<FIELD_ID>(19476, "Speicherort der Protokolldatei (LDF)", FIELD_ID.PROTOCOL_FILE, null));

            _groupDB.Properties.Add(new EmptyPropertyViewModel());
           


            return _groupDB;          
        }

        private GroupPropertyViewModel FillWartungProperties()
        {
            _groupWartung = new GroupPropertyViewModel();
            _groupWartung.Label = this.Translate(19470, "Wartung");
            _groupWartung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            _groupWartung.IsExpanded = true;

            _groupWartung.Properties.Add(CreateTextBox<FIELD_ID>(19477, "Letzte Datenbanksicherung", FIELD_ID.LAST_BACKUP, null));
            _groupWartung.Properties.Add(CreateTextBox<FIELD_ID>(19478, "Letzte differenzielle Sicherung", FIELD_ID.LAST_DIFF, null));
            _groupWartung.Properties.Add(CreateTextBox<FIELD_ID>(19479, "Letzte Protokollsicherung", FIELD_ID.LAST_PROTOCOL, null));

            _groupWartung.Properties.Add(new EmptyPropertyViewModel());

            return _groupWartung;
        }

        /// <summary>
        /// Constructing this group immediately queries the packages for Name, so Name must already
        /// hold the database name; whatever Name holds is passed on as is.
        /// </summary>
        private GroupPropertyViewModel FillPackageProperties()
        {
            _groupPackage = new DatabasePackagesPropertyGridViewModel(Name);
            _groupPackage.IsExpanded = true;           

            return _groupPackage;
        }

        /// <summary>
        /// T must be FIELD_ID; otherwise the as-cast yields null and field.Value throws
        /// InvalidOperationException. The fields argument is not read. Each key returns its stored
        /// string; for example, LAST_DIFF returns whatever was passed as lastdiff to
        /// FillPropertyGrid.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var field = type as FIELD_ID?;

            string res = string.Empty;
           
            // erst die Felder betrachten
            switch (field.Value)
            {
                case FIELD_ID.OWNER:
                    res = _Owner;
                    break;

                case FIELD_ID.DATE_CREATE:
                    res = _DateCreate;
                    break;

                case FIELD_ID.TOTALSIZE:
                    res = _Size;
                    break;

                case FIELD_ID.DB_SIZE:
                    res = _TotalData;
                    break;
                case FIELD_ID.PROTOCOL_SIZE:
                    res = _ProtocolSize;
                    break;
                case FIELD_ID.DB_FILE:
                    res = _dbFile;
                    break;
                case FIELD_ID.PROTOCOL_FILE:
                    res = _ProtocolFile;
                    break;
                case FIELD_ID.LAST_BACKUP:
                    res = _LastBackup;
                    break;
                case FIELD_ID.LAST_DIFF:
                    res = _LastDiff;
                    break;
                case FIELD_ID.LAST_PROTOCOL:
                    res = _LastProtocol;
                    break;

            }


            return res;
        }
    }
}
