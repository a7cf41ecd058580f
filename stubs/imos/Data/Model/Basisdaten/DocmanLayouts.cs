// Stand-in for imos.Data.Model.Basisdaten.DocmanLayouts: a record of table DOCMANLAYOUTS of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanLayouts : ImosDataBase, IDocmanLayouts
    {
        public DocmanLayouts(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANLAYOUTS", "NAME") { }

        public bool BW_Mode { get => Get<bool>("BW_MODE"); set => Set("BW_MODE", value); }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public bool Dwg { get => Get<bool>("DWG"); set => Set("DWG", value); }

        public bool Eps { get => Get<bool>("EPS"); set => Set("EPS", value); }

        public string FillChar { get => Get<string>("FILLCHAR"); set => Set("FILLCHAR", value); }

        public bool Imoseps { get => Get<bool>("IMOSEPS"); set => Set("IMOSEPS", value); }

        public bool Jpg { get => Get<bool>("JPG"); set => Set("JPG", value); }

        public string LName { get => Get<string>("LNAME"); set => Set("LNAME", value); }

        public int LNum { get => Get<int>("LNUM"); set => Set("LNUM", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Pdf { get => Get<bool>("PDF"); set => Set("PDF", value); }

        public bool Png { get => Get<bool>("PNG"); set => Set("PNG", value); }

        public bool Printer { get => Get<bool>("PRINTER"); set => Set("PRINTER", value); }

        public static int Delete(ISQLConnect sqlConnect, string name) => new DocmanLayouts(sqlConnect).Delete(Where("NAME", name));
    }
}
