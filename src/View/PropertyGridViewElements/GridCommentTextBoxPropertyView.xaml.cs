/*
 * Code-behind for a comment text box row inside a grid: it loads its XAML and marks GotFocus
 * handled, so handlers above this control that skip handled events never see focus changes.
 */
using ElementManagerControl.Services.Views;
using WPFFramework.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.View.PropertyGridViewElements
{
    /// <summary>
    /// Interaktionslogik für GridCommentTextBoxPropertyView.xaml
    /// </summary>
    public partial class GridCommentTextBoxPropertyView : UserControl
    {
        public GridCommentTextBoxPropertyView()
        {
            InitializeComponent();
            GotFocus += TextBoxPropertyView_GotFocus;
        }

        private void TextBoxPropertyView_GotFocus(object sender, RoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
