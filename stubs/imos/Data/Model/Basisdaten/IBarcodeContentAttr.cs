// Stand-in for imos.Data.Model.Basisdaten.IBarcodeContentAttr: a record of table BARCODECONTENTATTR of the host's database (see BarcodeContentAttr); a content part has the columns of a file-name part.
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IBarcodeContentAttr : IBarcodeFileNameAttr
    {
    }
}
