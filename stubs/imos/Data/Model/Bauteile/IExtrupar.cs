// Stand-in for imos.Data.Model.Bauteile.IExtrupar: a record of table EXTRUPAR of the host's database (see Extrupar).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IExtrupar : IimosData
    {
        string Artikelnr { get; set; }

        float Aufmass { get; set; }

        int Childnum { get; set; }

        float ContSize { get; set; }

        float Cost { get; set; }

        bool Eigenfertigung { get; set; }

        string Extrudecat { get; set; }

        string Gap { get; set; }

        string Groove { get; set; }

        string Infofolder { get; set; }

        bool IsICT { get; set; }

        string Mat { get; set; }

        string Mator { get; set; }

        string Name { get; set; }

        string OrderId { get; set; }

        float RefX { get; set; }

        float RefY { get; set; }

        string Render { get; set; }

        string SCfactor { get; set; }

        string SCost { get; set; }

        string SRefX { get; set; }

        string SRefY { get; set; }

        string SSizeX { get; set; }

        string SSizeY { get; set; }

        string SWallstren { get; set; }

        string SectName { get; set; }

        float SizeX { get; set; }

        float SizeY { get; set; }

        string SlWeight { get; set; }

        string Supplier { get; set; }

        string Surf { get; set; }

        string Surfor { get; set; }

        int Visugrad { get; set; }

        float Wallstreng { get; set; }

        bool Workings { get; set; }
    }
}
