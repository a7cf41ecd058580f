// Stand-in for imos.Data.Model.Basisdaten.Contelem: a record of table CONTELEM of the host's database (key CNAME, CONTTYPE, ID).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class Contelem : ImosDataBase, IContelem
    {
        public Contelem(ISQLConnect sqlConnect) : base(sqlConnect, "CONTELEM", "CNAME", "CONTTYPE", "ID") { }

        public string CName { get => Get<string>("CNAME"); set => Set("CNAME", value); }

        public string Conttype { get => Get<string>("CONTTYPE"); set => Set("CONTTYPE", value); }

        public string Deftype { get => Get<string>("DEFTYPE"); set => Set("DEFTYPE", value); }

        public string Direction { get => Get<string>("DIRECTION"); set => Set("DIRECTION", value); }

        public float Endangle { get => Get<float>("ENDANGLE"); set => Set("ENDANGLE", value); }

        public string Endpointr { get => Get<string>("ENDPOINTR"); set => Set("ENDPOINTR", value); }

        public float Endpointx { get => Get<float>("ENDPOINTX"); set => Set("ENDPOINTX", value); }

        public string Endpointxg { get => Get<string>("ENDPOINTXG"); set => Set("ENDPOINTXG", value); }

        public float Endpointy { get => Get<float>("ENDPOINTY"); set => Set("ENDPOINTY", value); }

        public string Endpointyg { get => Get<string>("ENDPOINTYG"); set => Set("ENDPOINTYG", value); }

        public float Filletrad { get => Get<float>("FILLETRAD"); set => Set("FILLETRAD", value); }

        public int Id { get => Get<int>("ID"); set => Set("ID", value); }

        public float Lendia { get => Get<float>("LENDIA"); set => Set("LENDIA", value); }

        public string Lendiag { get => Get<string>("LENDIAG"); set => Set("LENDIAG", value); }

        public string Point2r { get => Get<string>("POINT2R"); set => Set("POINT2R", value); }

        public float Point2x { get => Get<float>("POINT2X"); set => Set("POINT2X", value); }

        public string Point2xg { get => Get<string>("POINT2XG"); set => Set("POINT2XG", value); }

        public float Point2y { get => Get<float>("POINT2Y"); set => Set("POINT2Y", value); }

        public string Point2yg { get => Get<string>("POINT2YG"); set => Set("POINT2YG", value); }

        public string Profile { get => Get<string>("PROFILE"); set => Set("PROFILE", value); }

        public string Sendangle { get => Get<string>("SENDANGLE"); set => Set("SENDANGLE", value); }

        public string Sendpointx { get => Get<string>("SENDPOINTX"); set => Set("SENDPOINTX", value); }

        public string Sendpointy { get => Get<string>("SENDPOINTY"); set => Set("SENDPOINTY", value); }

        public string Sfilletrad { get => Get<string>("SFILLETRAD"); set => Set("SFILLETRAD", value); }

        public string Slendia { get => Get<string>("SLENDIA"); set => Set("SLENDIA", value); }

        public string Slenrad { get => Get<string>("SLENRAD"); set => Set("SLENRAD", value); }

        public string Spoint2x { get => Get<string>("SPOINT2X"); set => Set("SPOINT2X", value); }

        public string Spoint2y { get => Get<string>("SPOINT2Y"); set => Set("SPOINT2Y", value); }

        public string Sstartangl { get => Get<string>("SSTARTANGL"); set => Set("SSTARTANGL", value); }

        public float Startangle { get => Get<float>("STARTANGLE"); set => Set("STARTANGLE", value); }

        public string Swidth { get => Get<string>("SWIDTH"); set => Set("SWIDTH", value); }

        public bool Sys { get => Get<bool>("SYS"); set => Set("SYS", value); }

        public string Type { get => Get<string>("TYPE"); set => Set("TYPE", value); }

        public string Xlin { get => Get<string>("XLIN"); set => Set("XLIN", value); }

        public string Ylin { get => Get<string>("YLIN"); set => Set("YLIN", value); }

        /// <summary>Whether the elements of that type (e.g. "I" for inner contours) of the contour are divided along X or Y.</summary>

        public static EnumConInnenKonturen InnenKonturenCondition(ISQLConnect sqlConnect, string cname, string type)
        {
            var elements = new ContelemCollection(sqlConnect).GetimosDataCollection(cname, type).Cast<Contelem>().ToList();
            if (elements.Any(e => e.Get<float>("SPLINZX") != 0))
                return EnumConInnenKonturen.INSIDE_CONTOURS_WITH_SPLINZ_X;
            if (elements.Any(e => e.Get<float>("SPLINZY") != 0))
                return EnumConInnenKonturen.INSIDE_CONTOURS_WITH_SPLINZ_Y;
            return EnumConInnenKonturen.INSIDE_CONTOURS_WITHOUT_SPLINZ;
        }
    }
}
