// Stand-in for imos.Data.Services.Data.ImosDoorInfoData: reads the door infos (table IMOSDOORSINFO) of ImosTableStore.
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ImosDoorInfoData : IImosDoorInfoData
    {
        /// <summary>The door info of that name; null when there is none.</summary>
        public Imosdoorsinfo Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var info = new Imosdoorsinfo(sqlConnect);
            return info.Read(name) == -1 ? null : info;
        }
    }
}
