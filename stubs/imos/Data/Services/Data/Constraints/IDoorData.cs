// Stand-in for imos.Data.Services.Data.Constraints.IDoorData: reads doors by name.
using imos.Data.Model.Basisdaten;

namespace imos.Data.Services.Data.Constraints
{
    public interface IDoorData
    {
        bool Exists(string name);

        IDoor Get(string name);
    }
}
