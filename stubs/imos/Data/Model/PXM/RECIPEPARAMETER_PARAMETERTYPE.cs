// Stand-in for imos.Data.Model.PXM.RECIPEPARAMETER_PARAMETERTYPE: the value types of a CAM component parameter.
namespace imos.Data.Model.PXM
{
    public enum RECIPEPARAMETER_PARAMETERTYPE
    {
        String,
        Double,
        Calculated,
    }
}
