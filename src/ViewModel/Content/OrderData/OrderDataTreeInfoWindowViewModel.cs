/*
 * Shows a list of recently opened orders, giving each one a folder type looked up in the Proadmin
 * table through the supplied SQL connection. The constructor resolves the message broker,
 * registers the update-message receiver in Initialize, and then fills LastOrders. Selection and
 * double-click are forwarded to subscribers through the two events, and a received update message
 * sets the translated header text. Deinitialize unregisters the receiver.
 */
using EnumShare;
using imos.Data;
using imos.Data.Model.Auftragsdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel;
using WPFFramework.ViewModel.FolderTree;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// Both handlers receive the selected folder item; they are raised on selection change and on
    /// double-click.
    /// </summary>
    public delegate void SelectedLastOrderNodeHandler(IFolderItem item);
    public delegate void SelectedLastOrderDblClickHandler(IFolderItem item);
    public class OrderDataTreeInfoWindowViewModel : ViewModelBaseDisposable
    {
        private IMessageBroker _messageBroker;

        private ISQLConnect _sqlConnect;

        private ObservableCollection<IFolderItem> lastorders = new ObservableCollection<IFolderItem>();


        public event SelectedLastOrderNodeHandler SelectedLastOrderNodeChanged;
        public event SelectedLastOrderDblClickHandler SelectedLastOrderNodeDblClick;

        public ObservableCollection<IFolderItem> LastOrders { get { return lastorders; } set { lastorders = value; OnPropertyChanged(() => LastOrders); } }


        private IFolderItem _selectedLastOrder = null;

        /// <summary>
        /// Moves the highlight by clearing TextForeground on the previous item before the
        /// assignment and setting it on the new one after. SelectedLastOrderNodeChanged fires only
        /// when the new value is non-null, so clearing the selection notifies no one.
        /// </summary>
        public IFolderItem SelectedLastOrder
        {
            get { return _selectedLastOrder; }
            set
            {
                if (SelectedLastOrder != null)
                    SelectedLastOrder.TextForeground = false;
                SetProperty(ref _selectedLastOrder, value, () => SelectedLastOrder);
                if (SelectedLastOrder != null)
                    SelectedLastOrder.TextForeground = true;
                if (SelectedLastOrderNodeChanged != null && _selectedLastOrder != null)
                {
                    SelectedLastOrderNodeChanged(_selectedLastOrder);
                }
            }
        }

        private string _datenheader = string.Empty;
        public string DatenHeader { get { return _datenheader; } set { _datenheader = value; OnPropertyChanged(() => DatenHeader); } }

        /// <summary>
        /// Initialize is called here so the receiver is registered before the list is filled. Any
        /// exception, including a null list, is logged and swallowed.
        /// </summary>
        public OrderDataTreeInfoWindowViewModel(ISQLConnect sqlConnect, List<string> lastOrderList)
        {
            try
            {
                imos.MVVMHelper.ServiceLocator.TryResolve(out _messageBroker);
                _sqlConnect = sqlConnect;

                Initialize();

                FillFolderTree(lastOrderList);
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ierror, imos.Base.SeverityE.Fatal, "OrderDataTreeInfoWindowViewModel()" + ex.ToString());
            }
        }
        protected override void Initialize()
        {
            base.Initialize();

            if (_messageBroker != null)
            {
                _messageBroker.AddReceiver<IOrderDataUpdateTreeInfoWindowMessage>(Receiver_OrderDataUpdateTreeInfoWindowMessage);

            }
        }

        protected override void Deinitialize()
        {
            if (_messageBroker != null)
            {
                _messageBroker.RemoveReceiver<IOrderDataUpdateTreeInfoWindowMessage>(Receiver_OrderDataUpdateTreeInfoWindowMessage);
            }
        }

        /// <summary>
        /// Each name defaults to FOLDER_PROADMIN and is then refined from the first matching
        /// Proadmin row. Later checks override earlier ones, so Exported beats CMS_Production,
        /// which beats the stored type. For example, Type = QUOTATION, CMS_Production = 1 and
        /// Exported = 0 gives FOLDER_PRODUCTION. Items are appended to LastOrders, and items added
        /// before an exception remain there.
        /// </summary>
        public IFolderTreeViewModel FillFolderTree(List<string> lastOrderList)
        {
            FolderTreeViewModel newFolderTree = null;
            try
            {
                newFolderTree = new FolderTreeViewModel();
                foreach (string lastOrderName in lastOrderList)
                {
                    IFolderItem item = new FolderItem();
                    item.Name = lastOrderName;
                    item.DisplayedName = lastOrderName;
                    item.Type = FolderItemType.FOLDER_PROADMIN;
                    WhereTemplate[] whereCondition =
                        new WhereTemplate[]
                        {
                                    new WhereTemplate {ID="NAME", Value=lastOrderName, condition = WhereCondition.AND},
                                    new WhereTemplate {type = WhereType.INTEGER, ID="TYPE", condition=WhereCondition.IN, Value = new int[]{(Int32)FolderItemType.FOLDER_PROADMIN, (Int32)FolderItemType.FOLDER_QUOTATION, (Int32)FolderItemType.FOLDER_PRODUCTION, (Int32)FolderItemType.FOLDER_EXPORT}}
                        };
                    var proadmin = new Proadmin(_sqlConnect);
                    if (proadmin.Read(whereCondition) > 0)
                    {
                        if (proadmin.Type == (Int32)FolderItemType.FOLDER_PROADMIN)
                            item.Type = FolderItemType.FOLDER_PROADMIN;
                        if (proadmin.Type == (Int32)FolderItemType.FOLDER_QUOTATION)
                            item.Type = FolderItemType.FOLDER_QUOTATION;
                        if (proadmin.CMS_Production == 1)
                            item.Type = FolderItemType.FOLDER_PRODUCTION;
                        if (proadmin.Exported == 1)
                            item.Type = FolderItemType.FOLDER_EXPORT;
                    }
                    lastorders.Add(item);
                }
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ierror, imos.Base.SeverityE.Fatal, "OrderDataMainWindowViewModel LoadFolderTree Error:" + ex.ToString());
            }

            return newFolderTree;
        }
        /// <summary>
        /// Removes at most one entry per element of delList, matched on both Name and Type. The
        /// break is required because removing from lastorders inside its own foreach would make the
        /// next iteration throw.
        /// </summary>
        public void RemoveItemFromLastOrderList(List<IFolderItem> delList)
        {
            if (delList != null)
            {
                foreach (IFolderItem delItem in delList)
                {
                    foreach (IFolderItem item in lastorders)
                    {
                        if (item.Name == delItem.Name && item.Type == delItem.Type)
                        {
                            lastorders.Remove(item);
                            break;
                        }
                    }
                }

                OnPropertyChanged(() => LastOrders);
            }
        }


        /// <summary>
        /// The header is set only when the message carries a non-null Order; otherwise it is left
        /// unchanged.
        /// </summary>
        private void Receiver_OrderDataUpdateTreeInfoWindowMessage(IOrderDataUpdateTreeInfoWindowMessage command)
        {
            try
            {
                if (command != null && command.Order != null)
                {
                    DatenHeader = WPFFramework.HelperClassen.Translation.Translate(11624, "Zuletzt geöffnete Aufträge");
                }
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ierror, imos.Base.SeverityE.Fatal, "OrderDataTreeInfoWindowViewModel Receiver_OrderDataUpdateTreeInfoWindowMessage Error:" + ex.ToString());
            }
        }


        /// <summary>
        /// Raises the double-click event with the current selection, and does nothing when nothing
        /// is selected or no handler is attached.
        /// </summary>
        public void OnFolderTreeItemMouseDoubleClick()
        {
            try
            {
                if (SelectedLastOrder != null && SelectedLastOrderNodeDblClick!=null)
                {
                    if (_selectedLastOrder != null)
                        SelectedLastOrderNodeDblClick(_selectedLastOrder);
                }
            }
            catch (Exception ex)
            {
                imos.Base.imosLogging.Log(imos.Base.CoderE.ierror, imos.Base.SeverityE.Fatal, "OrderDataMainWindowViewModel.OnFolderTreeItemMouseDoubleClickCommand Error:" + ex.ToString());
            }
        }

    }
}
