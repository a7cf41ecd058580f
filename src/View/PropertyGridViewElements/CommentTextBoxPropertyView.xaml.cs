using System.Windows;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System.Windows.Controls;
    using WPFFramework.ViewModel;
    using ElementManagerControl.Services.Views;

    // ReSharper disable once RedundantExtendsListEntry
    public partial class CommentTextBoxPropertyView : UserControl
    {
        /// <summary>
        /// Stops the row from being selected on focus and sizes the comment text box column.
        /// </summary>
        public CommentTextBoxPropertyView()
        {
            InitializeComponent();

            GotFocus += TextBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, textBoxGrid, TextBoxValue);
        }

        /// <summary>
        ///     Verhindert das die gesamte Zeile markiert wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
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
