/*
 * Pairs a manually set string value with a changed flag that callers set and read.
 */
namespace ElementManagerControl.ViewModel.Content.Konturen.PropertyGridElements
{
    public class Values
    {
        public bool IsChanged { get; set; }

        /// <summary>
        /// Manuell gesetzter Wert
        /// </summary>
        public string Value { get; set; }
    }
}
