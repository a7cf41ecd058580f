// Stand-in for imos.Data.Model.Variables.IDesignSpecPrim: a record of the host's database (members are added as the code needs them).
namespace imos.Data.Model.Variables
{
    public interface IDesignSpecPrim : IimosData
    {
        string Name { get; set; }

        /// <summary>The hash of the spec's values when it was last saved.</summary>
        string Version { get; set; }

        string Description { get; set; }
    }
}
