/*
 * Enumerations for machining kinds, the interactive controls used when editing a machining, and
 * machining principle kinds.
 */
namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public enum BearbType
    {
        KMS,
        MVK,
        MACHINING,
    }

    public enum BearbeitungInteractiveControlsType
    {
        Kein,
        StartPunkt_XY,
        StartPunkt_XY_Z,
        Orientierung_Bohrlocher,
        Orientierung_Lochreihen,
        Orientierung_Nut,
        Richtung_Lochreihen,
        Richtung_Nut,
        EndPunkt_XY,
        Endform_Nut,
        EndPunkt_XY_Z,
        StartPunkt_XY_LT,
        StartPunkt_XY_Z_LT,
        EndPunkt_XY_Z_LT,
        EndPunkt_XY_LT,
        /// <summary>
        /// None takes Kein's value 0, and the members after it count on from there, so StartPunkt_Z
        /// through Umleimung are 1 to 6, the same numbers as StartPunkt_XY through
        /// Richtung_Lochreihen.
        /// </summary>
        None = Kein,
        StartPunkt_Z,
        Tiefe,
        Breite,
        Gewindetiefe,
        Rakel,
        Umleimung,
    }

    /// <summary>
    /// KMS and MVK have the same values, 0 and 1, as in BearbType, but the two enums are separate
    /// types, so converting between them needs a cast.
    /// </summary>
    public enum BearbeitungPrinzType
    {
        KMS,
        MVK,
    }
}
