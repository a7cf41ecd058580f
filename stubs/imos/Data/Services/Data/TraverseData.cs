// Stand-in for imos.Data.Services.Data.TraverseData: reads the traverses (table TRAVERSE) of ImosTableStore.
using imos.Data.Model.Konstruktionsprinzipien;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class TraverseData
    {
        /// <summary>The traverse of that name; null when there is none.</summary>
        public Traverse Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var traverse = new Traverse(sqlConnect);
            return traverse.Read(name) == -1 ? null : traverse;
        }
    }
}
