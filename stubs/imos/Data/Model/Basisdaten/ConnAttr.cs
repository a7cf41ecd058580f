// Stand-in for imos.Data.Model.Basisdaten.ConnAttr: a record of table CONNATTR of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class ConnAttr : ImosDataBase, IConnAttr
    {
        public ConnAttr(ISQLConnect sqlConnect) : base(sqlConnect, "CONNATTR", "NAME") { }

        public string Attribute { get => Get<string>("ATTRIBUTE"); set => Set("ATTRIBUTE", value); }

        public int DataType { get => Get<int>("DATATYPE"); set => Set("DATATYPE", value); }

        public int Msgnum { get => Get<int>("MSGNUM"); set => Set("MSGNUM", value); }

        public enum CONNATTR_DATATYPE_ENUM
                {
                    STRING,
                    INT,
                    INTEGER,
                    FLOAT,
                    DOUBLE,
                    NUMBER,
                    BOOL,
                    BOOLEAN,
                    CHAR,
                    DATETIME,
                    VARCHAR2,
                    VARCHAR2TRANS,
                    LISTBOX,
                    CHECKLISTBOX,
                    VALUETRANSLATIONS,
                    FLOAT_MM2INCH2MM,
                    VAR_FLOAT,
                    VAR_FLOAT_MM2INCH2MM,
                    VAR_INT,
                }
    }
}
