// Stand-in for imos.Data.Model.Basisdaten.DataListGroupElement: a group heading inside a selection list.
namespace imos.Data.Model.Basisdaten
{
    public class DataListGroupElement : DataListElement
    {
    }
}
