// Stand-in for imos.Data.Model.Bauteile.Extrupar: a record of table EXTRUPAR of the host's database (key NAME, CHILDNUM: one row a section).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class Extrupar : ImosDataBase, IExtrupar
    {
        public Extrupar(ISQLConnect sqlConnect) : base(sqlConnect, "EXTRUPAR", "NAME", "CHILDNUM") { }

        public string Artikelnr { get => Get<string>("ARTIKELNR"); set => Set("ARTIKELNR", value); }

        public float Aufmass { get => Get<float>("AUFMASS"); set => Set("AUFMASS", value); }

        public int Childnum { get => Get<int>("CHILDNUM"); set => Set("CHILDNUM", value); }

        public float ContSize { get => Get<float>("CONTSIZE"); set => Set("CONTSIZE", value); }

        public float Cost { get => Get<float>("COST"); set => Set("COST", value); }

        public bool Eigenfertigung { get => Get<bool>("EIGENFERTIGUNG"); set => Set("EIGENFERTIGUNG", value); }

        public string Extrudecat { get => Get<string>("EXTRUDECAT"); set => Set("EXTRUDECAT", value); }

        public string Gap { get => Get<string>("GAP"); set => Set("GAP", value); }

        public string Groove { get => Get<string>("GROOVE"); set => Set("GROOVE", value); }

        public string Infofolder { get => Get<string>("INFOFOLDER"); set => Set("INFOFOLDER", value); }

        public bool IsICT { get => Get<bool>("ISICT"); set => Set("ISICT", value); }

        public string Mat { get => Get<string>("MAT"); set => Set("MAT", value); }

        public string Mator { get => Get<string>("MATOR"); set => Set("MATOR", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string OrderId { get => Get<string>("ORDERID"); set => Set("ORDERID", value); }

        public float RefX { get => Get<float>("REFX"); set => Set("REFX", value); }

        public float RefY { get => Get<float>("REFY"); set => Set("REFY", value); }

        public string Render { get => Get<string>("RENDER"); set => Set("RENDER", value); }

        public string SCfactor { get => Get<string>("SCFACTOR"); set => Set("SCFACTOR", value); }

        public string SCost { get => Get<string>("SCOST"); set => Set("SCOST", value); }

        public string SRefX { get => Get<string>("SREFX"); set => Set("SREFX", value); }

        public string SRefY { get => Get<string>("SREFY"); set => Set("SREFY", value); }

        public string SSizeX { get => Get<string>("SSIZEX"); set => Set("SSIZEX", value); }

        public string SSizeY { get => Get<string>("SSIZEY"); set => Set("SSIZEY", value); }

        public string SWallstren { get => Get<string>("SWALLSTREN"); set => Set("SWALLSTREN", value); }

        public string SectName { get => Get<string>("SECTNAME"); set => Set("SECTNAME", value); }

        public float SizeX { get => Get<float>("SIZEX"); set => Set("SIZEX", value); }

        public float SizeY { get => Get<float>("SIZEY"); set => Set("SIZEY", value); }

        public string SlWeight { get => Get<string>("SLWEIGHT"); set => Set("SLWEIGHT", value); }

        public string Supplier { get => Get<string>("SUPPLIER"); set => Set("SUPPLIER", value); }

        public string Surf { get => Get<string>("SURF"); set => Set("SURF", value); }

        public string Surfor { get => Get<string>("SURFOR"); set => Set("SURFOR", value); }

        public int Visugrad { get => Get<int>("VISUGRAD"); set => Set("VISUGRAD", value); }

        public float Wallstreng { get => Get<float>("WALLSTRENG"); set => Set("WALLSTRENG", value); }

        public bool Workings { get => Get<bool>("WORKINGS"); set => Set("WORKINGS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        /// <summary>Deletes every section of the element of that name; the number deleted.</summary>
        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Extrupar(sqlConnect).Delete(Where("NAME", name));
    }
}
