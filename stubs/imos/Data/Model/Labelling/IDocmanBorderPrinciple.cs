// Stand-in for imos.Data.Model.Labelling.IDocmanBorderPrinciple: a record of table DOCMANBORDERPRINCIPLE of the host's database (see DocmanBorderPrinciple).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Labelling
{
    public interface IDocmanBorderPrinciple : IimosData
    {
    }
}
