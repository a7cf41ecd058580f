// Stand-in for imos.Data.Model.Basisdaten.IContelem: a record of table CONTELEM of the host's database (see Contelem).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Basisdaten
{
    public interface IContelem : IimosData
    {
        string CName { get; set; }

        string Conttype { get; set; }

        string Deftype { get; set; }

        string Direction { get; set; }

        float Endangle { get; set; }

        string Endpointr { get; set; }

        float Endpointx { get; set; }

        string Endpointxg { get; set; }

        float Endpointy { get; set; }

        string Endpointyg { get; set; }

        float Filletrad { get; set; }

        int Id { get; set; }

        float Lendia { get; set; }

        string Lendiag { get; set; }

        string Point2r { get; set; }

        float Point2x { get; set; }

        string Point2xg { get; set; }

        float Point2y { get; set; }

        string Point2yg { get; set; }

        string Profile { get; set; }

        string Sendangle { get; set; }

        string Sendpointx { get; set; }

        string Sendpointy { get; set; }

        string Sfilletrad { get; set; }

        string Slendia { get; set; }

        string Slenrad { get; set; }

        string Spoint2x { get; set; }

        string Spoint2y { get; set; }

        string Sstartangl { get; set; }

        float Startangle { get; set; }

        string Swidth { get; set; }

        bool Sys { get; set; }

        string Type { get; set; }

        string Xlin { get; set; }

        string Ylin { get; set; }
    }
}
