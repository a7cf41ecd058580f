// Stand-in for imos.Data.Model.Konstruktionsprinzipien.Traverse: a cross rail (table TRAVERSE).
using imos.Data.Model.Bauteile;

namespace imos.Data.Model.Konstruktionsprinzipien
{
    public class Traverse : ImosDataBase, ITraverse
    {
        public Traverse(ISQLConnect sqlConnect) : base(sqlConnect, "TRAVERSE", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public float CondisBack { get => Get<float>("CONDISBACK"); set => Set("CONDISBACK", value); }

        public float CondisFron { get => Get<float>("CONDISFRON"); set => Set("CONDISFRON", value); }

        public int Hinten { get => Get<int>("HINTEN"); set => Set("HINTEN", value); }

        public string Kms_Hinten { get => Get<string>("KMS_HINTEN"); set => Set("KMS_HINTEN", value); }

        public string Kms_Vorne { get => Get<string>("KMS_VORNE"); set => Set("KMS_VORNE", value); }

        public int Lage { get => Get<int>("LAGE"); set => Set("LAGE", value); }

        public string SCondBack { get => Get<string>("SCONDBACK"); set => Set("SCONDBACK", value); }

        public string SCondFron { get => Get<string>("SCONDFRON"); set => Set("SCONDFRON", value); }

        public string STief_Hint { get => Get<string>("STIEF_HINT"); set => Set("STIEF_HINT", value); }

        public string STief_Vorn { get => Get<string>("STIEF_VORN"); set => Set("STIEF_VORN", value); }

        public float Tiefe_Hint { get => Get<float>("TIEFE_HINT"); set => Set("TIEFE_HINT", value); }

        public float Tiefe_Vorn { get => Get<float>("TIEFE_VORN"); set => Set("TIEFE_VORN", value); }

        public string Ueberst_Lh { get => Get<string>("UEBERST_LH"); set => Set("UEBERST_LH", value); }

        public string Ueberst_Lv { get => Get<string>("UEBERST_LV"); set => Set("UEBERST_LV", value); }

        public string Ueberst_Rh { get => Get<string>("UEBERST_RH"); set => Set("UEBERST_RH", value); }

        public string Ueberst_Rv { get => Get<string>("UEBERST_RV"); set => Set("UEBERST_RV", value); }

        public int Vorne { get => Get<int>("VORNE"); set => Set("VORNE", value); }

        /// <summary>Reads the record of that name; 1, or -1 when there is none.</summary>
        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes the rows of that name (a temporary record is deleted the same way); the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary)
        {
            return ImosTableStore.Table("TRAVERSE").Delete(Where("NAME", name));
        }

        /// <summary>Deletes the cross rail of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table("TRAVERSE").Delete(Where("NAME", name));
        }
    }
}
