using EnumShare;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.Content.OrderData
{
    /// <summary>
    /// Content of the save options tab of the order window: the save options page filled with the
    /// order name, the save flags and the document-rule and barcode principles.
    /// </summary>
    public class OrderDataSaveOptionsTabContentViewModel : ViewModelBaseDisposable
    {
        private OrderDataSaveOptionsTabPropertyGridViewModel _saveOptionsPropertyGrid;

        /// <summary>
        /// The order name can only be edited when enableOrderName is set; each set flag of
        /// saveOptions (SaveOrderDlgFlags) ticks its option.
        /// </summary>
        public OrderDataSaveOptionsTabContentViewModel(string orderName, uint saveOptions, string docManPrinciple, string barcodePrinciple, bool enableOrderName)
        {
            var flags = (SaveOrderDlgFlags)saveOptions;
            _saveOptionsPropertyGrid = new OrderDataSaveOptionsTabPropertyGridViewModel(enableOrderName);
            _saveOptionsPropertyGrid.FillPropertyGrid(orderName,
                Flag(flags, SaveOrderDlgFlags.SaveBOM), Flag(flags, SaveOrderDlgFlags.SaveCNC), Flag(flags, SaveOrderDlgFlags.SavePic),
                Flag(flags, SaveOrderDlgFlags.SaveCalc), Flag(flags, SaveOrderDlgFlags.SaveBasket), Flag(flags, SaveOrderDlgFlags.SaveCutProzessDatenuebergabe),
                docManPrinciple, barcodePrinciple, Flag(flags, SaveOrderDlgFlags.SaveGLTF));
        }

        /// <summary>The page the tab shows.</summary>
        public ViewModelBase ContentViewModel
        {
            get { return _saveOptionsPropertyGrid; }
        }

        private static int Flag(SaveOrderDlgFlags flags, SaveOrderDlgFlags flag)
        {
            return (flags & flag) == flag ? 1 : 0;
        }

        public void EnableReceiver()
        {
            _saveOptionsPropertyGrid?.EnableReceiver();
        }

        public void DisableReceiver()
        {
            _saveOptionsPropertyGrid?.DisableReceiver();
        }

        public uint GetSaveOptions()
        {
            return _saveOptionsPropertyGrid.GetSaveOptions();
        }

        public string GetSaveDocManPrinciple()
        {
            return _saveOptionsPropertyGrid.GetSaveDocManPrinciple();
        }

        public string GetSaveBarcodePrinciple()
        {
            return _saveOptionsPropertyGrid.GetSaveBarcodePrinciple();
        }

        public string GetSaveOrderName()
        {
            return _saveOptionsPropertyGrid.GetSaveOrderName();
        }

        protected override void Deinitialize()
        {
            if (_saveOptionsPropertyGrid != null)
            {
                _saveOptionsPropertyGrid.Dispose();
                _saveOptionsPropertyGrid = null;
            }
            base.Deinitialize();
        }
    }
}
