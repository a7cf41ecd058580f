// Stand-in for imos.Data.Model.Labelling.DocmanBorderPrinciple: a record of table DOCMANBORDERPRINCIPLE of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Labelling
{
    public class DocmanBorderPrinciple : ImosDataBase, IDocmanBorderPrinciple
    {
        public DocmanBorderPrinciple(ISQLConnect sqlConnect) : base(sqlConnect, "DOCMANBORDERPRINCIPLE", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));
    }
}
