// Stand-in for imos.Data.Model.Schubkasten.DR_Front: a record of table DR_FRONT of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DR_Front : ImosDataBase, IDR_Front
    {
        public DR_Front(ISQLConnect sqlConnect) : base(sqlConnect, "DR_FRONT", "NAME") { }

        public string Connsit_Pull { get => Get<string>("CONNSIT_PULL"); set => Set("CONNSIT_PULL", value); }

        public string Connsit_Pull2 { get => Get<string>("CONNSIT_PULL2"); set => Set("CONNSIT_PULL2", value); }

        public string Connsit_Pull3 { get => Get<string>("CONNSIT_PULL3"); set => Set("CONNSIT_PULL3", value); }

        public bool Foreign_Front { get => Get<bool>("FOREIGN_FRONT"); set => Set("FOREIGN_FRONT", value); }

        public bool Move_Foreign_Front { get => Get<bool>("MOVE_FOREIGN_FRONT"); set => Set("MOVE_FOREIGN_FRONT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Part_Def { get => Get<string>("PART_DEF"); set => Set("PART_DEF", value); }

        public string Part_Info { get => Get<string>("PART_INFO"); set => Set("PART_INFO", value); }

        public bool Set_Front { get => Get<bool>("SET_FRONT"); set => Set("SET_FRONT", value); }

        public string Thkstr { get => Get<string>("THKSTR"); set => Set("THKSTR", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DR_Front(sqlConnect).Delete(Where("NAME", name));
    }
}
