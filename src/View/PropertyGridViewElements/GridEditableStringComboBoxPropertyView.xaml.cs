using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using ElementManagerControl.Services.Views;

    /// <summary>
    ///     Interaktionslogik für GridEditableStringComboBoxPropertyView.xaml
    /// </summary>
    public partial class GridEditableStringComboBoxPropertyView : UserControl
    {
        /// <summary>
        /// This cell registers no column width provider, so its value column is not sized like the
        /// others.
        /// </summary>
        public GridEditableStringComboBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += GridEditableStringComboBoxPropertyView_GotFocus;
        }

        /// <summary>
        /// Stops the focus event from bubbling up, so the list row does not become selected when
        /// this control takes focus.
        /// </summary>
        private void GridEditableStringComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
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
