// Stand-in for imos.Data.Services.Data.KmsData: reads the part definitions (table KMS) of ImosTableStore.
using imos.Data.Model.Bauteile;
using imos.Data.Services.Data.Constraints;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class KmsData : IKmsData
    {
        /// <summary>The part definition of that name; null when there is none.</summary>
        public Kms Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var kms = new Kms(sqlConnect);
            return kms.Read(name) == -1 ? null : kms;
        }
    }
}
