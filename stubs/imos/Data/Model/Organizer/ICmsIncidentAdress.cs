// Stand-in for imos.Data.Model.Organizer.ICmsIncidentAdress: a record of table CMSINCIDENTADRESS of the host's database (see CmsIncidentAdress).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Organizer
{
    public interface ICmsIncidentAdress : IimosData
    {
        string Anrede { get; set; }

        int CalcShemeId { get; set; }

        int ConditionOrder { get; set; }

        int ConditionPayment { get; set; }

        string Email1 { get; set; }

        string Email2 { get; set; }

        string Fax { get; set; }

        string Firma { get; set; }

        string Kategorie { get; set; }

        string Kdnr { get; set; }

        string Land { get; set; }

        string Mobile { get; set; }

        float Mwst { get; set; }

        string Nachname { get; set; }

        string Ort { get; set; }

        string Phone1 { get; set; }

        string Phone2 { get; set; }

        string Plz { get; set; }

        string Region { get; set; }

        string Strasse { get; set; }

        string Vorname1 { get; set; }

        string Vorname2 { get; set; }

        string Website { get; set; }
    }
}
