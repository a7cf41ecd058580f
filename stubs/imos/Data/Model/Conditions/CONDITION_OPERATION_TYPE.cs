// Stand-in for imos.Data.Model.Conditions.CONDITION_OPERATION_TYPE: what a condition editor does with the stored conditions it is opened on.
namespace imos.Data.Model.Conditions
{
    public enum CONDITION_OPERATION_TYPE
    {
        COPY
    }
}
