// Stand-in for WPFFramework.Services.VariableFamilyWerteService: the value sets (Wertesätze) of each variable family: those the values (TRANSVAR) name, and those added here that hold no value yet.
using System.Collections.Generic;
using System.Linq;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;
using imos.Data.Services.Data.Mem;
using imos.MVVMHelper;

namespace WPFFramework.Services
{
    public class VariableFamilyWerteService
    {
        private readonly Dictionary<string, List<string>> _added = new Dictionary<string, List<string>>();

        /// <summary>The values held in memory; null makes the next read load them anew.</summary>
        public TransvarDataMem TransvarDataMem { get; set; }

        public void AddWert(string family, string wert)
        {
            if (!_added.TryGetValue(family, out var list))
                _added[family] = list = new List<string>();
            if (!list.Contains(wert))
                list.Add(wert);
        }

        public void RemoveWert(string family, string wert)
        {
            if (_added.TryGetValue(family, out var list))
                list.Remove(wert);
        }

        public void RemoveFamily(string family)
        {
            if (family != null)
                _added.Remove(family);
        }

        public IEnumerable<DataListElement> GetWerteCombinedWithTransvarDataList(string family)
        {
            return GetWerteCombinedWithTransvarDataList<DataListElement>(family);
        }

        /// <summary>The value sets of the family, sorted by name.</summary>
        public IEnumerable<DataListElement> GetWerteCombinedWithTransvarDataList<T>(string family) where T : DataListElement, new()
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var members = new HashSet<string>(new ImosCollection(sqlConnect).GetimosDataCollection().Where(v => v.Family == family).Select(v => v.Name));
            var mem = TransvarDataMem ?? (TransvarDataMem = new TransvarDataMem());
            var names = mem.GetList().Where(t => members.Contains(t.Fuer_Var)).Select(t => t.Codewert);
            if (family != null && _added.TryGetValue(family, out var added))
                names = names.Concat(added);
            return names.Distinct().OrderBy(n => n).Select((n, i) => (DataListElement)new T { Index = i, Name = n, Key = n }).ToList();
        }
    }
}
