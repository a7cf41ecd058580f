/*
 * Sizes the columns of the Telerik grid KantenGrid: whenever its width changes, the width left
 * after the fixed columns is split evenly among the columns marked '*' in a layout table.
 */
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View
{
    /// <summary>
    /// Interaction logic for KMSKantenListeView.xaml
    /// </summary>
    public partial class KMSKantenListeView : UserControl
    {
        public KMSKantenListeView()
        {
            InitializeComponent();
        }


        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            // The handler is removed and a local DataContext is cleared on unload; the inherited
            // one stays, so a reloaded view shows its view model again.
            this.Unloaded -= UserControl_Unloaded;
            this.ClearValue(FrameworkElement.DataContextProperty);
        }

        /// <summary>
        /// Layout table indexed like KantenGrid.Columns: '*' marks a column that shares the
        /// leftover width, '.' one whose rendered width is subtracted first; the grid must have at
        /// least as many columns as this table has entries.
        /// </summary>
        private char[] _columnSizes = new char[] { '.', '.', '*', '*', '*', '*', '*', '*', '*', '.' };

        private void KantenGrid_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            if (e.WidthChanged)
            {
                double sizeOfOtherColumns = 0;

                int numberOfStarsColumns = 0;
                for (var i = 0; i < _columnSizes.Length; i++)
                {
                    if (_columnSizes[i] == '*')
                        numberOfStarsColumns++;
                    else
                        sizeOfOtherColumns += KantenGrid.Columns[i].ActualWidth;
                }

                if (numberOfStarsColumns > 0)
                {
                    // Example: a width of 1000 minus fixed columns of 40, 40 and 60 leaves 860, so
                    // each of the seven '*' columns gets about 122.9.
                    var sizeForEach = (e.NewSize.Width - sizeOfOtherColumns) / numberOfStarsColumns;

                    for (var i = 0; i < _columnSizes.Length; i++)
                    {
                        if (_columnSizes[i] == '*')
                            KantenGrid.Columns[i].Width = new Telerik.Windows.Controls.GridViewLength(sizeForEach);
                    }
                }
            }
        }
    }
}
