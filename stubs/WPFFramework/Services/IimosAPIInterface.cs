// Stand-in for WPFFramework.Services.IimosAPIInterface: the host program's API (its implementation is the host's).
using System;
using WPFFramework.HelperClassen;

namespace WPFFramework.Services
{
    public interface IimosAPIInterface
    {
        /// <summary>Evaluates <paramref name="formula"/>; false with <paramref name="error"/> set when it is not valid.</summary>
        bool CalculateFormula(CalculationContextType context, string formula, ref double result, ref string error);

        /// <summary>The number of zones of a linear division text; 0 when it is not valid.</summary>
        uint GetNumberOfLindivZones(string linearDivision);

        /// <summary>Whether a variable of kind <paramref name="type"/> can be put in place of the selection.</summary>
        bool CanSelectFormulaEditVariable(ImosVarTyp type, string text, int selectionStart, int selectionLength);

        /// <summary>Lets the user choose a variable of kind <paramref name="type"/> for the selection of <paramref name="text"/>; true when chosen.</summary>
        bool SelectFormulaEditVariable(ImosVarTyp type, ref string text, int selectionStart, int selectionLength, IntPtr windowHandle);

        /// <summary>The value of the variable <paramref name="name"/>; false when there is no such variable.</summary>
        bool GetVariableValueVari(string name, out string value);

        /// <summary>A length in millimetres in the user's unit.</summary>
        double mm2unit(double valueMM);

        /// <summary>A length text in millimetres in the user's unit.</summary>
        string mm2unit(string valueMM);

        /// <summary>A length in the user's unit in millimetres.</summary>
        double unit2mm(double valueUnit);

        /// <summary>A length text in the user's unit in millimetres.</summary>
        string unit2mm(string valueUnit);

        /// <summary>Opens a drawing of the host's drawing engine; its id.</summary>
        int OpenDrawing(string drawingType);

        void CloseDrawing(int id);

        double DblCommandDbl(int id, int command, double dbl, int num1, int num2);

        double DblCommandInt(int id, int command, int num1, int num2, int num3);

        double DblCommandTxt(int id, int command, string txt, int num1, int num2);

        int IntCommandDbl(int id, int command, double dbl, int num1, int num2);

        int IntCommandInt(int id, int command, int num1, int num2, int num3);

        int IntCommandTxt(int id, int command, string txt, int num1, int num2);

        int IntCommandTxt2(int id, int command, string txt1, string txt2, int num1);

        string TxtCommandDbl(int id, int command, double dbl, int num1, int num2);

        string TxtCommandInt(int id, int command, int num1, int num2, int num3);

        string TxtCommandTxt(int id, int command, string txt, int num1, int num2);

        /// <summary>The host's language, country and length unit.</summary>
        void GetLocaleSettings(ref string language, ref string country, ref Unit unit, ref bool flag);

        /// <summary>Evaluates <paramref name="formula"/>; false when it is not valid.</summary>
        bool GetFormulaValue(out double value, string formula);

        /// <summary>The host's material-category dialog; true with <paramref name="category"/> set when the user chose one.</summary>
        bool DoMatCatDlg(ref string category, IntPtr parentWindow);

        /// <summary>The value of a setting of the host's environment; a negative result when it is not set.</summary>
        int GetImosEnvSetting(string name, out string value);

        /// <summary>Makes the host create the drawing of a render material when it has none.</summary>
        void EnsureMatDwgExistsForMaterial(string material);

        /// <summary>Makes the host create the data of a render material when it has none.</summary>
        void EnsureMatDataExistsForMaterial(string material);

        /// <summary>The render materials of the host's material drawing; false when there is none.</summary>
        bool GetDwgRenderMatList(out string[] materials);

        /// <summary>The colour data of a render material of the host's material drawing; false when it has none.</summary>
        bool GetDwgRenderMatInfo(string material, out double colorFactor, out double blendFactor, out string texture, out double red, out double green, out double blue);

        /// <summary>Makes the host forget the connections it has worked out, after connection sets changed; a negative result on failure.</summary>
        int ResetConnectionCacheResultDbCache();

        /// <summary>Deletes the host's stack files of the long part <paramref name="name"/>.</summary>
        void DeleteStackFiles(string name, LongPartType type);

        /// <summary>The order number of the host's current drawing; false when there is none.</summary>
        bool GetGlobalDocAuftragsnummer(out string projectId);

        /// <summary>The folder of the project <paramref name="projectId"/>; false when there is none.</summary>
        bool GetPathToProjectDir(ref string path, string projectId);

        /// <summary>The host's article calculation dialog, opened on <paramref name="variable"/>; true with the chosen one when it was confirmed.</summary>
        bool DoArtCalcDlg(ref string variable, IntPtr parentWindow);

