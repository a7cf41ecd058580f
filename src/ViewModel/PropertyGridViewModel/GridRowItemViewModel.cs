using System;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Bit flags that can be combined. For example, SOCKEL | LICHTLEISTE gives 0x5.
    /// </summary>
    [Flags]
    public enum ARTICLECATEGORY_LTVALUE
    {
        SOCKEL = 0x1,
        ARBEISTPLATTE = 0x2,
        LICHTLEISTE = 0x4,
        KRANZLEISTE = 0x8,
        ACVALUE_SOCKELLEISTE = SOCKEL,
        ACVALUE_ARBEITSPLATTE = ARBEISTPLATTE,
        ACVALUE_LICHTLEISTE = LICHTLEISTE,
        ACVALUE_KRANZLEISTE = KRANZLEISTE
    }

    /// <summary>
    /// Eight single-bit flags fill one byte. NONE (0) means no category, and all eight together
    /// give 0xFF.
    /// </summary>
    [Flags]
    public enum ARTICLECATEGORY_VALUE
    {
        NONE = 0x00,
        LVU = 0x01,  // Unterlagsfläche liegend
        LVO = 0x02,  // Arbeitsfläche liegend
        LHU = 0x04,  // Vorderfläche direkt hinter Lochreihe liegend
        LHO = 0x08,  // Rückseite liegend
        RVU = 0x10,  // Unterlagsfläche stehend
        RVO = 0x20,  // Arbeitsfläche stehend
        RHU = 0x40,  // Vorderfläche direkt hinter Lochreihe stehend
        RHO = 0x80,  // Rückseite stehend
        ACVALUE_LVU = LVU,
        ACVALUE_LVO = LVO,
        ACVALUE_LHU = LHU,
        ACVALUE_LHO = LHO,
        ACVALUE_RVU = RVU,
        ACVALUE_RVO = RVO,
        ACVALUE_RHU = RHU,
        ACVALUE_RHO = RHO
    }
}
