// Stand-in for imos.Data.Model.Schubkasten.DrawersizeCollection: the rows of table DRAWERSIZE.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Schubkasten
{
    public class DrawersizeCollection : ImosCollection<IDrawersize>
    {
        public DrawersizeCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Drawersize(c)) { }
    }
}
