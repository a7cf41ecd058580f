// Stand-in for imos.Data.Model.Basisdaten.PartnamesCollectionFilter: picks the part names of one list type.
using System.Collections.Generic;
using System.Linq;

namespace imos.Data.Model.Basisdaten
{
    public static class PartnamesCollectionFilter
    {
        public static IEnumerable<IPartnames> Filter(IEnumerable<IPartnames> partnames, int type)
        {
            return partnames.Where(item => item.Type == type);
        }
    }
}
