// Stand-in for imos.Data.Model.Bots.IOutputBatchDefinition: a batch output definition (table OUTPUTBATCHDEFINITION).
namespace imos.Data.Model.Bots
{
    public interface IOutputBatchDefinition : IimosData
    {
        int Fxmmode { get; set; }

        int Outputmode { get; set; }

        int Savemode { get; set; }

        int Sequence { get; set; }

        int Startmode { get; set; }

        string TextLong { get; set; }
    }
}
