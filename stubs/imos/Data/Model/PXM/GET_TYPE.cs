// Stand-in for imos.Data.Model.PXM.GET_TYPE: how a part of a CAM program name is got (column ATTRIBUTETYPE of CamDlMachinePrognameAttr).
namespace imos.Data.Model.PXM
{
    public enum GET_TYPE
    {
        GET_TYP_FIX_TEXT,
        GET_TYP_ATTR_START,
        GET_TYP_ATTR_LENGTH,
        GET_TYP_ATTR_START_CNT,
    }
}
