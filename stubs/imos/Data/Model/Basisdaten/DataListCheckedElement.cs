// Stand-in for imos.Data.Model.Basisdaten.DataListCheckedElement: a selection-list entry with a check box.
namespace imos.Data.Model.Basisdaten
{
    public class DataListCheckedElement : DataListElement
    {
        public bool IsChecked { get; set; }
    }
}
