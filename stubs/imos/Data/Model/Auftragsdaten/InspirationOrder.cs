// Stand-in for imos.Data.Model.Auftragsdaten.InspirationOrder: a record of table INSPIRATIONORDER of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Auftragsdaten
{
    public class InspirationOrder : ImosDataBase, IInspirationOrder
    {
        public InspirationOrder(ISQLConnect sqlConnect) : base(sqlConnect, "INSPIRATIONORDER", "NAME") { }

        public float Cost { get => Get<float>("COST"); set => Set("COST", value); }

        public string Description { get => Get<string>("DESCRIPTION"); set => Set("DESCRIPTION", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Ordername { get => Get<string>("ORDERNAME"); set => Set("ORDERNAME", value); }

        public string PicturePath { get => Get<string>("PICTUREPATH"); set => Set("PICTUREPATH", value); }

        public int ProadminId { get => Get<int>("PROADMINID"); set => Set("PROADMINID", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Tags { get => Get<string>("TAGS"); set => Set("TAGS", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new InspirationOrder(sqlConnect).Delete(Where("NAME", name));
    }
}
