/*
 * Backs a modal dialog in which the user picks one favorite principle of a given type and hands
 * the chosen name back to the caller. The outer view model only creates and owns a snap-in view
 * model and exposes it through FavPrincipleSnapIn for binding. The snap-in registers two receivers
 * on a message broker shared through ServiceLocator. Its list stays empty until an
 * IFavoriteFillListContentMessage arrives: type 69 then loads labelling favorites and type 74
 * loads docman border favorites. OK, Cancel or a double-click set DialogResult and close the view,
 * after which the caller reads GetPrincipleName. UnInit must run afterwards so that the broker
 * drops its receivers.
 */
using ElementManagerControl.Services.Message;
using ElementManagerControl.View.OrderData;
using ElementManagerControl.ViewModel.Content.OrderData;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Labelling;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.Model.Import;
using WPFFramework.Services.Message;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// ViewModel for Wpf FavoritePrincipleItemSelect - Window with PrincipleItemElements
    /// </summary>
    public class FavoritePrincipleItemSelectViewModel : ViewModelBaseDisposable
    {
        #region  ##### variable #####
        private readonly ISQLConnect _sqlConnect;
        /// <summary>
        /// Each dialog view model holds its own snap-in.
        /// </summary>
        private FavoritePrincipleItemSnapInViewModel _favprincipleSnapInVM = null;
        /// <summary>
        /// Holds the same instance as _favprincipleSnapInVM, typed as ViewModelBase so the view can
        /// bind to it through FavPrincipleSnapIn.
        /// </summary>
        private ViewModelBase _favSnapIn;

        #endregion

        #region  ##### constructors #####
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_DataDlgView"></param>
        /// <param name="sqlConnect"></param>
        /// <param name="strType"></param>
        /// <param name="strOrdername"></param>
        public FavoritePrincipleItemSelectViewModel(FavoritePrincipleItemSelectView _DataDlgView, ISQLConnect sqlConnect, string strType, string strOrdername)
        {
            // If anything here throws, the error is only logged and _favprincipleSnapInVM may stay
            // null. GetPrincipleName then returns an empty string through its null check.
            try
            {
                _sqlConnect = sqlConnect;
                // The snap-in receives the dialog view itself so its OK, Cancel and double-click
                // handlers can set DialogResult and close it.
                _favprincipleSnapInVM = new FavoritePrincipleItemSnapInViewModel(_DataDlgView, sqlConnect, strType, strOrdername);
                FavPrincipleSnapIn = _favprincipleSnapInVM;
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FavoritePrincipleItemSelectViewModel():" + ex.ToString());
            }
        }
        /// <summary>
        /// Removes the receivers before disposing, because the snap-in's Deinitialize is empty and
        /// the shared broker would otherwise still hold delegates to it. Setting the field to null
        /// makes a second call do nothing, and GetPrincipleName returns an empty string afterwards.
        /// FavPrincipleSnapIn still points at the disposed instance.
        /// </summary>
        public void UnInit()
        {
            if (_favprincipleSnapInVM != null)
            {
                _favprincipleSnapInVM.RemoveMessages();
                _favprincipleSnapInVM.Dispose();
                _favprincipleSnapInVM = null;
            }
        }

        #endregion

        #region  ##### Properties #####
        //Set mainpage
        public ViewModelBase FavPrincipleSnapIn
        {
            get { return _favSnapIn; }
            // SetProperty stores the value and raises the change notification the view's binding
            // needs.
            set { SetProperty(ref _favSnapIn, value, () => FavPrincipleSnapIn); }
        }
        #endregion

        #region  ##### Methods #####
        /// <summary>
        /// Delegates to the snap-in. It returns an empty string when the snap-in is missing or
        /// nothing is selected, so callers should treat empty as "no choice".
        /// </summary>
        public string GetPrincipleName()
        {
            string PrincipleName = string.Empty;
            try
            {
                if (_favprincipleSnapInVM != null)
                {
                    PrincipleName = _favprincipleSnapInVM.GetPrincipleName();
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FillFavoriteCollectionForType():" + ex.ToString());
            }
            return PrincipleName;
        }
        #endregion
    }




    /// <summary>
    /// ViewModel for FavoritePrincipleItemSelect.
    /// </summary>
    //-------------------------------------------------------------------------
    public class FavoritePrincipleItemSnapInViewModel : ViewModelBaseDisposable
    {
        #region  ##### commands #####

        #region variablen
        /// <summary>
        /// Needed by the command handlers, which close this view and set its DialogResult.
        /// </summary>
        private FavoritePrincipleItemSelectView _dlgView;
        private readonly ISQLConnect _sqlConnect;

        /// <summary>
        /// Resolved from ServiceLocator, or created and registered there, so other components that
        /// resolve the broker talk to the same instance.
        /// </summary>
        private IMessageBroker _messageBroker;
        /// <summary>
        /// Assigned only in the constructor. It stays 0 when strType is empty or fails to parse; 0
        /// matches no case, so the title stays unset and the list stays empty.
        /// </summary>
        private readonly int iListType;
        private string _dlgtitle;
        private FavoriteSelectPrincipleItemModel _selectedPrincipleItem;
        private ObservableCollection<FavoriteSelectPrincipleItemModel> _principleItemList;
        private RelayCommand _clickCancelButton;
        private RelayCommand _clickOkButton;
        private RelayCommand _clickHelpButton;
        private string _tooltiptextmethodok;
        private string _tooltiptextmethodcancel;
        private string _tooltiptextmethodhelp;
        #endregion
        #endregion




        #region  ##### constructors #####
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_DataDlgView"></param>
        /// <param name="sqlConnect"></param>
        /// <param name="strType"></param>
        /// <param name="strOrdername"></param>
        public FavoritePrincipleItemSnapInViewModel(FavoritePrincipleItemSelectView _DataDlgView, ISQLConnect sqlConnect, string strType, string strOrdername)
        {
            try
            {
                _dlgView = _DataDlgView;
                PrincipleItemList = new ObservableCollection<FavoriteSelectPrincipleItemModel>();
                // Reuses an already registered broker when there is one. Otherwise it creates a
                // broker and registers it, so later TryResolve calls elsewhere get this same
                // instance.
                if (!ServiceLocator.TryResolve(out _messageBroker))
                {
                    _messageBroker = new MessageBroker();
                    ServiceLocator.Add(_messageBroker);
                }
                // These receivers stay registered until RemoveMessages is called with the same
                // method groups.
                _messageBroker.AddReceiver<IStartHelpMessage>(OnStartHelp);
                _messageBroker.AddReceiver<IFavoriteFillListContentMessage>(FavoriteFillListContentMessage);
                //Language
                _tooltiptextmethodok = Translation.Translate(5108, "Übernehmen");
                _tooltiptextmethodcancel = Translation.Translate(7615, "Abbrechen");
                _tooltiptextmethodhelp = Translation.Translate(23168, "Online Hilfe");
                // This assignment comes after the broker and translation steps. If one of those
                // throws, _sqlConnect stays null, and the later fill methods fail and log instead
                // of loading data.
                _sqlConnect = sqlConnect;
                if (!string.IsNullOrEmpty(strType))
                {
                    // A non-numeric strType such as "abc" makes Convert.ToInt32 throw. The catch
                    // below logs it, and both iListType (0) and _dlgtitle (null) stay unset.
                    iListType = Convert.ToInt32(strType);
                    _dlgtitle = GetTitleForType();
                }
                else
                {
                    imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Debug, "FavoritePrincipleItemSnapInViewModel(): Type is empty!!");
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FavoritePrincipleItemSnapInViewModel():" + ex.ToString());
            }
        }

        /// <summary>
        /// Nothing is released here; removing the receivers is left to RemoveMessages, which UnInit
        /// calls before Dispose.
        /// </summary>
        protected override void Deinitialize()
        {
        }
        #endregion

        /// <summary>
        /// Removes the message receivers
        /// </summary>
        public void RemoveMessages()
        {

            // Removal goes by the same method groups registered in the constructor, so both
            // message types stop reaching this instance.
            _messageBroker.RemoveReceiver<IFavoriteFillListContentMessage>(FavoriteFillListContentMessage);
            _messageBroker.RemoveReceiver<IStartHelpMessage>(OnStartHelp);
        }


        #region  ##### Properties #####
        public string TitleName
        {
            get { return _dlgtitle; }
            set { SetProperty(ref _dlgtitle, value, () => TitleName); }
        }

        public FavoriteSelectPrincipleItemModel SelectedPrincipleItem
        {
            //Selected Object
            get { return _selectedPrincipleItem; }
            // Unlike SetProperty, this setter raises PropertyChanged even when the same item is
            // assigned again.
            set
            {
                _selectedPrincipleItem = value;
                OnPropertyChanged(() => SelectedPrincipleItem);
            }
        }

        public ObservableCollection<FavoriteSelectPrincipleItemModel> PrincipleItemList
        {
            get { return _principleItemList; }
            set
            {
                _principleItemList = value;
                OnPropertyChanged(() => PrincipleItemList);
            }
        }

        #endregion

        #region  ##### Methods #####
        //Get Principlename
        public string GetPrincipleName()
        {
            string PrincipleName = string.Empty;
            try
            {
                // SelectedPrincipleItem is null when the user closed without selecting, and also
                // when OK was pressed with no selection; both give an empty name.
                if (SelectedPrincipleItem != null)
                {
                    PrincipleName = SelectedPrincipleItem.PrincipleName;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FillFavoriteCollectionForType():" + ex.ToString());
            }
            return PrincipleName;
        }
        /// <summary>
        /// Gets the Title for the Principle - Window
        /// </summary>
        /// <returns></returns>
        private string GetTitleForType()
        {
            string strTitle = string.Empty;
            // For example, iListType 69 yields the translated text for ID 3901 and 74 yields ID
            // 23645. Any other value returns an empty string.
            switch (iListType)
            {
                case 69:
                    strTitle = Translation.Translate(3901, "Beschriftungsprinzipien");
                    break;
                case 74:
                    strTitle = Translation.Translate(23645, "Zeichnungsrahmen");
                    break;
                default:
                    break;
            }
            return strTitle;
        }

        //ClickCancelButtonMethod
        public RelayCommand ClickCancelButton
        {
            get
            {
                if (_clickCancelButton == null)
                    _clickCancelButton = new RelayCommand(ClickCancelButtonMethod);
                return _clickCancelButton;
            }
        }

        /// <summary>
        /// DialogResult false lets the code that showed the dialog tell a cancel apart from a
        /// confirmed selection.
        /// </summary>
        public void ClickCancelButtonMethod(object obj)
        {
            _dlgView.DialogResult = false;
            _dlgView.Close();
        }

        //ClickOkButtonMethod
        public RelayCommand ClickOkButton
        {
            get
            {
                if (_clickOkButton == null)
                    _clickOkButton = new RelayCommand(ClickOkButtonMethod);
                return _clickOkButton;
            }
        }

        /// <summary>
        /// OK does not require a selection; the caller sees that only through an empty
        /// GetPrincipleName.
        /// </summary>
        public void ClickOkButtonMethod(object obj)
        {
            _dlgView.DialogResult = true;
            _dlgView.Close();
        }

        //ClickHelpButtonMethod
        public RelayCommand ClickHelpButton
        {
            get
            {
                if (_clickHelpButton == null)
                    _clickHelpButton = new RelayCommand(ClickHelpButtonMethod);
                return _clickHelpButton;
            }
        }

        /// <summary>
        /// Opens the same help topic "40013" as OnStartHelp, but this path has no try/catch, so an
        /// error from StartHelp reaches the command caller.
        /// </summary>
        public void ClickHelpButtonMethod(object obj)
        {
            var HelpRoutine = new InterfaceHelp();
            HelpRoutine.StartHelp("40013");
        }

        /// <summary>
        /// OnStartHelp 
        /// </summary>
        /// <param name="message"></param>
        public void OnStartHelp(IStartHelpMessage message)
        {
            try
            {
                //Start Online Help
                var InterfaceRoutine = new InterfaceHelp();
                InterfaceRoutine.StartHelp("40013");
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FavoritePrincipleItemSnapInViewModel.OnStartHelp Error:" + ex.ToString());
            }
        }

        //Tooltip OK-Button
        public string TooltipTextMethodOk
        {
            get
            {
                return _tooltiptextmethodok;
            }
            set
            {
                SetProperty(ref _tooltiptextmethodok, value, () => TooltipTextMethodOk);
            }
        }

        public string TooltipTextMethodCancel
        {
            get
            {
                return _tooltiptextmethodcancel;
            }
            set
            {
                SetProperty(ref _tooltiptextmethodcancel, value, () => TooltipTextMethodCancel);
            }
        }

        public string TooltipTextMethodHelp
        {
            get
            {
                return _tooltiptextmethodhelp;
            }
            set
            {
                SetProperty(ref _tooltiptextmethodhelp, value, () => TooltipTextMethodHelp);
            }
        }

        /// <summary>
        /// Fills PrincipleList when Message has been arrived
        /// </summary>
        /// <param name="message"></param>
        private void FavoriteFillListContentMessage(IFavoriteFillListContentMessage message)
        {
            try
            {
                //Fill Favorites for the selected Type
                FillFavoriteCollectionForType();
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "OrderDataMainWindowViewModel OnOrderDataFillTreeContentMessage Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns selected principle from doubleclick
        /// </summary>
        /// <param name="_Element"></param>
        public void ReturnPrincipleFromDoubleClick(FavoriteSelectPrincipleItemModel _Element)
        {
            try
            {
                if (_Element != null)
                {
                    #region  Return DialogResult
                    //Close Window
                    _dlgView.DialogResult = true;
                    _dlgView.Close();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "imosCADArticlesSnapInViewModel InsertArticleFromDoubleClick Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills Favorites for the selected Type
        /// </summary>
        private void FillFavoriteCollectionForType()
        {
            try
            {
                // For types 69 and 74 the cleared list is then replaced by a new collection, and
                // the setter notifies the view. For any other type the cleared existing instance
                // remains, and the view shows an empty list through the collection's own change
                // events.
                if (PrincipleItemList == null)
                {
                    PrincipleItemList = new ObservableCollection<FavoriteSelectPrincipleItemModel>();
                }
                else
                {
                    PrincipleItemList.Clear();
                }
                switch (iListType)
                {
                    case 69:
                        PrincipleItemList = FillLabellingPrincipleFavoriteCollection();
                        break;
                    case 74:
                        PrincipleItemList = FillDocManBorderPrincipleFavoriteCollection();
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FillFavoriteCollectionForType():" + ex.ToString());
            }
        }

        /// <summary>
        /// Fills Docman-Border Principle FavoriteCollection
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<FavoriteSelectPrincipleItemModel> FillDocManBorderPrincipleFavoriteCollection()
        {
            ObservableCollection<FavoriteSelectPrincipleItemModel> oCollection = new ObservableCollection<FavoriteSelectPrincipleItemModel>();
            try
            {
                //Get Favorites
                DocmanBorderPrincipleCollection _coll = new DocmanBorderPrincipleCollection(_sqlConnect);
                // The explicit cast throws InvalidCastException for any item that is not a
                // DocmanBorderPrinciple. The catch then logs it, and the items added before that
                // point are returned.
                foreach (IDocmanBorderPrinciple _prim in _coll.GetimosDataFavoriteItemCollection())
                {
                    //Convert IDocmanBorderPrinciple to DocmanBorderPrinciple
                    DocmanBorderPrinciple delivery = (DocmanBorderPrinciple)_prim;
                    //FavoriteSelectPrincipleItemModel
                    FavoriteSelectPrincipleItemModel _principleItem = new FavoriteSelectPrincipleItemModel()
                    {
                        PrincipleName = delivery.Name,
                        PrincipleComment = delivery.Comment
                    };
                    oCollection.Add(_principleItem);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FillDocManBorderPrincipleFavoriteCollection():" + ex.ToString());
            }
            // The result is never null; after an error it holds only the items converted before
            // the failure.
            return oCollection;
        }
        /// <summary>
        /// Fills Labelling Principle FavoriteCollection
        /// </summary>
        /// <returns></returns>
        private ObservableCollection<FavoriteSelectPrincipleItemModel> FillLabellingPrincipleFavoriteCollection()
        {
            ObservableCollection<FavoriteSelectPrincipleItemModel> oCollection = new ObservableCollection<FavoriteSelectPrincipleItemModel>();
            try
            {
                //Get Favorites
                LabellingPrimCollection _coll = new LabellingPrimCollection(_sqlConnect);
                // The typed foreach variable casts each returned item to LabellingPrim. Name and
                // Description then map to PrincipleName and PrincipleComment.
                foreach (LabellingPrim _prim in _coll.GetimosDataFavoriteItemCollection())
                {
                    //FavoriteSelectPrincipleItemModel
                    FavoriteSelectPrincipleItemModel _principleItem = new FavoriteSelectPrincipleItemModel()
                    {
                        PrincipleName = _prim.Name,
                        PrincipleComment = _prim.Description
                    };
                    oCollection.Add(_principleItem);
                }
            }
            catch (Exception ex)
            {
                imosLogging.Log(imos.Base.CoderE.UlmImos_OrderData, imos.Base.SeverityE.Error, "FillLabellingPrincipleFavoriteCollection():" + ex.ToString());
            }
            // As with the border list, a failure while reading returns the items collected so far
            // rather than null.
            return oCollection;
        }
        #endregion
    }
}
