// Stand-in for imos.Data.Services.Data.Constraints.IImosDoorInfoData: reads the door infos by name.
using imos.Data.Model.Basisdaten;

namespace imos.Data.Services.Data.Constraints
{
    public interface IImosDoorInfoData
    {
        Imosdoorsinfo Get(string name);
    }
}
