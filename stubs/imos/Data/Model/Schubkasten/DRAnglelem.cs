// Stand-in for imos.Data.Model.Schubkasten.DRAnglelem: a record of table DRANGLELEM of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DRAnglelem : ImosDataBase, IDRAnglelem
    {
        public DRAnglelem(ISQLConnect sqlConnect) : base(sqlConnect, "DRANGLELEM", "NAME") { }

        public string Botofffor { get => Get<string>("BOTOFFFOR"); set => Set("BOTOFFFOR", value); }

        public string Botoffs { get => Get<string>("BOTOFFS"); set => Set("BOTOFFS", value); }

        public string Botshoff { get => Get<string>("BOTSHOFF"); set => Set("BOTSHOFF", value); }

        public bool Bottreab { get => Get<bool>("BOTTREAB"); set => Set("BOTTREAB", value); }

        public string Bottrim { get => Get<string>("BOTTRIM"); set => Set("BOTTRIM", value); }

        public string Bottrvar { get => Get<string>("BOTTRVAR"); set => Set("BOTTRVAR", value); }

        public string Bshofffor { get => Get<string>("BSHOFFFOR"); set => Set("BSHOFFFOR", value); }

        public string CPName { get => Get<string>("CPNAME"); set => Set("CPNAME", value); }

        public int ElemId { get => Get<int>("ELEMID"); set => Set("ELEMID", value); }

        public int EnMaininfo { get => Get<int>("ENMAININFO"); set => Set("ENMAININFO", value); }

        public string Endofffor { get => Get<string>("ENDOFFFOR"); set => Set("ENDOFFFOR", value); }

        public string Endoffs { get => Get<string>("ENDOFFS"); set => Set("ENDOFFS", value); }

        public bool Endtreab { get => Get<bool>("ENDTREAB"); set => Set("ENDTREAB", value); }

        public string Endtrim { get => Get<string>("ENDTRIM"); set => Set("ENDTRIM", value); }

        public string Endtrvar { get => Get<string>("ENDTRVAR"); set => Set("ENDTRVAR", value); }

        public string FrameTrim { get => Get<string>("FRAMETRIM"); set => Set("FRAMETRIM", value); }

        public string Funct { get => Get<string>("FUNCT"); set => Set("FUNCT", value); }

        public string Inclinfor { get => Get<string>("INCLINFOR"); set => Set("INCLINFOR", value); }

        public string Inset { get => Get<string>("INSET"); set => Set("INSET", value); }

        public string Insetfor { get => Get<string>("INSETFOR"); set => Set("INSETFOR", value); }

        public string Maininfo { get => Get<string>("MAININFO"); set => Set("MAININFO", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public string PartName { get => Get<string>("PARTNAME"); set => Set("PARTNAME", value); }

        public string Parttype { get => Get<string>("PARTTYPE"); set => Set("PARTTYPE", value); }

        public string Shelfinfor { get => Get<string>("SHELFINFOR"); set => Set("SHELFINFOR", value); }

        public string Staofffor { get => Get<string>("STAOFFFOR"); set => Set("STAOFFFOR", value); }

        public string Startoffs { get => Get<string>("STARTOFFS"); set => Set("STARTOFFS", value); }

        public string Starttrim { get => Get<string>("STARTTRIM"); set => Set("STARTTRIM", value); }

        public bool Statreab { get => Get<bool>("STATREAB"); set => Set("STATREAB", value); }

        public string Statrvar { get => Get<string>("STATRVAR"); set => Set("STATRVAR", value); }

        public string Topofffor { get => Get<string>("TOPOFFFOR"); set => Set("TOPOFFFOR", value); }

        public string Toptrim { get => Get<string>("TOPTRIM"); set => Set("TOPTRIM", value); }

        public string TreeId { get => Get<string>("TREEID"); set => Set("TREEID", value); }

        public string Tshofffor { get => Get<string>("TSHOFFFOR"); set => Set("TSHOFFFOR", value); }

        public static int Delete(ISQLConnect sqlConnect, string name, bool temporary = false) => new DRAnglelem(sqlConnect).Delete(Where("NAME", name));
    }
}
