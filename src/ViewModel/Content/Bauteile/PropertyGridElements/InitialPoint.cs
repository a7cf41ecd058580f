namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    /// <summary>
    /// A start or end point of a machining as it was read: its reference flags (Insert_I or
    /// End_Pt_I) and its X and Y.
    /// </summary>
    public class InitialPoint
    {
        public int Pos { get; set; }

        public float X { get; set; }

        public float Y { get; set; }
    }
}
