// Stand-in for imos.Data.Model.Basisdaten.DocmanFuncAttrCollection: the rows of table DOCMANFUNCATTR.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class DocmanFuncAttrCollection : ImosCollection<IDocmanFuncAttr>
    {
        public DocmanFuncAttrCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new DocmanFuncAttr(c)) { }

        public ObservableCollection<IDocmanFuncAttr> GetimosDataCollectionByNameAndLNumAndVNum(string name, int lNum, int vNum) => GetimosDataCollection(Where("NAME", name), Where("LNUM", lNum), Where("VNUM", vNum));
    }
}
