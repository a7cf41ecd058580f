using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Diese Klasse liefert Übersetzungen für die Felder der View.
    /// </summary>
    /// <example>
    /// <TextBlock x:Name="Uebersetzung2" TextWrapping="Wrap" Text="{Binding Path=Translation.Text.Text}" Grid.Row="0" Grid.Column="0" />
    /// </example>
    public class DocmanViewportsTranslatePropertyGridViewModel : ViewModelBaseTranslate
    {
        /// <summary>
        /// Nummer == 6203
        /// </summary>
        public string VNum => base.Translate(6203, "Nr.");

        /// <summary>
        /// Name == 25047
        /// </summary>
        public string VName => base.Translate(25047, "Name");

        /// <summary>
        /// Objektlevel == 25048
        /// </summary>
        public string ObjectLevel => base.Translate(25048, "Objektlevel");

        /// <summary>
        /// Funktion == 1708
        /// </summary>
        public string FunctionName => base.Translate(1708, "Funktion");

        /// <summary>
        /// Maßstab == 26056
        /// </summary>
        public string ZoomAll => base.Translate(26056, "Maßstab");

        /// <summary>
        /// Objektfolge == 25050
        /// </summary>
        public string CombineWithPrev => base.Translate(25050, "Objektfolge");

    }
}
