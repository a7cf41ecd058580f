// Stand-in for imos.Data.Model.Schubkasten.IDRAnglelem: a record of table DRANGLELEM of the host's database (see DRAnglelem).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDRAnglelem : IimosData
    {
        string Botofffor { get; set; }

        string Botoffs { get; set; }

        string Botshoff { get; set; }

        bool Bottreab { get; set; }

        string Bottrim { get; set; }

        string Bottrvar { get; set; }

        string Bshofffor { get; set; }

        string CPName { get; set; }

        int ElemId { get; set; }

        int EnMaininfo { get; set; }

        string Endofffor { get; set; }

        string Endoffs { get; set; }

        bool Endtreab { get; set; }

        string Endtrim { get; set; }

        string Endtrvar { get; set; }

        string Funct { get; set; }

        string Inset { get; set; }

        string Insetfor { get; set; }

        string Maininfo { get; set; }

        string Name { get; set; }

        string Parttype { get; set; }

        string Staofffor { get; set; }

        string Startoffs { get; set; }

        string Starttrim { get; set; }

        bool Statreab { get; set; }

        string Statrvar { get; set; }

        string Topofffor { get; set; }

        string TreeId { get; set; }
    }
}
