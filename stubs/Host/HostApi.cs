// Stand-in for the host program's implementation of WPFFramework.Services.IimosAPIInterface (the CAD system is not here): settings from a dictionary, lengths in plain mm, the host's dialogs answer "cancelled", its drawings and licences are absent.
// Whoever adds a member to IimosAPIInterface adds it here too, in the same plain way.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using imos.Data.Services.Data;
using imos.MathParser;
using WPFFramework.HelperClassen;
using WPFFramework.Services;

namespace Host
{
    public class HostApi : imosAPIAutoCadInterface
    {
        private readonly IDictionary<string, string> _settings;

        /// <summary>
        /// <paramref name="settings"/> holds the host's environment settings by name (e.g. "SYS")
        /// and its ini settings as "SECTION/KEY".
        /// </summary>
        public HostApi(IDictionary<string, string> settings)
        {
            _settings = settings ?? new Dictionary<string, string>();
        }

        public int GetImosEnvSetting(string name, out string value)
        {
            return _settings.TryGetValue(name, out value) ? value.Length : -1;
        }

        public int GetImosIniSetting(string section, string key, string defaultValue, out string value)
        {
            if (_settings.TryGetValue(section + "/" + key, out value))
                return value.Length;
            value = defaultValue;
            return -1;
        }

        public void GetLocaleSettings(ref string language, ref string country, ref Unit unit, ref bool flag)
        {
            language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            country = RegionInfo.CurrentRegion.TwoLetterISORegionName;
            unit = Unit.mm;
        }

        public double mm2unit(double valueMM) => valueMM;

        public string mm2unit(string valueMM) => valueMM;

        public double unit2mm(double valueUnit) => valueUnit;

        public string unit2mm(string valueUnit) => valueUnit;

        public bool GetFormulaValue(out double value, string formula)
        {
            var parser = new Parser();
            bool ok = parser.Evaluate(formula);
            value = ok ? parser.Result : 0;
            return ok;
        }

        public bool CalculateFormula(CalculationContextType context, string formula, ref double result, ref string error)
        {
            if (GetFormulaValue(out double value, formula))
            {
                result = value;
                return true;
            }
            error = formula;
            return false;
        }

        public bool IsSimpleDouble(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public bool GetVariableValueVari(string name, out string value)
        {
            value = new ImosData().Get(name)?.Wert;
            return value != null;
        }

        /// <summary>The host's check is not here: the list is reported unread, so the caller checks it itself.</summary>
        public CheckVariableListResult CheckVariableList(Dictionary<string, string> variables)
        {
            return new CheckVariableListResult { Bad = "no host" };
        }

        /// <summary>A linear division gives its zones separated by ':' (e.g. "100:1:2"), each a formula; a faulty one has none.</summary>
        public uint GetNumberOfLindivZones(string linearDivision)
        {
            string[] zones = (linearDivision ?? string.Empty).Split(':');
            return zones.All(zone => GetFormulaValue(out double value, zone)) ? (uint)zones.Length : 0;
        }

        public bool CanSelectFormulaEditVariable(ImosVarTyp type, string text, int selectionStart, int selectionLength) => false;

        public bool SelectFormulaEditVariable(ImosVarTyp type, ref string text, int selectionStart, int selectionLength, IntPtr windowHandle) => false;

        // The host's drawing engine: no drawing opens.
        public int OpenDrawing(string drawingType) => -1;

        public void CloseDrawing(int id)
        {
        }

        public double DblCommandDbl(int id, int command, double dbl, int num1, int num2) => 0;

        public double DblCommandInt(int id, int command, int num1, int num2, int num3) => 0;

        public double DblCommandTxt(int id, int command, string txt, int num1, int num2) => 0;

        public int IntCommandDbl(int id, int command, double dbl, int num1, int num2) => -1;

        public int IntCommandInt(int id, int command, int num1, int num2, int num3) => -1;

        public int IntCommandTxt(int id, int command, string txt, int num1, int num2) => -1;

        public int IntCommandTxt2(int id, int command, string txt1, string txt2, int num1) => -1;

        public string TxtCommandDbl(int id, int command, double dbl, int num1, int num2) => string.Empty;

        public string TxtCommandInt(int id, int command, int num1, int num2, int num3) => string.Empty;

        public string TxtCommandTxt(int id, int command, string txt, int num1, int num2) => string.Empty;

        // The host's render materials: none.
        public void EnsureMatDwgExistsForMaterial(string material)
        {
        }

        public void EnsureMatDataExistsForMaterial(string material)
        {
        }

        public bool GetDwgRenderMatList(out string[] materials)
        {
            materials = new string[0];
            return false;
        }

        public bool GetDwgRenderMatInfo(string material, out double colorFactor, out double blendFactor, out string texture, out double red, out double green, out double blue)
        {
            colorFactor = blendFactor = red = green = blue = 0;
            texture = null;
            return false;
        }

        // The host's dialogs: cancelled.
        public bool DoMatCatDlg(ref string category, IntPtr parentWindow) => false;

        public bool DoDrawerDlg(ref string drawerType, IntPtr parentWindow) => false;

        public bool DoArtCalcDlg(ref string variable, IntPtr parentWindow) => false;

        public bool DoDimDialog(ref string name, IntPtr parentWindow) => false;

        public void DoKmsBauteilTypDlg(IntPtr parentWindow)
        {
        }

        public void DoKmsMachiningDlg(MachiningType type, IntPtr parentWindow)
        {
        }

        public void DoMvkMachiningDlg(int documentNumber, MachiningType type, IntPtr parentWindow)
        {
        }

        public int CallModifyArticleDialog(string name, IntPtr parentWindow) => -1;

        public void ShowVariableDialog(IntPtr windowHandle)
        {
        }

        public int ShowElementManagerWithFavoriteItem(ref string favorite, int favoriteType, IntPtr parentWindow) => 0;

        // The host's loaded part, sections and connections: none.
        public uint HoleKmsVorgabemasse(string name, ref double x, ref double y, ref double z) => 0;

        public uint HoleKmsVorgabemasse(out double x, out double y, out double z)
        {
            x = y = z = 0;
            return 0;
        }

        public void ReadKmsBauteilData(string name)
        {
        }

        public void WriteAllKmsMppData(string name, bool flag)
        {
        }

        public int CountKmsMachinings(MachiningType type) => 0;

        public int CountAllMvkMachiningsOfChild(int documentNumber) => 0;

        public int CountMvkMachiningsOfChild(int documentNumber, MachiningType machiningType) => 0;

        public void ImosPreLoadConnectionSituation(string name)
        {
        }

        public int? GetCompatibilityFlagsForNewConnection() => null;

        public int ResetConnectionCacheResultDbCache() => 0;

        public void DeleteStackFiles(string name, LongPartType type)
        {
        }

        public bool InsertFXFLink(string fileName, int dirId, ref string name) => false;

        // The host's project: no drawing, no order.
        public bool GetGlobalDocAuftragsnummer(out string projectId)
        {
            projectId = null;
            return false;
        }

        public bool GetPathToProjectDir(ref string path, string projectId) => false;

        public bool? IsFieldVisible(GlobalFieldIds fieldId) => null;

        /// <summary>The host's licences: none (the licence check stays in force).</summary>
        public List<int> Dongle_GetAllLicense() => new List<int>();

        // The host's JSON requests: there is no host to answer them.
        public int exp_receiveJSONRequest(string request) => -1;

        public int exp_receiveJSONRequestEx(string request, ref string answer, int bufferSize) => -1;
    }
}
