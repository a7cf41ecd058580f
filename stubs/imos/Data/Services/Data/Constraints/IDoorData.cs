// Stand-in for imos.Data.Services.Data.Constraints.IDoorData: reads the doors (table DOOR).
using imos.Data.Model.Basisdaten;

namespace imos.Data.Services.Data.Constraints
{
    public interface IDoorData
    {
        bool Exists(string name);

        /// <summary>The door of that name; a record with empty fields when there is none.</summary>
        IDoor Get(string name);
    }
}
