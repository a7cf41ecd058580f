// Stand-in for imos.Data.Services.Data.Constraints.IKmsData: reads part definitions by name.
using imos.Data.Model.Bauteile;

namespace imos.Data.Services.Data.Constraints
{
    public interface IKmsData
    {
        Kms Get(string name);
    }
}
