// Stand-in for imos.Data.Model.Basisdaten.DataListDefaultElement: the entry of a selection list that stands for "use the default (Vorgabe)".
namespace imos.Data.Model.Basisdaten
{
    public class DataListDefaultElement : DataListElement
    {
    }
}
