namespace ElementManagerControl.View.PropertyGridViewElements
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using ElementManagerControl.Services.Views;
    using Telerik.Windows.Controls;
    using imos.Data.Model.Basisdaten;

    // ReSharper disable once RedundantExtendsListEntry
    public partial class ComboBoxAndComboBoxWithCheckBoxPropertyView : UserControl
    {
        #region Constructor
        /// <summary>
        /// Its column width is tied to ComboboxValue; the name's spelling must match the element
        /// name in the XAML.
        /// </summary>
        public ComboBoxAndComboBoxWithCheckBoxPropertyView()
        {
            InitializeComponent();

            // Verhindert fokus auf gesamte Zeile in der Elementliste
            GotFocus += DoubleComboBoxPropertyView_GotFocus;

            var widthProvider = new PropertyViewColumnWidths();
            widthProvider.Init(this, doubleComboBoxGrid, ComboboxValue);
        }
        #endregion

        #region private Methods
        /// <summary>
        ///     Verhindert das die gesamte Zeile markiert wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoubleComboBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Rebuilds the display text from the checked entries each time the drop-down closes.
        /// </summary>
        private void RadComboBox_DropDownClosed(object sender, EventArgs e)
        {
            if (!(sender is RadComboBox combobox)) return;

            // Aktualisieren des Anzeigetexts damit die ausgewählten Einträge angezeigt werden
            var newText = string.Empty;
            // Every item must be a DataListCheckedElement; any other item type makes this cast
            // throw.
            foreach (DataListCheckedElement item in combobox.Items)
            {
                if (!item.IsChecked) continue;
                // For example, checked "A" and "B" give "A, B, ", which the trim below turns into
                // "A, B". When nothing is checked, the text becomes empty.
                newText = newText + item.Name + ", ";
            }

            // TrimEnd strips any run of trailing commas and spaces, so a last name ending in
            // either of these characters loses them too.
            newText = newText.TrimEnd(", ".ToCharArray());
            combobox.Text = newText;
        }
        #endregion
    }
}
