/*
 * Contract that maps IimosData or a value string to a selected object type or to IimosData, with
 * two overloads for each.
 */
using imos.Data;

namespace ElementManagerControl.Services.Variables
{
    public interface IVariableHandler
    {
        EnumShare.SelectedObjItemType GetSelectedItemType(IimosData data);

        EnumShare.SelectedObjItemType GetSelectedItemType(string wert);

        IimosData GetData(IimosData data);

        IimosData GetData(string wert);
    }
}
