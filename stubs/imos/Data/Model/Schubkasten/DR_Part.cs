// Stand-in for imos.Data.Model.Schubkasten.DR_Part: a record of table DR_PART of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DR_Part : ImosDataBase, IDR_Part
    {
        public DR_Part(ISQLConnect sqlConnect) : base(sqlConnect, "DR_PART", "NAME") { }

        public string Info_Back { get => Get<string>("INFO_BACK"); set => Set("INFO_BACK", value); }

        public string Info_Bot { get => Get<string>("INFO_BOT"); set => Set("INFO_BOT", value); }

        public string Info_Front { get => Get<string>("INFO_FRONT"); set => Set("INFO_FRONT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string Part_Back { get => Get<string>("PART_BACK"); set => Set("PART_BACK", value); }

        public string Part_Bot { get => Get<string>("PART_BOT"); set => Set("PART_BOT", value); }

        public string Part_Front { get => Get<string>("PART_FRONT"); set => Set("PART_FRONT", value); }

        public bool Set_Bottom { get => Get<bool>("SET_BOTTOM"); set => Set("SET_BOTTOM", value); }

        public bool Set_Front { get => Get<bool>("SET_FRONT"); set => Set("SET_FRONT", value); }

        public string Thk_Back { get => Get<string>("THK_BACK"); set => Set("THK_BACK", value); }

        public string Thk_Bot { get => Get<string>("THK_BOT"); set => Set("THK_BOT", value); }

        public string Thk_Front { get => Get<string>("THK_FRONT"); set => Set("THK_FRONT", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DR_Part(sqlConnect).Delete(Where("NAME", name));
    }
}
