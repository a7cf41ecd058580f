// Stand-in for imos.Data.Model.Schubkasten.IDrawersize: a record of table DRAWERSIZE of the host's database (see Drawersize).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Schubkasten
{
    public interface IDrawersize : IimosData
    {
        float Boxsize { get; set; }

        int Dim { get; set; }

        string Name { get; set; }
    }
}
