// Stand-in for imos.Data.Model.Organizer.IWorkplandef: a work plan (table WORKPLANDEF, key ID).
namespace imos.Data.Model.Organizer
{
    public interface IWorkplandef : IimosData
    {
        int AddType { get; set; }

        string Comment { get; set; }

        string Name { get; set; }

        int Sequence { get; set; }

        int Type { get; set; }
    }
}
