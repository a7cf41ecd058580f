// Stand-in for imos.Data.Model.Basisdaten.Design: a record of table DESIGN of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Design : ImosDataBase, IDesign
    {
        public Design(ISQLConnect sqlConnect) : base(sqlConnect, "DESIGN", "NAME") { }

        public float Backdist { get => Get<float>("BACKDIST"); set => Set("BACKDIST", value); }

        public int Backdtoe { get => Get<int>("BACKDTOE"); set => Set("BACKDTOE", value); }

        public bool En_gap_at_frame { get => Get<bool>("EN_GAP_AT_FRAME"); set => Set("EN_GAP_AT_FRAME", value); }

        public bool Encorpugap { get => Get<bool>("ENCORPUGAP"); set => Set("ENCORPUGAP", value); }

        public bool Endivonset { get => Get<bool>("ENDIVONSET"); set => Set("ENDIVONSET", value); }

        public bool Enparinset { get => Get<bool>("ENPARINSET"); set => Set("ENPARINSET", value); }

        public float Fbottom { get => Get<float>("FBOTTOM"); set => Set("FBOTTOM", value); }

        public float Fctrhor { get => Get<float>("FCTRHOR"); set => Set("FCTRHOR", value); }

        public float Fctrvert { get => Get<float>("FCTRVERT"); set => Set("FCTRVERT", value); }

        public string Filtername { get => Get<string>("FILTERNAME"); set => Set("FILTERNAME", value); }

        public float Fleft { get => Get<float>("FLEFT"); set => Set("FLEFT", value); }

        public float Fright { get => Get<float>("FRIGHT"); set => Set("FRIGHT", value); }

        public float Frontdist { get => Get<float>("FRONTDIST"); set => Set("FRONTDIST", value); }

        public float Ftop { get => Get<float>("FTOP"); set => Set("FTOP", value); }

        public int Gapdirect { get => Get<int>("GAPDIRECT"); set => Set("GAPDIRECT", value); }

        public string Groove { get => Get<string>("GROOVE"); set => Set("GROOVE", value); }

        public float Insetgapbo { get => Get<float>("INSETGAPBO"); set => Set("INSETGAPBO", value); }

        public float Insetgapin { get => Get<float>("INSETGAPIN"); set => Set("INSETGAPIN", value); }

        public float Insetgaple { get => Get<float>("INSETGAPLE"); set => Set("INSETGAPLE", value); }

        public float Insetgapri { get => Get<float>("INSETGAPRI"); set => Set("INSETGAPRI", value); }

        public float Insetgapto { get => Get<float>("INSETGAPTO"); set => Set("INSETGAPTO", value); }

        public float Maxlenggap { get => Get<float>("MAXLENGGAP"); set => Set("MAXLENGGAP", value); }

        public float Middlgapin { get => Get<float>("MIDDLGAPIN"); set => Set("MIDDLGAPIN", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Onequalins { get => Get<bool>("ONEQUALINS"); set => Set("ONEQUALINS", value); }

        public bool Onequallay { get => Get<bool>("ONEQUALLAY"); set => Set("ONEQUALLAY", value); }

        public bool Only_onset { get => Get<bool>("ONLY_ONSET"); set => Set("ONLY_ONSET", value); }

        public float Onsetgapin { get => Get<float>("ONSETGAPIN"); set => Set("ONSETGAPIN", value); }

        public float Onsetlaybo { get => Get<float>("ONSETLAYBO"); set => Set("ONSETLAYBO", value); }

        public float Onsetlayin { get => Get<float>("ONSETLAYIN"); set => Set("ONSETLAYIN", value); }

        public float Onsetlayle { get => Get<float>("ONSETLAYLE"); set => Set("ONSETLAYLE", value); }

        public float Onsetlayri { get => Get<float>("ONSETLAYRI"); set => Set("ONSETLAYRI", value); }

        public float Onsetlayto { get => Get<float>("ONSETLAYTO"); set => Set("ONSETLAYTO", value); }

        public bool PreferFrame { get => Get<bool>("PREFERFRAME"); set => Set("PREFERFRAME", value); }

        public string Sbackdist { get => Get<string>("SBACKDIST"); set => Set("SBACKDIST", value); }

        public float Sensradius { get => Get<float>("SENSRADIUS"); set => Set("SENSRADIUS", value); }

        public string Sfbottom { get => Get<string>("SFBOTTOM"); set => Set("SFBOTTOM", value); }

        public string Sfcthor { get => Get<string>("SFCTHOR"); set => Set("SFCTHOR", value); }

        public string Sfctrvert { get => Get<string>("SFCTRVERT"); set => Set("SFCTRVERT", value); }

        public string Sfleft { get => Get<string>("SFLEFT"); set => Set("SFLEFT", value); }

        public string Sfright { get => Get<string>("SFRIGHT"); set => Set("SFRIGHT", value); }

        public string Sfrontdist { get => Get<string>("SFRONTDIST"); set => Set("SFRONTDIST", value); }

        public string Sftop { get => Get<string>("SFTOP"); set => Set("SFTOP", value); }

        public string Sinsetgapb { get => Get<string>("SINSETGAPB"); set => Set("SINSETGAPB", value); }

        public string Sinsetgapi { get => Get<string>("SINSETGAPI"); set => Set("SINSETGAPI", value); }

        public string Sinsetgapl { get => Get<string>("SINSETGAPL"); set => Set("SINSETGAPL", value); }

        public string Sinsetgapr { get => Get<string>("SINSETGAPR"); set => Set("SINSETGAPR", value); }

        public string Sinsetgapt { get => Get<string>("SINSETGAPT"); set => Set("SINSETGAPT", value); }

        public string Smaxlengap { get => Get<string>("SMAXLENGAP"); set => Set("SMAXLENGAP", value); }

        public string Smiddlgapi { get => Get<string>("SMIDDLGAPI"); set => Set("SMIDDLGAPI", value); }

        public int Sockback { get => Get<int>("SOCKBACK"); set => Set("SOCKBACK", value); }

        public int Socket { get => Get<int>("SOCKET"); set => Set("SOCKET", value); }

        public float Sockethgt { get => Get<float>("SOCKETHGT"); set => Set("SOCKETHGT", value); }

        public int Sockfront { get => Get<int>("SOCKFRONT"); set => Set("SOCKFRONT", value); }

        public string Sonsetgapi { get => Get<string>("SONSETGAPI"); set => Set("SONSETGAPI", value); }

        public string Sonsetlayb { get => Get<string>("SONSETLAYB"); set => Set("SONSETLAYB", value); }

        public string Sonsetlayi { get => Get<string>("SONSETLAYI"); set => Set("SONSETLAYI", value); }

        public string Sonsetlayl { get => Get<string>("SONSETLAYL"); set => Set("SONSETLAYL", value); }

        public string Sonsetlayr { get => Get<string>("SONSETLAYR"); set => Set("SONSETLAYR", value); }

        public string Sonsetlayt { get => Get<string>("SONSETLAYT"); set => Set("SONSETLAYT", value); }

        public string Ssensrad { get => Get<string>("SSENSRAD"); set => Set("SSENSRAD", value); }

        public string Ssockethgt { get => Get<string>("SSOCKETHGT"); set => Set("SSOCKETHGT", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Design(sqlConnect).Delete(Where("NAME", name));
    }
}
