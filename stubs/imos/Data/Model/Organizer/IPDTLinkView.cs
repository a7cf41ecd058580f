// Stand-in for imos.Data.Model.Organizer.IPDTLinkView: a cut list SQL view principle (table PDTLINKVIEW).
namespace imos.Data.Model.Organizer
{
    public interface IPDTLinkView : IimosData
    {
        bool Active { get; set; }

        string Comment { get; set; }

        string Sqltext { get; set; }

        string Type { get; set; }
    }
}
