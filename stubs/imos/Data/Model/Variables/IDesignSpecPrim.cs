// Stand-in for imos.Data.Model.Variables.IDesignSpecPrim: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Variables
{
    public interface IDesignSpecPrim : IimosData
    {
        string Description { get; set; }
    }
}
