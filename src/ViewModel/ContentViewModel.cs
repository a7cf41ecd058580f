/*
 * Hosts whichever content item is currently shown and exposes its name, icon and inner view model
 * for binding. A large switch maps each SelectedObjItemType to a newly built
 * ContentBaseItemViewModel subclass, or to null with a false result for types that have no item.
 * Assigning ParentContentViewModel moves the event subscriptions from the old item to the new one
 * and raises a ContentSnapIn change. Name, Icon and ContentSnapIn are computed from that item on
 * every read, not cached. Switching goes ShowHierarchyTreeView, then ChangeContentViewModel, which
 * detaches the old item, records CurrentType, builds the new item, hands it its Data and only then
 * calls MyInitialize.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Windows.Media;
using imos.Base;
using imos.Data.Model.Folder;
using imos.MVVMHelper;
using EnumShare;
using ElementManagerControl.Model;
using ElementManagerControl.ViewModel.Content;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel.FolderTree.Constraints;
using ElementManagerControl.ViewModel.Content.Dimensioning;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Manages the content view
    /// </summary>
    public class ContentViewModel : ViewModelBaseDisposable
    {

        /// <summary>
        /// Backing field for UserRights. When null it is filled from the ServiceLocator on the next
        /// read.
        /// </summary>
        private IImosUserRights _userRights;
        public IImosUserRights UserRights
        {
            get
            {
                // Resolves and caches on first access. Setting null makes the next read resolve
                // again.
                return _userRights ?? (_userRights = ServiceLocator.Resolve<IImosUserRights>());
            }
            set { _userRights = value; }
        }

        #region Properties
        /// <summary>
        /// Empty string when no item is shown. Bindings learn of changes through the OnNameChanged
        /// relay below.
        /// </summary>
        public string Name
        {
            get
            {
                if (_parentContentViewModel != null)
                {
                    return _parentContentViewModel.Name;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Assign this only through the property, because the setter is what subscribes and
        /// unsubscribes the item's events.
        /// </summary>
        private ContentBaseItemViewModel _parentContentViewModel = null;
        public ContentBaseItemViewModel ParentContentViewModel
        {
            get
            {
                return _parentContentViewModel;
            }
            set
            {
                // Handlers come off the old item first, so a replaced item can no longer raise
                // notifications here. Assigning the same instance again ends with exactly one
                // subscription per event.
                if (_parentContentViewModel != null)
                {
                    _parentContentViewModel.OnTreeViewChanged -= _parentContentViewModel_OnTreeViewChanged;
                    _parentContentViewModel.OnSearchModeChanged -= _parentContentViewModel_OnSearchModeChanged;
                    _parentContentViewModel.OnNameChanged -= _parentContentViewModel_OnNameChanged;
                    _parentContentViewModel.OnIconChanged -= _parentContentViewModel_OnIconChanged;
                }

                _parentContentViewModel = value;

                if(_parentContentViewModel != null)
                {
                    _parentContentViewModel.OnTreeViewChanged += _parentContentViewModel_OnTreeViewChanged;
                    _parentContentViewModel.OnSearchModeChanged += _parentContentViewModel_OnSearchModeChanged;
                    _parentContentViewModel.OnNameChanged += _parentContentViewModel_OnNameChanged;
                    _parentContentViewModel.OnIconChanged += _parentContentViewModel_OnIconChanged;
                }

                // ContentSnapIn is derived from the item, so this notice makes bound views pick up
                // the new inner view model, or null.
                OnPropertyChanged(() => this.ContentSnapIn);


            }
        }

        /// <summary>
        /// For when the item swaps its own ContentViewModel while the item itself stays the same, a
        /// case the setter does not see.
        /// </summary>
        public void RefreshContentSnapIn()
        {
            OnPropertyChanged(() => this.ContentSnapIn);
        }


        /// <summary>
        /// Relays the item's name change as a change of this object's Name property.
        /// </summary>
        void _parentContentViewModel_OnNameChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => this.Name);
        }

        /// <summary>
        /// Relays the item's icon change so that Icon is read again from the tree's selected item.
        /// </summary>
        void _parentContentViewModel_OnIconChanged(object sender, EventArgs e)
        {
            OnPropertyChanged(() => this.Icon);
        }

        void _parentContentViewModel_OnSearchModeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returns the item's inner view model, for example the material property grid for a
        /// material item. It is null when nothing is shown.
        /// </summary>
        public ViewModelBase ContentSnapIn
        {
            get
            {
                if (_parentContentViewModel != null)
                {
                    return _parentContentViewModel.ContentViewModel;
                }
                return null;
            }

        }

        /// <summary>
        /// Set before the new item is built, so it keeps the requested type even when creation
        /// fails and ParentContentViewModel is null.
        /// </summary>
        public SelectedObjItemType CurrentType { get; set; }

        /// <summary>
        /// Overwritten on every Icon read. It holds only the last result.
        /// </summary>
        ImageSource res = null;
        public ImageSource Icon
        {
            get
            {
                // Needs an item, its tree and a selected entry. If any of them is missing the icon
                // is null.
                if (_parentContentViewModel != null && _parentContentViewModel.TreeViewModel != null && _parentContentViewModel.TreeViewModel.SelectedItem != null)
                {
                    IFolderItem item =_parentContentViewModel.TreeViewModel.SelectedItem;
                    res = item.Icon;
                }
                else
                {
                    res = null;
                }

               

                return res; 
            }
        }

        public void RefreshIcon()
        {
            OnPropertyChanged(() => this.Icon);
        }

        /// <summary>
        /// A public field. Writing it directly skips the TextForeground change notice.
        /// </summary>
        public bool _foreground;

        public bool TextForeground
        {
            get { return _foreground; }
            set
            {
                _foreground = value;
                // Raised by string name, unlike the expression-based notices used elsewhere in
                // this class.
                OnPropertyChanged("TextForeground");

            }
        }

        private bool _visibility;

        public bool Visible
        {
            get { return _visibility; }
            set
            {
                _visibility = value;
                OnPropertyChanged("Visible");

            }
        }
        /// <summary>
        /// Re-reads both values that come from the current item and its tree selection.
        /// </summary>
        public void UpdateItem()
        {
            OnPropertyChanged(() => this.Icon);
            OnPropertyChanged(() => this.Name);
        }
        #endregion

        #region Methods

        void _parentContentViewModel_OnTreeViewChanged(object sender, EventArgs e)
        {

        }

        #region Constructor
        public ContentViewModel()
        {
            // No item exists yet, so Name is empty, Icon and ContentSnapIn are null until the
            // first switch.
            CurrentType = SelectedObjItemType.NONE;
        }
        #endregion Constructor

        #region Interne Methoden
        /// <summary>
        /// Public entry point for switching; data is handed on untouched to the factory.
        /// </summary>
        public void ShowHierarchyTreeView(SelectedObjItemType newContentViewModelType, object data=null)
        {
            ChangeContentViewModel(newContentViewModelType, data);
        }

        

        /// <summary>
        /// Erstellt das neue ViewModel und verknüpft die entsprechenden Daten
        /// </summary>
        public bool CreateNewParentContentViewModel(SelectedObjItemType newContentViewModelType, object data = null)
        {
            // Stays true unless the type falls into a branch that leaves no item.
            bool retValue = true;

            switch (newContentViewModelType)
            {
                #region Global

                // Each case builds a fresh instance and assigns it through the property, so
                // subscriptions and the ContentSnapIn notice happen on every assignment.
                case SelectedObjItemType.MATERIAL:
                {
                    ParentContentViewModel = new ContentMaterialViewModel();
                    break;
                }

                case SelectedObjItemType.ARTICLECATEGORY:
                {
                    ParentContentViewModel = new ContentArticlecategoryViewModel();
                    break;
                }

                case SelectedObjItemType.DOCMAN:
                {
                    ParentContentViewModel = new ContentDocmanViewModel();
                    break;
                }

                case SelectedObjItemType.CAMMaschine:
                {
                    ParentContentViewModel = new ContentCAMMachineViewModel();
                    break;
                }

                case SelectedObjItemType.CAMWORKFLOW:
                {
                    ParentContentViewModel = new ContentCAMWorkflowsViewModel();
                    break;
                }

                case SelectedObjItemType.CAMToolType:
                {
                    ParentContentViewModel = new ContentCAMToolTypeViewModel();
                    break;
                }

                case SelectedObjItemType.CAMTOOL:
                 {
                     ParentContentViewModel = new ContentCAMToolViewModel();
                    break;
                }

                case SelectedObjItemType.KALKULATION_OBB:
                {
                    ParentContentViewModel = new ContentKalkulationViewModel();
                    break;
                }

                case SelectedObjItemType.KONSTREGELN_OBB:
                {
                    ParentContentViewModel = new ContentKonstruktionsregelnViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_OBB:
                {
                    ParentContentViewModel = new ContentEinzelteileOberboedenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_MITBOE:
                {
                    ParentContentViewModel = new ContentEinzelteileMittelboedenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_UNTBOE:
                {
                    ParentContentViewModel = new ContentEinzelteileUnterboedenViewModel();
                    break;
                }

                case SelectedObjItemType.ARBEITSPLAENE:
                {
                    ParentContentViewModel = new ContentArbetsplaeneViewModel();
                    break;
                }

                case SelectedObjItemType.ARBEITSSCHRITTEN:
                {
                    ParentContentViewModel = new ContentArbeitsschritteViewModel();
                    break;
                }

                case SelectedObjItemType.KALKULATIONSPRINZIPIEN:
                {
                    ParentContentViewModel = new ContentKalkulationsprinzipViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_KSETSEI:
                {
                    ParentContentViewModel = new ContentEinzelteileKorpusseitenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_MITTELSEITEN:
                {
                    ParentContentViewModel = new ContentEinzelteileMittelseitenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_RUECKWAENDE:
                {
                    ParentContentViewModel = new ContentEinzelteileRueckwaendeViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_TUEREN:
                {
                    ParentContentViewModel = new ContentEinzelteileTuerenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_SCHUBKAESTEN:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.ContentEinzelteileSchubkaestenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_FALTSCHIEBETUEREN:
                {
                    ParentContentViewModel = new ContentEinzelteileFalt_SchiebetuerenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_EINLEGEBODEN:
                {
                    ParentContentViewModel = new ContentEinzelteileEinlegeboedenViewModel();
                    break;
                }

                case SelectedObjItemType.EINZELTEILE_BLENDEN:
                {
                    ParentContentViewModel = new ContentEinzelteileBlendenViewModel();
                    break;
                }
                case SelectedObjItemType.LANGTEILE_ARBPLTTEN:
                {
                    ParentContentViewModel = new ContentLangteileArbeitsplattenViewModel();
                    break;
                }

                case SelectedObjItemType.LANGTEILE_KRANZLST:
                {
                    ParentContentViewModel = new ContentLangteileKranzleistenViewModel();
                    break;
                }

                case SelectedObjItemType.LANGTEILE_LICHTLST:
                {
                    ParentContentViewModel = new ContentLangteileLichtleistenViewModel();
                    break;
                }
                case SelectedObjItemType.LANGTEILE_SOCKELLST:
                {
                    ParentContentViewModel = new ContentLangteileSockelleistenViewModel();
                    break;
                }

                case SelectedObjItemType.GRIFFE_SCHLOESSER:
                {
                    ParentContentViewModel = new ContentGriffeUndSchloesserViewModel();
                    break;
                }

                case SelectedObjItemType.GRIFFHOEHENPRINZIPIEN:
                {
                    ParentContentViewModel = new ContentGriffhoehenViewModel();
                    break;
                }

                case SelectedObjItemType.SCHUBKAESTEN_HETTICH_4_0:
                {
                    ParentContentViewModel = new ContentSchubkaesten_4_0ViewModel();
                    break;
                }

                case SelectedObjItemType.VERBINDER_ALLGEMEIN_4_0:
                {
                    ParentContentViewModel = new ContentVerbinder_4_0ViewModel();
                    break;
                }

                case SelectedObjItemType.NUTVERERBUNGSPRINZIPIEN:
                {
                    ParentContentViewModel = new ContentNutvererbungViewModel();
                    break;
                }

                case SelectedObjItemType.TRENNPRINZIPIEN:
                {
                    ParentContentViewModel = new ContentTrennprinzipienViewModel();
                    break;
                }

                case SelectedObjItemType.VERBINDUNGSSITUATIONEN:
                {
                    ParentContentViewModel = new ContentVerbindungssituationenViewModel();
                    break;
                }

                case SelectedObjItemType.VERBINDERSETS:
                {
                    ParentContentViewModel = new ContentVerbindersetsViewModel();
                    break;
                }

                case SelectedObjItemType.VERBINDER:
                {
                    ParentContentViewModel = new ContentVerbinderViewModel();
                    break;
                }

                case SelectedObjItemType.VERBINDUNGSTYPEN:
                {
                    ParentContentViewModel = new ContentVerbindungstypenViewModel();
                    break;
                }

                case SelectedObjItemType.BAUTEILAUSPRAEGUNG:
                {
                    ParentContentViewModel = new ContentBauteilauspraegungViewModel();
                    break;
                }

                case SelectedObjItemType.MASSVARIABLEN_KAUFTEILE:
                {
                    ParentContentViewModel = new ContentMassvariable_KaufteileViewModel();
                    break;
                }

                case SelectedObjItemType.BESCHICHTUNGEN:
                {
                    ParentContentViewModel = new ContentBeschichtungenViewModel();
                    break;
                }

                case SelectedObjItemType.PROFILE:
                {
                    ParentContentViewModel = new ContentProfileViewModel();
                    break;
                }

                case SelectedObjItemType.FARBPRINZIPIEN:
                {
                    ParentContentViewModel = new ContentFarbprinzipienViewModel();
                    break;
                }

                case SelectedObjItemType.AUSSENKONTUREN:
                {
                    ParentContentViewModel = new ContentAussenkonturenViewModel();
                    break;
                }

                case SelectedObjItemType.INNENKONTUREN:
                {
                    ParentContentViewModel = new ContentInnenkonturenViewModel();
                    break;
                }

                case SelectedObjItemType.GRUNDFORMEN:
                {
                    ParentContentViewModel = new ContentGrundformenViewModel();
                    break;
                }

                case SelectedObjItemType.PROFILGEOMETRIEN:
                {
                    ParentContentViewModel = new ContentProfilgeometrienViewModel();
                    break;
                }

                case SelectedObjItemType.QUERSCHNITTSGEOMETRIEN:
                {
                    ParentContentViewModel = new ContentQuerschnittsgeometrienViewModel();
                    break;
                }

                case SelectedObjItemType.DESCRIPTOREN_KONSTRUKTIONSPRINZIPIEN:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Root.ContentDescriptoren_2_0ViewModel();
                    break;
                }

                case SelectedObjItemType.TEILEKLASSEN:
                {
                    ParentContentViewModel = new ContentSichtdatenprinzipienViewModel();
                    break;
                }

                case SelectedObjItemType.BEARBEITUNGSGRUPPEN:
                {
                    ParentContentViewModel = new ContentBearbeitungsgruppenViewModel();
                    break;
                }

                case SelectedObjItemType.FERTIGUNGSPRINZIPIEN:
                {
                    ParentContentViewModel = new ContentFertigungsprinzipienViewModel();
                    break;
                }

                case SelectedObjItemType.AUSGABEN_TABELLEN:
                {
                    ParentContentViewModel = new ContentAusgaben_TabellenViewModel();
                    break;
                }

                case SelectedObjItemType.ADRESSEN:
                {
                    ParentContentViewModel = new ContentAdressenViewModel();
                    break;
                }

                case SelectedObjItemType.CONDITION_PAYMENT:
                {
                    ParentContentViewModel = new ContentConditionPaymentViewModel();
                    
                    break;
                }

                case SelectedObjItemType.CONDITION_DELIVERY:
                {
                    ParentContentViewModel = new ContentConditionDeliveryViewModel();
                    break;
                }

                case SelectedObjItemType.CAM_BEARBEITUNGEN:
                {
                    ParentContentViewModel = new ContentCAMMachiningViewModel();
                    break;
                }

                case SelectedObjItemType.CAM_COMPONENTS:
                {
                    ParentContentViewModel = new ContentCAMComponentsViewModel();
                    break;
                }

                case SelectedObjItemType.REPORT_TEMPLATE:
                {
                    ParentContentViewModel = new ContentReportTemplateViewModel();
                    break;
                }

                // These types have no content item here. The property is set to null and false is
                // returned, which is the same outcome as the default branch.
                case SelectedObjItemType.WORKSPACE_CHECK_TROUGH:
                case SelectedObjItemType.WORKSPACE_CHECK_ERROR:
                case SelectedObjItemType.WORKSPACE_CHECK_PROJECT:
                case SelectedObjItemType.WORSPACE_CHECK_SYSTEM:
                case SelectedObjItemType.WORKSPACE_CHECK_OFFER:
                case SelectedObjItemType.WORKSPACE_CHECK_ORDERCONFIRMATION:
                case SelectedObjItemType.WORKSPACE_CHECK_DELIVERY:
                case SelectedObjItemType.WORKSPACE_CHECK_INVOICE:
                case SelectedObjItemType.ORDERLIST:
                case SelectedObjItemType.PURCHASE_ORDER:
                case SelectedObjItemType.BPart:
                case SelectedObjItemType.BPart2:
                case SelectedObjItemType.BPart3:
                case SelectedObjItemType.BPart4:
                case SelectedObjItemType.ARTICLETEMPLATE:
                {
                    ParentContentViewModel = null;
                    retValue = false;
                    break;
                }

                #endregion Global

                #region OW - Basisdaten
                case SelectedObjItemType.CONDITIONSPRINCIPLE:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Basisdaten.ContentConditionsPrinciple();
                    break;
                }
                #endregion OW

                #region - Kategorie
                case SelectedObjItemType.CATEGORY:
                {
                    ParentContentViewModel = new ContentKategorieViewModel();
                    break;
                }
                #endregion


                #region - Neue Variablenverwaltung

                // Three variable types share one item class. The data block after the switch is
                // what tells two of them apart.
                case SelectedObjItemType.VARIABLEMAIN:
                case SelectedObjItemType.VARIABLETECHNIC:
                case SelectedObjItemType.VARIABLEEKSAVE2:
                {
                    ParentContentViewModel = new ContentVariableViewModel();
                    break;
                }
                #endregion


                #region Artikel
                case SelectedObjItemType.ARTICLE:
                {
                    ParentContentViewModel = new ContentArtikelViewModel();
                    break;
                }
                #endregion Artikel



                #region Stammdaten
                case SelectedObjItemType.INSPIRATION:
                    {
                        ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Auftragsdaten.ContentInspirationViewModel();
                        break;
                    }

                #endregion

                #region Basisdaten

                case SelectedObjItemType.ARTIKEL_KENNZEICHNUNG:
                    {
                        ParentContentViewModel = new ContentLabellingViewModel();
                        break;
                    }


                #endregion
                
                #region Bemaßung
                
                case SelectedObjItemType.BASIC_DIMENSIONING:
                {
                    ParentContentViewModel = new ContentDimensioningViewModel();
                    break;
                }

                #endregion
                #region - NEW - Batch
                case SelectedObjItemType.POSTPROCESSING_BATCHOUTPUT:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Ausgabe.ContentBatchOutputViewModel();
                    break;
                }

                case SelectedObjItemType.ARTICLESERIES:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Basisdaten.ContentArticleSeriesViewModel();
                    break;
                }

                case SelectedObjItemType.USERCALCULATIONPRINCIPLE:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Kalkulation.ContentUserCalculationPrincipleViewModel();
                    break;
                }
                case SelectedObjItemType.MANUFACTURERINFORMATIONPRINCIPLE:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Root.ContentFertigungsneutraleDatenPrincipleViewModel();
                    break;
                }
                case SelectedObjItemType.POSTPROCESSING_BORDER:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Ausgabe.ContentDocmanBorderViewModel();
                    break;
                }
                case SelectedObjItemType.DESIGNSPEC:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Basisdaten.ContentDesignSpecViewModel();
                    break;
                }
                case SelectedObjItemType.POSTPROCESSING_CUTLIST:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Ausgabe.ContentCutlistPrincipleViewModel();
                    break;
                }
                case SelectedObjItemType.POSTPROCESSING_SQLVIEWCUTLIST:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Ausgabe.ContentCutlistSQLViewPrincipleViewModel();
                    break;
                }
                case SelectedObjItemType.POSTPROCESSING_BARCODE:
                {
                    ParentContentViewModel = new ElementManagerControl.ViewModel.Content.Ausgabe.ContentBarcodePrincipleViewModel();
                    break;
                }
                case SelectedObjItemType.VARIABLESLIST:
                {
                    
                    ParentContentViewModel = new ContentVariablesListViewModel();
                    break;
                }

                #endregion NEW
                #region - NEW - Floor/Elevation Dimensioning
                case SelectedObjItemType.POSTPROCESSING_FLOORDIMENSIONING:
                {
                    ParentContentViewModel = new ContentFloorDimensioningViewModel();
                    break;
                }

                case SelectedObjItemType.POSTPROCESSING_ELEVATIONDIMENSIONING:
                {
                    ParentContentViewModel = new ContentElevationDimensioningViewModel();
                    break;
                }
                #endregion NEW
                // Any type not listed also produces no item and a false result.
                default:
                {
                    ParentContentViewModel = null;
                    retValue = false;
                    break;
                }
            }

            // For VARIABLEMAIN and VARIABLETECHNIC any data passed by the caller is replaced by a
            // one-element list. VARIABLEEKSAVE2 and all other types keep the caller's data.
            if (newContentViewModelType == SelectedObjItemType.VARIABLEMAIN)
            {
                 data = new List<int>() { 120 };
            }
            else if (newContentViewModelType == SelectedObjItemType.VARIABLETECHNIC)
            {
                data = new List<int>() { 100 };
            }

			// Data is set after the item's constructor has run, so the constructor cannot see it,
			// but it is in place before ChangeContentViewModel calls MyInitialize.
			if (ParentContentViewModel != null)
			ParentContentViewModel.Data = data;

			// A false result always leaves ParentContentViewModel null, because both failing
			// branches assign null.
			return retValue;
        }

        /// <summary>
        /// Methode wird gerufen, im Falle die Applikation schließt, damit nicht unnötig viele Ressourcen
        /// belegt werden.
        /// </summary>
        protected override void Deinitialize()
        {
            // The item is disposed before it is detached. Assigning null through the setter also
            // unsubscribes the other three handlers and raises ContentSnapIn. The user rights
            // reset runs only when an item existed.
            if (ParentContentViewModel != null)
            {
                ParentContentViewModel.Dispose();
                ParentContentViewModel.OnTreeViewChanged -= _parentContentViewModel_OnTreeViewChanged;
                ParentContentViewModel = null;
                // If no rights object was cached, the getter resolves one first and then resets
                // it.
                UserRights.Reset();
            }
        }

        private void ChangeContentViewModel(SelectedObjItemType newContentViewModelType, object data = null)
        {
            // The old item loses its tree view model and its subscriptions, but no Dispose call is
            // made here, unlike in Deinitialize.
            if (ParentContentViewModel != null)
            {
                ParentContentViewModel.OnTreeViewChanged -= _parentContentViewModel_OnTreeViewChanged;
                ParentContentViewModel.TreeViewModel = null;
                ParentContentViewModel = null;
            }

            // Neuen Parent erstellen
            CurrentType = newContentViewModelType;

            // MyInitialize runs only after a successful creation, so unsupported types leave
            // nothing loaded and nothing initialized.
            if (CreateNewParentContentViewModel(newContentViewModelType, data))
            {
                // The wall-clock time of MyInitialize is written to the console on every switch.
                DateTime sa = DateTime.Now;
                // Wichtig: Hier den Load ausführen
                ParentContentViewModel.MyInitialize();
                TimeSpan dif = DateTime.Now - sa;
                Console.WriteLine("TIME MYINITIALIZE  -------------" + dif.ToString());
            }
        }


        #region - SetFromHistory

        /// <summary>
        /// Forwards a type, a name and a field id to the current item's inner view model. It does
        /// nothing when no item is shown.
        /// </summary>
        public void SetFromHistory(SelectedObjItemType type, string name, string fieldId)
        {
            if (ParentContentViewModel != null)
            {
                ParentContentViewModel.ContentViewModel.SetPropertyGrid(type, name, fieldId);
            }
        }

        #endregion


        #endregion Interne Methoden

        #endregion Methods

    }
}
