// Stand-in for imos.Data.Model.Basisdaten.MatSurfProfil: the base of material, surface and profile: the columns the three tables share.
namespace imos.Data.Model.Basisdaten
{
    /// <summary>
    /// Columns shared by material, surface and profile; each subclass passes its own table and
    /// keys.
    /// </summary>
    public abstract class MatSurfProfil : ImosDataBase
    {
        protected MatSurfProfil(ISQLConnect sqlConnect, string tableName, params string[] tableKeys) : base(sqlConnect, tableName, tableKeys) { }

        public string Bestellung { get => Get<string>("BESTELLUNG"); set => Set("BESTELLUNG", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string OrderId { get => Get<string>("ORDERID"); set => Set("ORDERID", value); }

        public string Producer { get => Get<string>("PRODUCER"); set => Set("PRODUCER", value); }

        public string Render_Prz { get => Get<string>("RENDER_PRZ"); set => Set("RENDER_PRZ", value); }

        public string Text { get => Get<string>("TEXT"); set => Set("TEXT", value); }

        public float Thk { get => Get<float>("THK"); set => Set("THK", value); }
    }
}
