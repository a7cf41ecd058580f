using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Logik für GridComboBoxPropertyView.xaml
    /// </summary>
    public partial class GridComboBoxPropertyView : UserControl
    {
        #region Contructors
        /// <summary>
        /// Default Standard Constructor
        /// </summary>
        public GridComboBoxPropertyView()
        {
            this.InitializeComponent();
            // Marks GotFocus as handled so the focus event does not bubble up to the property
            // grid.
            this.GotFocus += this.ComboBoxPropertyView_GotFocus;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Got focus event handler for stopping the bubbling
        /// </summary>
        /// <param name="sender">the sender which has fired the event</param>
        /// <param name="e">routed event Arguments for the got focus event</param>
        private void ComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
        #endregion
    }
}
