// Stand-in for imos.Data.Model.Organizer.CmsIncidentAdress: a record of table CMSINCIDENTADRESS of the host's database (key ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class CmsIncidentAdress : ImosDataBase, ICmsIncidentAdress
    {
        public CmsIncidentAdress(ISQLConnect sqlConnect) : base(sqlConnect, "CMSINCIDENTADRESS", "ID") { }

        public string Anrede { get => Get<string>("ANREDE"); set => Set("ANREDE", value); }

        public int CalcShemeId { get => Get<int>("CALCSHEMEID"); set => Set("CALCSHEMEID", value); }

        public int ConditionOrder { get => Get<int>("CONDITIONORDER"); set => Set("CONDITIONORDER", value); }

        public int ConditionPayment { get => Get<int>("CONDITIONPAYMENT"); set => Set("CONDITIONPAYMENT", value); }

        public string Email1 { get => Get<string>("EMAIL1"); set => Set("EMAIL1", value); }

        public string Email2 { get => Get<string>("EMAIL2"); set => Set("EMAIL2", value); }

        public string Fax { get => Get<string>("FAX"); set => Set("FAX", value); }

        public string Firma { get => Get<string>("FIRMA"); set => Set("FIRMA", value); }

        public System.Guid Id { get => Get<System.Guid>("ID"); set => Set("ID", value); }

        public string Kategorie { get => Get<string>("KATEGORIE"); set => Set("KATEGORIE", value); }

        public string Kdnr { get => Get<string>("KDNR"); set => Set("KDNR", value); }

        public string Land { get => Get<string>("LAND"); set => Set("LAND", value); }

        public string Mobile { get => Get<string>("MOBILE"); set => Set("MOBILE", value); }

        public float Mwst { get => Get<float>("MWST"); set => Set("MWST", value); }

        public string Nachname { get => Get<string>("NACHNAME"); set => Set("NACHNAME", value); }

        public string NameSaveAs { get => Get<string>("NAMESAVEAS"); set => Set("NAMESAVEAS", value); }

        public int OrderID { get => Get<int>("ORDERID"); set => Set("ORDERID", value); }

        public string Ordername { get => Get<string>("ORDERNAME"); set => Set("ORDERNAME", value); }

        public string Ort { get => Get<string>("ORT"); set => Set("ORT", value); }

        public int ParentId { get => Get<int>("PARENTID"); set => Set("PARENTID", value); }

        public string Phone1 { get => Get<string>("PHONE1"); set => Set("PHONE1", value); }

        public string Phone2 { get => Get<string>("PHONE2"); set => Set("PHONE2", value); }

        public string Plz { get => Get<string>("PLZ"); set => Set("PLZ", value); }

        public string Region { get => Get<string>("REGION"); set => Set("REGION", value); }

        public string Strasse { get => Get<string>("STRASSE"); set => Set("STRASSE", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Vorname1 { get => Get<string>("VORNAME1"); set => Set("VORNAME1", value); }

        public string Vorname2 { get => Get<string>("VORNAME2"); set => Set("VORNAME2", value); }

        public string Website { get => Get<string>("WEBSITE"); set => Set("WEBSITE", value); }
    }
}
