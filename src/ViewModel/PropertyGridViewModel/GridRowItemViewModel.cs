using System;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Constraints;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.BlockArtenGruppen;
using imos.Data.Model.BlockArtenGruppen.Mapper;
using imos.Data.Model.CAMRufer;
using imos.Data.Model.Cond;
using imos.Data.Model.Cond.Mapper;
using imos.Data.Model.Mapper;
using imos.Data.Model.PXM;
using imos.MVVMHelper;
using imos.XMLHandler.Logic;
using imosXMLHandler;
using Infragistics.Documents.Report.Report;
using IsolationLevel = System.Data.IsolationLevel;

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
        KRANZLEISTE = 0x8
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
        RHO = 0x80  // Rückseite stehend
    }
}
