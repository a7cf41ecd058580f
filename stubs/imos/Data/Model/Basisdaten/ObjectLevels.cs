// Stand-in for imos.Data.Model.Basisdaten.ObjectLevels: the object levels of an output layout, numbered as the layouts store them (part 1000, group 2000).
namespace imos.Data.Model.Basisdaten
{
    public enum ObjectLevels
    {
        COMPONENT_LEVEL = 1000,
        ASSEMBLY_LEVEL = 2000
    }
}