        /// <summary>The host's drawer dialog, opened on <paramref name="drawerType"/>; true with the chosen drawer when it was confirmed.</summary>
        bool DoDrawerDlg(ref string drawerType, IntPtr parentWindow);

        /// <summary>Opens the host's variables dialog over the window.</summary>
        void ShowVariableDialog(IntPtr windowHandle);

        /// <summary>The value of a key of a section of the host's ini file; <paramref name="defaultValue"/> when it is not set. A negative result when it is not set.</summary>
        int GetImosIniSetting(string section, string key, string defaultValue, out string value);

        /// <summary>Shows the element manager on the favourites of a kind; 1 (ImosApiReturn.OK) with <paramref name="favorite"/> set when the user picked one.</summary>
        int ShowElementManagerWithFavoriteItem(ref string favorite, int favoriteType, IntPtr parentWindow);

        /// <summary>Checks the variables ($NAME, value) for cycles of references and for referenced variables they lack.</summary>
        CheckVariableListResult CheckVariableList(System.Collections.Generic.Dictionary<string, string> variables);

        /// <summary>The preset sizes (cut distances) of the host's part <paramref name="name"/>; bits 1, 2 and 4 of the result mark X, Y and Z as given.</summary>
        uint HoleKmsVorgabemasse(string name, ref double x, ref double y, ref double z);

        /// <summary>The preset sizes of the part the host has loaded (ReadKmsBauteilData); bits 1, 2 and 4 of the result mark X, Y and Z as given.</summary>
        uint HoleKmsVorgabemasse(out double x, out double y, out double z);

        /// <summary>Makes the host load the part <paramref name="name"/> for its part dialogs.</summary>
        void ReadKmsBauteilData(string name);

        /// <summary>Makes the host write the machining data of the loaded part under <paramref name="name"/>.</summary>
        void WriteAllKmsMppData(string name, bool flag);

        /// <summary>The host's part type dialog for the loaded part.</summary>
        void DoKmsBauteilTypDlg(IntPtr parentWindow);

        /// <summary>The host's machining dialog of a kind for the loaded part.</summary>
        void DoKmsMachiningDlg(MachiningType type, IntPtr parentWindow);

        /// <summary>The number of machinings of a kind of the loaded part.</summary>
        int CountKmsMachinings(MachiningType type);

        /// <summary>The host's machining dialog of a kind for the child <paramref name="documentNumber"/> of a section.</summary>
        void DoMvkMachiningDlg(int documentNumber, MachiningType type, IntPtr parentWindow);

        /// <summary>The number of machinings of all kinds of the child <paramref name="documentNumber"/>.</summary>
        int CountAllMvkMachiningsOfChild(int documentNumber);

        /// <summary>The number of machinings of a kind of the child <paramref name="documentNumber"/>.</summary>
        int CountMvkMachiningsOfChild(int documentNumber, MachiningType machiningType);

        /// <summary>Whether the host shows the field; null when it doesn't know it.</summary>
        bool? IsFieldVisible(GlobalFieldIds fieldId);

        /// <summary>True with <paramref name="value"/> set when the text is a plain number (no formula, no variable).</summary>
        bool IsSimpleDouble(string text, out double value);

        /// <summary>The host's article design dialog for the article <paramref name="name"/>; -1 when it could not be opened.</summary>
        int CallModifyArticleDialog(string name, IntPtr parentWindow);

        /// <summary>The host's dimensioning dialog, opened on <paramref name="name"/>; true with the chosen one when it was confirmed.</summary>
        bool DoDimDialog(ref string name, IntPtr parentWindow);

        /// <summary>Makes the host load the connection situation <paramref name="name"/> before it is read.</summary>
        void ImosPreLoadConnectionSituation(string name);

        /// <summary>Links the FXF file into the folder <paramref name="dirId"/>; true with the name of the new record.</summary>
        bool InsertFXFLink(string fileName, int dirId, ref string name);

        /// <summary>Sends a JSON request to the host's manager services; a negative result when it failed.</summary>
        int exp_receiveJSONRequest(string request);

        /// <summary>Sends a JSON request to the host's manager services; <paramref name="answer"/> gets the reply (at most <paramref name="bufferSize"/> characters).</summary>
        int exp_receiveJSONRequestEx(string request, ref string answer, int bufferSize);

        /// <summary>The licence values of the features of the host's dongle.</summary>
        System.Collections.Generic.List<int> Dongle_GetAllLicense();

        /// <summary>The compatibility bits (COMPATBITS) that a new connection of a connection situation gets; null when the host has none.</summary>
        int? GetCompatibilityFlagsForNewConnection();
    }
}
