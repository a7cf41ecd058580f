// Stand-in for imos.Data.Services.Data.DescriptorData: looks up the descriptors (table DESCRIPTOR) of ImosTableStore.
using imos.Data.Model.Descriptor;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DescriptorData
    {
        public bool Exists(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return Descriptor.HasDescriptor(sqlConnect, name);
        }
    }
}
