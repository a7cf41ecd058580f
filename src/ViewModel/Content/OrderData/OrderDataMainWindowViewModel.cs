using System;
using System.Collections.Generic;
using imos.Data;
using imos.Data.Model.Auftragsdaten;
using imos.MVVMHelper;
using WPFFramework.Services.Message;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// The order window (OrderDataMainWindowView): the tree of the recently opened orders on the
    /// left, the tabs of the selected order on the right, and the splitter widths kept in the
    /// application settings. The tree is filled when the loaded window asks for it
    /// (IOrderDataFillTreeContentMessage).
    /// </summary>
    public class OrderDataMainWindowViewModel : ViewModelBaseDisposable
    {
        private const string MainSplitContainerWidthSetting = "ORDERDATA_MAINSPLITCONTAINERWIDTH";
        private const string MainSplitPropertyWidthSetting = "ORDERDATA_MAINSPLITPROPERTYWIDTH";

        private readonly List<string> _lastOrders;
        private IMessageBroker _messageBroker;
        private ISQLConnect _sqlConnect;
        private IApplicationSettings _settings;
        private OrderDataTreeInfoWindowViewModel _treeInfo;
        private bool _receiverAdded;

        /// <summary>The window for the orders opened last (their names, latest first); mode 1 shows the save options tab.</summary>
        public OrderDataMainWindowViewModel(List<string> lastOrders, int mode, string orderSettings, string adressSettings)
        {
            _lastOrders = lastOrders ?? new List<string>();
            ServiceLocator.TryResolve(out _messageBroker);
            ServiceLocator.TryResolve(out _sqlConnect);
            ServiceLocator.TryResolve(out _settings);
            DetailTabs = new OrderDataDetailTabContentViewModel(mode, orderSettings, adressSettings);
        }

        /// <summary>The tree of the recently opened orders; set once the window asked for it.</summary>
        public OrderDataTreeInfoWindowViewModel TreeInfo
        {
            get { return _treeInfo; }
            private set { SetProperty(ref _treeInfo, value, () => TreeInfo); }
        }

        /// <summary>The tabs of the selected order.</summary>
        public OrderDataDetailTabContentViewModel DetailTabs { get; private set; }

        /// <summary>The width of the tree column as GridLengthConverter text ("250", "2*").</summary>
        public string MainSplitContainerWidth
        {
            get { return _settings?.GetSetting(MainSplitContainerWidthSetting) as string; }
            set { _settings?.SetSetting(MainSplitContainerWidthSetting, value, true); }
        }

        /// <summary>The width of the tab column as GridLengthConverter text.</summary>
        public string MainSplitPropertyWidth
        {
            get { return _settings?.GetSetting(MainSplitPropertyWidthSetting) as string; }
            set { _settings?.SetSetting(MainSplitPropertyWidthSetting, value, true); }
        }

        /// <summary>The window is loaded: from now on it can ask for its tree.</summary>
        public void ViewLoded()
        {
            if (_messageBroker != null && !_receiverAdded)
            {
                _messageBroker.AddReceiver<IOrderDataFillTreeContentMessage>(OnFillTreeContent);
                _receiverAdded = true;
            }
        }

        private void OnFillTreeContent(IOrderDataFillTreeContentMessage message)
        {
            if (TreeInfo != null)
            {
                TreeInfo.SelectedLastOrderNodeChanged -= OnSelectedLastOrder;
                TreeInfo.Dispose();
            }
            var treeInfo = new OrderDataTreeInfoWindowViewModel(_sqlConnect, _lastOrders);
            treeInfo.SelectedLastOrderNodeChanged += OnSelectedLastOrder;
            TreeInfo = treeInfo;
        }

        /// <summary>Shows the selected order in the tabs and tells the tree which order is shown.</summary>
        private void OnSelectedLastOrder(IFolderItem item)
        {
            var order = new Proadmin(_sqlConnect);
            if (order.Read(new WhereTemplate { ID = "NAME", Value = item.Name }) <= 0)
                return;
            DetailTabs.FillContent(order, false, DetailTabs.GetSaveOptions(), DetailTabs.GetSaveDocManPrinciple(), DetailTabs.GetSaveBarcodePrinciple(), null);
            _messageBroker?.TryReceive<IOrderDataUpdateTreeInfoWindowMessage>(new OrderDataUpdateTreeInfoWindowMessage { Order = order });
        }

        protected override void Deinitialize()
        {
            if (_messageBroker != null && _receiverAdded)
                _messageBroker.RemoveReceiver<IOrderDataFillTreeContentMessage>(OnFillTreeContent);
            if (TreeInfo != null)
            {
                TreeInfo.SelectedLastOrderNodeChanged -= OnSelectedLastOrder;
                TreeInfo.Dispose();
            }
            DetailTabs?.Dispose();
            base.Deinitialize();
        }
    }
}
