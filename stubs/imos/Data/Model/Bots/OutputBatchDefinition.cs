// Stand-in for imos.Data.Model.Bots.OutputBatchDefinition: a batch output definition (table OUTPUTBATCHDEFINITION).
namespace imos.Data.Model.Bots
{
    public class OutputBatchDefinition : ImosDataBase, IOutputBatchDefinition
    {
        public OutputBatchDefinition(ISQLConnect sqlConnect) : base(sqlConnect, "OUTPUTBATCHDEFINITION", "NAME") { }

        public int Fxmmode { get => Get<int>("FXMMODE"); set => Set("FXMMODE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Outputmode { get => Get<int>("OUTPUTMODE"); set => Set("OUTPUTMODE", value); }

        public int Savemode { get => Get<int>("SAVEMODE"); set => Set("SAVEMODE", value); }

        public int Sequence { get => Get<int>("SEQUENCE"); set => Set("SEQUENCE", value); }

        public int Startmode { get => Get<int>("STARTMODE"); set => Set("STARTMODE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string TextLong { get => Get<string>("TEXTLONG"); set => Set("TEXTLONG", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the definition of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("OUTPUTBATCHDEFINITION").Delete(Where("NAME", name));
        }
    }
}
