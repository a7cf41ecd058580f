// Stand-in for imos.Data.Services.Data.Mem.TransvarDataMem: the values of the value sets (table TRANSVAR), read once and held in memory.
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace imos.Data.Services.Data.Mem
{
    public class TransvarDataMem
    {
        private List<ITransvar> _list;

        public List<ITransvar> GetList()
        {
            if (_list == null)
            {
                ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
                _list = new TransvarCollection(sqlConnect).GetimosDataCollection().ToList();
            }
            return _list;
        }
    }
}
