// Stand-in for imos.Data.Model.Langteile.Lng: the base of the four long-part records (plinth, worktop, light strip, cornice), one table each (key NAME).
namespace imos.Data.Model.Langteile
{
    public abstract class Lng : ImosDataBase, ILng
    {
        protected Lng(ISQLConnect sqlConnect, string tableName) : base(sqlConnect, tableName, "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Uberg_Voli { get => Get<int>("UBERG_VOLI"); set => Set("UBERG_VOLI", value); }

        public int Uberg_Hili { get => Get<int>("UBERG_HILI"); set => Set("UBERG_HILI", value); }

        public int Uberg_Hire { get => Get<int>("UBERG_HIRE"); set => Set("UBERG_HIRE", value); }

        public int Uberg_Vore { get => Get<int>("UBERG_VORE"); set => Set("UBERG_VORE", value); }

        public int Uberg_Kont { get => Get<int>("UBERG_KONT"); set => Set("UBERG_KONT", value); }

        public int Bauart { get => Get<int>("BAUART"); set => Set("BAUART", value); }

        public string Kms_Stz { get => Get<string>("KMS_STZ"); set => Set("KMS_STZ", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
