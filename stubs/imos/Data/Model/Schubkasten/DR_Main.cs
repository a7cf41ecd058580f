// Stand-in for imos.Data.Model.Schubkasten.DR_Main: a record of table DR_MAIN of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DR_Main : ImosDataBase, IDR_Main
    {
        public DR_Main(ISQLConnect sqlConnect) : base(sqlConnect, "DR_MAIN", "NAME") { }

        public string Boxdepth { get => Get<string>("BOXDEPTH"); set => Set("BOXDEPTH", value); }

        public string Boxheight { get => Get<string>("BOXHEIGHT"); set => Set("BOXHEIGHT", value); }

        public string Connsit_Slide { get => Get<string>("CONNSIT_SLIDE"); set => Set("CONNSIT_SLIDE", value); }

        public int Deeprefside { get => Get<int>("DEEPREFSIDE"); set => Set("DEEPREFSIDE", value); }

        public string Dr_X { get => Get<string>("DR_X"); set => Set("DR_X", value); }

        public string Dr_Z { get => Get<string>("DR_Z"); set => Set("DR_Z", value); }

        public string Drds_Befr { get => Get<string>("DRDS_BEFR"); set => Set("DRDS_BEFR", value); }

        public string Drds_Bosh { get => Get<string>("DRDS_BOSH"); set => Set("DRDS_BOSH", value); }

        public string Drds_Tefr { get => Get<string>("DRDS_TEFR"); set => Set("DRDS_TEFR", value); }

        public string Drds_Tosh { get => Get<string>("DRDS_TOSH"); set => Set("DRDS_TOSH", value); }

        public string DrmainInfo { get => Get<string>("DRMAININFO"); set => Set("DRMAININFO", value); }

        public bool Fixbox { get => Get<bool>("FIXBOX"); set => Set("FIXBOX", value); }

        public bool Fixdepth { get => Get<bool>("FIXDEPTH"); set => Set("FIXDEPTH", value); }

        public bool Fixheight { get => Get<bool>("FIXHEIGHT"); set => Set("FIXHEIGHT", value); }

        public bool Ignore_Drdsbosh { get => Get<bool>("IGNORE_DRDSBOSH"); set => Set("IGNORE_DRDSBOSH", value); }

        public bool Ignore_Drdstosh { get => Get<bool>("IGNORE_DRDSTOSH"); set => Set("IGNORE_DRDSTOSH", value); }

        public int Innerdrawpos { get => Get<int>("INNERDRAWPOS"); set => Set("INNERDRAWPOS", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Purchbox { get => Get<bool>("PURCHBOX"); set => Set("PURCHBOX", value); }

        public string Purchboxinfo { get => Get<string>("PURCHBOXINFO"); set => Set("PURCHBOXINFO", value); }

        public int Ref_Bs { get => Get<int>("REF_BS"); set => Set("REF_BS", value); }

        public int Sl_Place { get => Get<int>("SL_PLACE"); set => Set("SL_PLACE", value); }

        public bool Slideflex { get => Get<bool>("SLIDEFLEX"); set => Set("SLIDEFLEX", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DR_Main(sqlConnect).Delete(Where("NAME", name));
    }
}
