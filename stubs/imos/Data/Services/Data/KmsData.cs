// Stand-in for imos.Data.Services.Data.KmsData: reads the parts (table KMS) of ImosTableStore.
using imos.Data.Model.Bauteile;
using imos.Data.Services.Data.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class KmsData : IKmsData
    {
        public IimosData Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var kms = new Kms(sqlConnect);
            if (kms.Read(name) == -1)
                kms.ReadEmptyFields();
            return kms;
        }
    }
}
