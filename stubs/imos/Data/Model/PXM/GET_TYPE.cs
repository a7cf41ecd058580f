// Stand-in for imos.Data.Model.PXM.GET_TYPE: how a part of a program name is taken (column ATTRIBUTETYPE of a program-name attribute).
namespace imos.Data.Model.PXM
{
    public enum GET_TYPE
    {
        GET_TYP_FIX_TEXT = 0,
        GET_TYP_ATTR_LENGTH = 1,
        GET_TYP_ATTR_START = 2,
        GET_TYP_ATTR_START_CNT = 3,
    }
}
