// Stand-in for imos.Data.Model.PXM.ICamDlTool: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.PXM
{
    public interface ICamDlTool : IimosData
    {
    }
}
