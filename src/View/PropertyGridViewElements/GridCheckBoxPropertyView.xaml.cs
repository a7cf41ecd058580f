using ElementManagerControl.Services.Message;
using imos.MVVMHelper;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für GridCheckBoxPropertyView.xaml
    /// </summary>
    public partial class GridCheckBoxPropertyView : UserControl
    {
        #region Contructors
        /// <summary>
        /// Default Standard Constructor
        /// </summary>
        public GridCheckBoxPropertyView()
        {
            this.InitializeComponent();
            // Handling GotFocus stops the routed event from bubbling to the hosting property grid
            // row.
            this.GotFocus += this.CheckTextBoxPropertyView_GotFocus;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Got focus event handler for stopping the bubbling
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event Arguments for the got focus event</param>
        private void CheckTextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
        #endregion

        #region Message Methodes
        /// <summary>
        /// Method for message processing. This method will called when the grid column size has changed.
        /// </summary>
        /// <param name="elem">the message object with the new width values for the grids</param>
        private void SizeRefresh(IGridColumnSizeChange elem)
        {
            // The broker message is not used; it only triggers a layout pass so the check box
            // follows the new column widths.
            this.checkBoxGrid.UpdateLayout();
        }
        #endregion

        #region User Control Event Handlers
        /// <summary>
        /// Loaded event handler of the user control for initialize the message broker.
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event arguments for the loaded event</param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            IMessageBroker messageBroker = null; ;
            // Without a registered broker the view simply does not follow column size changes.
            if(imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IMessageBroker>(out messageBroker))
            {
                // Registered on Loaded and removed on Unloaded, so a row that is recycled or
                // reloaded registers again without being added twice.
                messageBroker.AddReceiver<IGridColumnSizeChange>(SizeRefresh);
            }
        }

        /// <summary>
        /// Unloaded event handler of the user control of removing the receiver from the logical list.
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event arguments for the unloaded event</param>
        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            IMessageBroker messageBroker = null; ;
            if (imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IMessageBroker>(out messageBroker))
            {
                // The same method group must be passed here as in Loaded, otherwise the receiver
                // stays registered and keeps this view alive.
                messageBroker.RemoveReceiver<IGridColumnSizeChange>(SizeRefresh);
            }
        }
        #endregion
    }

}
