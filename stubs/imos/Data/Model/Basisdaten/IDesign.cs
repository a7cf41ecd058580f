// Stand-in for imos.Data.Model.Basisdaten.IDesign: a record of table DESIGN of the host's database (see Design).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IDesign : IimosData
    {
        float Backdist { get; set; }

        int Backdtoe { get; set; }

        bool En_gap_at_frame { get; set; }

        bool Encorpugap { get; set; }

        bool Endivonset { get; set; }

        bool Enparinset { get; set; }

        float Fbottom { get; set; }

        float Fctrhor { get; set; }

        float Fctrvert { get; set; }

        string Filtername { get; set; }

        float Fleft { get; set; }

        float Fright { get; set; }

        float Frontdist { get; set; }

        float Ftop { get; set; }

        int Gapdirect { get; set; }

        string Groove { get; set; }

        float Insetgapbo { get; set; }

        float Insetgapin { get; set; }

        float Insetgaple { get; set; }

        float Insetgapri { get; set; }

        float Insetgapto { get; set; }

        float Maxlenggap { get; set; }

        float Middlgapin { get; set; }

        bool Onequalins { get; set; }

        bool Onequallay { get; set; }

        bool Only_onset { get; set; }

        float Onsetgapin { get; set; }

        float Onsetlaybo { get; set; }

        float Onsetlayin { get; set; }

        float Onsetlayle { get; set; }

        float Onsetlayri { get; set; }

        float Onsetlayto { get; set; }

        bool PreferFrame { get; set; }

        string Sbackdist { get; set; }

        float Sensradius { get; set; }

        string Sfbottom { get; set; }

        string Sfcthor { get; set; }

        string Sfctrvert { get; set; }

        string Sfleft { get; set; }

        string Sfright { get; set; }

        string Sfrontdist { get; set; }

        string Sftop { get; set; }

        string Sinsetgapb { get; set; }

        string Sinsetgapi { get; set; }

        string Sinsetgapl { get; set; }

        string Sinsetgapr { get; set; }

        string Sinsetgapt { get; set; }

        string Smaxlengap { get; set; }

        string Smiddlgapi { get; set; }

        int Sockback { get; set; }

        int Socket { get; set; }

        float Sockethgt { get; set; }

        int Sockfront { get; set; }

        string Sonsetgapi { get; set; }

        string Sonsetlayb { get; set; }

        string Sonsetlayi { get; set; }

        string Sonsetlayl { get; set; }

        string Sonsetlayr { get; set; }

        string Sonsetlayt { get; set; }

        string Ssensrad { get; set; }

        string Ssockethgt { get; set; }
    }
}
