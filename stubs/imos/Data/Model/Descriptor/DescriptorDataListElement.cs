// Stand-in for imos.Data.Model.Descriptor.DescriptorDataListElement: a selection-list entry for a descriptor.
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Descriptor
{
    public class DescriptorDataListElement : DataListElement
    {
    }
}
