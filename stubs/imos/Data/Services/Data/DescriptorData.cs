// Stand-in for imos.Data.Services.Data.DescriptorData: asks whether a descriptor (table of imos.Data.Model.Descriptor.Descriptor) is stored.
using imos.Data.Model.Descriptor;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class DescriptorData
    {
        /// <summary>True when a descriptor of that name is stored.</summary>
        public bool Exists(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            return new DescriptorCollection(sqlConnect).Exists(name);
        }
    }
}
