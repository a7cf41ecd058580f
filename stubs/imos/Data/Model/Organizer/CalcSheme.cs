// Stand-in for imos.Data.Model.Organizer.CalcSheme: a record of table CALCSHEME of the host's database (key NAME; NR its integer identity, which the addresses keep).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CalcSheme : ImosDataBase, ICalcSheme
    {
        public CalcSheme(ISQLConnect sqlConnect) : base(sqlConnect, "CALCSHEME", "NAME") { }

        public int ArtcalcMode { get => Get<int>("ARTCALCMODE"); set => Set("ARTCALCMODE", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public float Exfkval { get => Get<float>("EXFKVAL"); set => Set("EXFKVAL", value); }

        public float Fgkval { get => Get<float>("FGKVAL"); set => Set("FGKVAL", value); }

        public float Gewval { get => Get<float>("GEWVAL"); set => Set("GEWVAL", value); }

        public float Handelval { get => Get<float>("HANDELVAL"); set => Set("HANDELVAL", value); }

        public System.Guid Id { get => Get<System.Guid>("ID"); set => Set("ID", value); }

        public int InitPriceMode { get => Get<int>("INITPRICEMODE"); set => Set("INITPRICEMODE", value); }

        public decimal Matfactor { get => Get<decimal>("MATFACTOR"); set => Set("MATFACTOR", value); }

        public float Mgkval { get => Get<float>("MGKVAL"); set => Set("MGKVAL", value); }

        public float MwSt { get => Get<float>("MWST"); set => Set("MWST", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public float Proval { get => Get<float>("PROVAL"); set => Set("PROVAL", value); }

        public int Rndprec { get => Get<int>("RNDPREC"); set => Set("RNDPREC", value); }

        public float Sonderval { get => Get<float>("SONDERVAL"); set => Set("SONDERVAL", value); }

        public int Standard { get => Get<int>("STANDARD"); set => Set("STANDARD", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public float Verwval { get => Get<float>("VERWVAL"); set => Set("VERWVAL", value); }

        /// <summary>Adds the record as a row with the next number NR, as the database's identity does; -1 when its name is taken.</summary>
        public override int Insert()
        {
            Set("NR", Table.NextIdentity("NR"));
            return base.Insert();
        }
    }
}
