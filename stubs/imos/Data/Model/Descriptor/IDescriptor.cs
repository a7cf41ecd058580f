// Stand-in for imos.Data.Model.Descriptor.IDescriptor: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Descriptor
{
    public interface IDescriptor : IimosData
    {
    }
}
