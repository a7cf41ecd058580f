using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using ElementManagerControl.Services.Views;

    /// <summary>
    /// Interaction logic for CheckCheckBoxPropertyView.xaml
    /// </summary>
    public partial class CheckCheckBoxPropertyView
    {
        /// <summary>
        /// Row selection is suppressed and column width is wired up the same way as in the other
        /// check cells.
        /// </summary>
        public CheckCheckBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += CheckTextBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, checkTextBoxGrid, TextBoxValue);
        }
        
        /// <summary>
        /// Handled here so the focus does not reach the row and select it.
        /// </summary>
        private void CheckTextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            /*
            * Verhindert, dass die gesamte Zeile in der Elementliste bei einem
            * Vorgang, der Control-Fokus bekommt (hier die zuklappenden
            * Box im Diagramm oder auch Elementliste) nicht mehr markiert ist.
            */
            e.Handled = true;
        }
    }
}
