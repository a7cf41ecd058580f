// Stand-in for imos.Data.Model.Schubkasten.DRAnglprim: a record of table DRANGLPRIM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglprim : ImosDataBase, IDRAnglprim
    {
        public DRAnglprim(ISQLConnect sqlConnect) : base(sqlConnect, "DRANGLPRIM", "NAME") { }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public float SizeX { get => Get<float>("SIZEX"); set => Set("SIZEX", value); }

        public float SizeY { get => Get<float>("SIZEY"); set => Set("SIZEY", value); }

        public float SizeZ { get => Get<float>("SIZEZ"); set => Set("SIZEZ", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DRAnglprim(sqlConnect).Delete(Where("NAME", name));
    }
}
