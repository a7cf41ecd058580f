/*
 * Holds dialog values with the defaults Formular "1:1", Length 1000 and DividerThickness 0; the
 * copy constructor fills a new instance through the write-only This property.
 */
namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class LdDialogData
    {
        public LdDialogData()
        {
            Formular = "1:1";
            Length = 1000;
            DividerThickness = 0;
            RefPoints = new RefPointsData();
        }

        public LdDialogData(LdDialogData data)
        {
            this.This = data;
        }
        public string Formular { get; set; }
        public double Length { get; set; }
        public double DividerThickness { get; set; }
        
        public RefPointsData RefPoints { get; set; }

        /// <summary>
        /// Copies the three plain values and wraps value.RefPoints in a new RefPointsData, so the
        /// copy holds its own RefPoints object; a null value throws NullReferenceException.
        /// </summary>
        public LdDialogData This
        {
            set { 
                this.Formular = value.Formular;
                this.Length = value.Length;
                this.DividerThickness = value.DividerThickness;
                this.RefPoints = new RefPointsData(value.RefPoints);
            }
        }
    }
}
