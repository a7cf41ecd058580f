// Stand-in for imos.Data.Model.Basisdaten.Imosdoorsinfo: a record of table IMOSDOORSINFO of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Imosdoorsinfo : ImosDataBase, IImosdoorsinfo
    {
        public Imosdoorsinfo(ISQLConnect sqlConnect) : base(sqlConnect, "IMOSDOORSINFO", "NAME") { }

        public int AbstSockelUK { get => Get<int>("ABSTSOCKELUK"); set => Set("ABSTSOCKELUK", value); }

        public float AbstandLinks { get => Get<float>("ABSTANDLINKS"); set => Set("ABSTANDLINKS", value); }

        public float AbstandOben { get => Get<float>("ABSTANDOBEN"); set => Set("ABSTANDOBEN", value); }

        public float AbstandRechts { get => Get<float>("ABSTANDRECHTS"); set => Set("ABSTANDRECHTS", value); }

        public float AbstandUnten { get => Get<float>("ABSTANDUNTEN"); set => Set("ABSTANDUNTEN", value); }

        public int AddBTDicke { get => Get<int>("ADDBTDICKE"); set => Set("ADDBTDICKE", value); }

        public int Anordnung { get => Get<int>("ANORDNUNG"); set => Set("ANORDNUNG", value); }

        public int AnzLaufreihen { get => Get<int>("ANZLAUFREIHEN"); set => Set("ANZLAUFREIHEN", value); }

        public int BezFrontauft { get => Get<int>("BEZFRONTAUFT"); set => Set("BEZFRONTAUFT", value); }

        public int BlendeAddBTDicke { get => Get<int>("BLENDEADDBTDICKE"); set => Set("BLENDEADDBTDICKE", value); }

        public float BlendeEinr { get => Get<float>("BLENDEEINR"); set => Set("BLENDEEINR", value); }

        public float BlendeHoehe { get => Get<float>("BLENDEHOEHE"); set => Set("BLENDEHOEHE", value); }

        public string BlendeKMS { get => Get<string>("BLENDEKMS"); set => Set("BLENDEKMS", value); }

        public float BlendeUeberstLinks { get => Get<float>("BLENDEUEBERSTLINKS"); set => Set("BLENDEUEBERSTLINKS", value); }

        public float BlendeUeberstOben { get => Get<float>("BLENDEUEBERSTOBEN"); set => Set("BLENDEUEBERSTOBEN", value); }

        public float BlendeUeberstRechts { get => Get<float>("BLENDEUEBERSTRECHTS"); set => Set("BLENDEUEBERSTRECHTS", value); }

        public int Blendetyp { get => Get<int>("BLENDETYP"); set => Set("BLENDETYP", value); }

        public string Bt_Info { get => Get<string>("BT_INFO"); set => Set("BT_INFO", value); }

        public float Einrueckung1 { get => Get<float>("EINRUECKUNG1"); set => Set("EINRUECKUNG1", value); }

        public float Einrueckung2 { get => Get<float>("EINRUECKUNG2"); set => Set("EINRUECKUNG2", value); }

        public int EnableSitu { get => Get<int>("ENABLESITU"); set => Set("ENABLESITU", value); }

        public int EnableSituLinks { get => Get<int>("ENABLESITULINKS"); set => Set("ENABLESITULINKS", value); }

        public int EnableSituOben { get => Get<int>("ENABLESITUOBEN"); set => Set("ENABLESITUOBEN", value); }

        public int EnableSituRechts { get => Get<int>("ENABLESITURECHTS"); set => Set("ENABLESITURECHTS", value); }

        public int EnableSituUnten { get => Get<int>("ENABLESITUUNTEN"); set => Set("ENABLESITUUNTEN", value); }

        public int Frontabw { get => Get<int>("FRONTABW"); set => Set("FRONTABW", value); }

        public string FrontauftLinks { get => Get<string>("FRONTAUFTLINKS"); set => Set("FRONTAUFTLINKS", value); }

        public string FrontauftRechts { get => Get<string>("FRONTAUFTRECHTS"); set => Set("FRONTAUFTRECHTS", value); }

        public string Frontaufteilung { get => Get<string>("FRONTAUFTEILUNG"); set => Set("FRONTAUFTEILUNG", value); }

        public int KontraArt { get => Get<int>("KONTRAART"); set => Set("KONTRAART", value); }

        public int LaneChanging { get => Get<int>("LANECHANGING"); set => Set("LANECHANGING", value); }

        public string MiddleGap2 { get => Get<string>("MIDDLEGAP2"); set => Set("MIDDLEGAP2", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string SAbstandLinks { get => Get<string>("SABSTANDLINKS"); set => Set("SABSTANDLINKS", value); }

        public string SAbstandOben { get => Get<string>("SABSTANDOBEN"); set => Set("SABSTANDOBEN", value); }

        public string SAbstandRechts { get => Get<string>("SABSTANDRECHTS"); set => Set("SABSTANDRECHTS", value); }

        public string SAbstandUnten { get => Get<string>("SABSTANDUNTEN"); set => Set("SABSTANDUNTEN", value); }

        public string SBlendeEinr { get => Get<string>("SBLENDEEINR"); set => Set("SBLENDEEINR", value); }

        public string SBlendeHoehe { get => Get<string>("SBLENDEHOEHE"); set => Set("SBLENDEHOEHE", value); }

        public string SBlendeUeberstLinks { get => Get<string>("SBLENDEUEBERSTLINKS"); set => Set("SBLENDEUEBERSTLINKS", value); }

        public string SBlendeUeberstOben { get => Get<string>("SBLENDEUEBERSTOBEN"); set => Set("SBLENDEUEBERSTOBEN", value); }

        public string SBlendeUeberstRechts { get => Get<string>("SBLENDEUEBERSTRECHTS"); set => Set("SBLENDEUEBERSTRECHTS", value); }

        public string SEinrueckung1 { get => Get<string>("SEINRUECKUNG1"); set => Set("SEINRUECKUNG1", value); }

        public string SEinrueckung2 { get => Get<string>("SEINRUECKUNG2"); set => Set("SEINRUECKUNG2", value); }

        public string SUeberlappung { get => Get<string>("SUEBERLAPPUNG"); set => Set("SUEBERLAPPUNG", value); }

        public string Situname { get => Get<string>("SITUNAME"); set => Set("SITUNAME", value); }

        public string SitunameLinks { get => Get<string>("SITUNAMELINKS"); set => Set("SITUNAMELINKS", value); }

        public string SitunameOben { get => Get<string>("SITUNAMEOBEN"); set => Set("SITUNAMEOBEN", value); }

        public string SitunameRechts { get => Get<string>("SITUNAMERECHTS"); set => Set("SITUNAMERECHTS", value); }

        public string SitunameUnten { get => Get<string>("SITUNAMEUNTEN"); set => Set("SITUNAMEUNTEN", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public float Ueberlappung { get => Get<float>("UEBERLAPPUNG"); set => Set("UEBERLAPPUNG", value); }

        public int UseTuerLinks { get => Get<int>("USETUERLINKS"); set => Set("USETUERLINKS", value); }

        public int UseTuerRechts { get => Get<int>("USETUERRECHTS"); set => Set("USETUERRECHTS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Imosdoorsinfo(sqlConnect).Delete(Where("NAME", name));
    }
}
