// Stand-in for imos.Data.Services.Data.ImosDoorInfoData: reads the door infos of ImosTableStore.
using imos.Data.Model.Basisdaten;
using imos.Data.Services.Data.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ImosDoorInfoData : IImosDoorInfoData
    {
        public IimosData Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var info = new Imosdoorsinfo(sqlConnect);
            if (info.Read(name) == -1)
                info.ReadEmptyFields();
            return info;
        }
    }
}
