// Stand-in for imos.Data.Model.Organizer.Adress: a record of table ADRESS of the host's database (key ID, a Guid).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Organizer
{
    public class Adress : ImosDataBase, IAdress
    {
        public Adress(ISQLConnect sqlConnect) : base(sqlConnect, "ADRESS", "ID") { }

        public string Anrede { get => Get<string>("ANREDE"); set => Set("ANREDE", value); }

        public string CalcShemeId { get => Get<string>("CALCSHEMEID"); set => Set("CALCSHEMEID", value); }

        public string ConditionOrder { get => Get<string>("CONDITIONORDER"); set => Set("CONDITIONORDER", value); }

        public string ConditionPayment { get => Get<string>("CONDITIONPAYMENT"); set => Set("CONDITIONPAYMENT", value); }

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

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string NameSaveAs { get => Get<string>("NAMESAVEAS"); set => Set("NAMESAVEAS", value); }

        public string Ort { get => Get<string>("ORT"); set => Set("ORT", value); }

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
