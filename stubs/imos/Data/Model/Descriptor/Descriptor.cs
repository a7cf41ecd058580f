// Stand-in for imos.Data.Model.Descriptor.Descriptor: a record of table DESCRIPTOR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Descriptor
{
    public class Descriptor : ImosDataBase, IDescriptor
    {
        public Descriptor(ISQLConnect sqlConnect) : base(sqlConnect, "DESCRIPTOR", "NAME") { }

        public string Comment { get => Get<string>("COMMENT"); set => Set("COMMENT", value); }

        public int Desc_Type { get => Get<int>("DESC_TYPE"); set => Set("DESC_TYPE", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public float SampDim { get => Get<float>("SAMPDIM"); set => Set("SAMPDIM", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public int Read(string name) => Read(Where("NAME", name));

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new Descriptor(sqlConnect).Delete(Where("NAME", name));

        /// <summary>True when a descriptor of that name is stored.</summary>

        public static bool HasDescriptor(ISQLConnect sqlConnect, string name) => new Descriptor(sqlConnect).Read(Where("NAME", name)) > 0;
    }
}
