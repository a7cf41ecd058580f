/*
 * Shows read-only dongle and module facts in a property grid with two groups. The caller passes
 * all values as strings to FillPropertyGridExt, which stores them and calls CreateProperies.
 * CreateProperies builds text boxes keyed by FIELD_ID. When the grid asks for a box's text,
 * GetStringValue maps the key back to the stored string. The single-argument FillPropertyGrid only
 * clears the images and leaves the properties untouched.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Resources;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;


namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class DonglePropertyGridViewModel : BasePropertyGridViewModel 
    {
        IimosDataList _dataList = null;

        /// <summary>
        /// Keys each text box to one stored string. DONGLE_ABLAUF and FEATURE_ID are shown in the
        /// module group, and the rest in the dongle group.
        /// </summary>
        private enum FIELD_ID
        {
            DONGLETYP,
            USER,
            COMPUTERNAME,
            DONGLE_ID,
            DONGLE_SESSION,
            DONGLE_ABLAUF,
            FEATURE_ID
        }

        /// <summary>
        /// These strings start empty, so every box reads empty until FillPropertyGridExt has run.
        /// Each call overwrites all seven fields.
        /// </summary>
        string _featureID = string.Empty;
        string _featureAblauf = string.Empty;

        string _dongleTyp = string.Empty;
        string _dongleUser = string.Empty;
        string _dongleComputer = string.Empty;
        string _dongleID = string.Empty;
        string _dongleSession = string.Empty;

        GroupPropertyViewModel _groupDongle = null;
        GroupPropertyViewModel _groupModule = null;

        public DonglePropertyGridViewModel() : base() 
        {
            imos.MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);
            NameEnabled = false;            
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        /// <summary>
        /// Builds nothing; only FillPropertyGridExt fills the grid.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Image1 = null;
            Image2 = null;
        }

        /// <summary>
        /// Stores the values unchanged, with no checks, then rebuilds both groups. ID and ablauf
        /// feed the module group; dongleTyp, User, Comp, dongleID and Session feed the dongle
        /// group.
        /// </summary>
        public void FillPropertyGridExt(string name, string ID, string ablauf, string dongleTyp, string User,string Comp,string dongleID,string Session)
        {
            Image1 = null;
            Image2 = null;
            Name = name;
            NameMaxLength = 30;
            _featureID = ID;
            _featureAblauf = ablauf;
            _dongleTyp = dongleTyp;
            _dongleUser = User;
            _dongleComputer = Comp;
            _dongleID = dongleID;
            _dongleSession = Session;
            CreateProperies();           
        }

        /// <summary>
        /// Both groups are built into a new collection before DestroyProperties runs on the
        /// still-assigned old one. DisableTheProperties then reaches the new groups through
        /// Properties, and the notifications tell bindings to re-read the grid and its visibility.
        /// </summary>
        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> newprops = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel group = FillDongleProperties();
            group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            newprops.Add(group);

            GroupPropertyViewModel groupModul = FillModuleProperties();
            groupModul.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            newprops.Add(groupModul);


            DestroyProperties();

            this.Properties = newprops;
            DisableTheProperties();

            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => this.PropertyGridVisible);
            this.IsImageVisibility = false;


        }

        /// <summary>
        /// The five text boxes appear in Add order, followed by an EmptyPropertyViewModel.
        /// IsExpanded is set only after the rows are added.
        /// </summary>
        private GroupPropertyViewModel FillDongleProperties()
        {
            _groupDongle = new GroupPropertyViewModel();
            _groupDongle.Label = this.Translate(19395, "Dongle");
            _groupDongle.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);                    

            _groupDongle.Properties.Add(CreateTextBox<FIELD_ID>(19446, "Dongletyp", FIELD_ID.DONGLETYP, null));
            _groupDongle.Properties.Add(CreateTextBox<FIELD_ID>(7827, "Benutzer", FIELD_ID.USER, null));
            _groupDongle.Properties.Add(CreateTextBox<FIELD_ID>(19449, "Computername", FIELD_ID.COMPUTERNAME, null));
            _groupDongle.Properties.Add(CreateTextBox<FIELD_ID>(19450, "Dongle-ID", FIELD_ID.DONGLE_ID, null));
            _groupDongle.Properties.Add(CreateTextBox<FIELD_ID>(19451, "Dongle-SessionID", FIELD_ID.DONGLE_SESSION, null));


            _groupDongle.Properties.Add(new EmptyPropertyViewModel());
            
            _groupDongle.IsExpanded = true;

            return _groupDongle;          
        }

      
        /// <summary>
        /// The feature id comes before the expiry date. The expiry date shows the ablauf argument
        /// under the DONGLE_ABLAUF key.
        /// </summary>
        private GroupPropertyViewModel FillModuleProperties()
        {
            _groupModule = new GroupPropertyViewModel();
            _groupModule.Label = this.Translate(19456, "Modul");
            _groupModule.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
          

            _groupModule.Properties.Add(CreateTextBox<FIELD_ID>(19457, "Feature ID", FIELD_ID.FEATURE_ID, null));
            _groupModule.Properties.Add(CreateTextBox<FIELD_ID>(19452, "Ablaufdatum", FIELD_ID.DONGLE_ABLAUF, null));
           
            _groupModule.Properties.Add(new EmptyPropertyViewModel());

            _groupModule.IsExpanded = true;

            return _groupModule;            
        }

       

        /// <summary>
        /// T must be FIELD_ID; otherwise the as-cast yields null and field.Value throws
        /// InvalidOperationException. The fields argument is ignored. For example, DONGLE_ABLAUF
        /// returns _featureAblauf, which is the ablauf value last passed to FillPropertyGridExt.
        /// </summary>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            var field = type as FIELD_ID?;

            string res = string.Empty;
            // erst die Felder betrachten
            switch (field.Value)
            {
                case FIELD_ID.DONGLETYP:                   
                    res= _dongleTyp;
                    break;

                case FIELD_ID.USER:
                    res = _dongleUser;
                    break;

                case FIELD_ID.COMPUTERNAME:
                    res = _dongleComputer;
                    break;

                case FIELD_ID.DONGLE_ID:
                    res = _dongleID;
                    break;
                case FIELD_ID.DONGLE_SESSION:
                    res = _dongleSession;
                    break;
                case FIELD_ID.DONGLE_ABLAUF:
                    res = _featureAblauf;
                    break;
                case FIELD_ID.FEATURE_ID:
                    res = _featureID;
                    break;
            }

            return res;
        }
    }
}
