// Stand-in for imos.Data.Model.Bauteile.Kms: a record of table KMS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class Kms : ImosDataBase, IKms
    {
        public Kms(ISQLConnect sqlConnect) : base(sqlConnect, "KMS", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Planname { get => Get<string>("PLANNAME"); set => Set("PLANNAME", value); }

        public float Sampdim_X { get => Get<float>("SAMPDIM_X"); set => Set("SAMPDIM_X", value); }

        public float Sampdim_Y { get => Get<float>("SAMPDIM_Y"); set => Set("SAMPDIM_Y", value); }

        public string Thk { get => Get<string>("THK"); set => Set("THK", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Kms(sqlConnect).Delete(Where("NAME", name));
    }
}
