// Stand-in for imos.Data.Model.Basisdaten.DataListElement: one entry of a selection list.
namespace imos.Data.Model.Basisdaten
{
    public class DataListElement
    {
        public string Name { get; set; }

        public int Index { get; set; }

        public string Key { get; set; }

        public object Data { get; set; }

        /// <summary>Copies the values of this entry into <paramref name="target"/>.</summary>
        public void CopyTo(ref DataListElement target)
        {
            target.Name = Name;
            target.Index = Index;
            target.Key = Key;
            target.Data = Data;
        }
    }
}
