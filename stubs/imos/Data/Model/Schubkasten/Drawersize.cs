// Stand-in for imos.Data.Model.Schubkasten.Drawersize: a record of table DRAWERSIZE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class Drawersize : ImosDataBase, IDrawersize
    {
        public Drawersize(ISQLConnect sqlConnect) : base(sqlConnect, "DRAWERSIZE", "NAME") { }

        public float Boxsize { get => Get<float>("BOXSIZE"); set => Set("BOXSIZE", value); }

        public int Dim { get => Get<int>("DIM"); set => Set("DIM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new Drawersize(sqlConnect).Delete(Where("NAME", name));
    }
}
