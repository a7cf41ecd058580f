// Stand-in for imos.Data.Model.Labelling.ILabelling: a row of a labelling definition (table LABELLING).
namespace imos.Data.Model.Labelling
{
    public interface ILabelling : IimosData
    {
        string Name { get; set; }

        int Nr { get; set; }

        string Description { get; set; }

        int ObjectType { get; set; }

        int Function { get; set; }

        string Condition { get; set; }

        string Position { get; set; }

        string RefPoint { get; set; }

        float OffsetX { get; set; }

        float OffsetY { get; set; }

        string DwgBlock { get; set; }
    }
}
