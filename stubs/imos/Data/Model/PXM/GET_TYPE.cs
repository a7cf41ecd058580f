// Stand-in for imos.Data.Model.PXM.GET_TYPE: how a part of a CAM program name is got (column ATTRIBUTETYPE of CamDlMachinePrognameAttr); the values are the positions of the type list that CAMMachineProgramNameItemViewModel indexes with it.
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
