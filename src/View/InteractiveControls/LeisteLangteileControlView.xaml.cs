/*
 * Forwards each click on the strip picture to the matching update method of the
 * LeisteLangteileControlViewModel set as DataContext. Every handler casts with as and calls
 * through ?., so a click does nothing while the DataContext is null or of another type. The view
 * keeps no state of its own, and what a click changes is decided in the view model.
 */
using System.Windows;
using System.Windows.Controls;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.View.InteractiveControls
{
    /// <summary>
    /// Strip of a long part: a click on a side, a joint or the middle support changes it.
    /// </summary>
    public partial class LeisteLangteileControlView : UserControl
    {
        /// <summary>
        /// InitializeComponent loads the XAML and connects the Click handlers named there, so
        /// without it none of the handlers below would be attached.
        /// </summary>
        public LeisteLangteileControlView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each handler calls its view-model method directly, so renaming one of those methods
        /// means changing the call here as well.
        /// </summary>
        private void Links_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedLinksByUserInterface();
        }

        private void Vorne_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedVorneByUserInterface();
        }

        private void Rechts_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedRechtsByUserInterface();
        }

        private void Hinten_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedHintenByUserInterface();
        }

        private void Mittel_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedeMittelByUserInterface();
        }

        /// <summary>
        /// The handlers from here on forward clicks on the areas whose names end in Hands. They
        /// follow the same pattern as the side handlers above.
        /// </summary>
        private void LinksHands_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedLinksHandsByUserInterface();
        }

        private void RechtsHands_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedRechtsHandsByUserInterface();
        }

        private void HintenLinksHands_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedHinteLinksHandsByUserInterface();
        }

        private void HintenRechtsHands_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedHinteRechtsHandsByUserInterface();
        }

        private void VorneHands_Click(object sender, RoutedEventArgs e)
        {
            (DataContext as LeisteLangteileControlViewModel)?.updatedVorneHandsByUserInterface();
        }
    }
}
