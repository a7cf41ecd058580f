// Stand-in for imos.Data.Model.Bauteile.Bearbeitung: a record of table BEARBEITUNG of the host's database (key NAME).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bauteile
{
    public class Bearbeitung : ImosDataBase, IBearbeitung
    {
        public Bearbeitung(ISQLConnect sqlConnect) : base(sqlConnect, "BEARBEITUNG", "NAME") { }

        /// <summary>For the machining tables with the same columns (e.g. MVKBEARB of Mvkbearb).</summary>
        protected Bearbeitung(ISQLConnect sqlConnect, string tableName, params string[] tableKeys) : base(sqlConnect, tableName, tableKeys) { }

        public int Bearb { get => Get<int>("BEARB"); set => Set("BEARB", value); }

        public int CounterSinkType { get => Get<int>("COUNTERSINKTYPE"); set => Set("COUNTERSINKTYPE", value); }

        public float CounterSink_B { get => Get<float>("COUNTERSINK_B"); set => Set("COUNTERSINK_B", value); }

        public float CounterSink_H { get => Get<float>("COUNTERSINK_H"); set => Set("COUNTERSINK_H", value); }

        public float Deepnes { get => Get<float>("DEEPNES"); set => Set("DEEPNES", value); }

        public float Diameter { get => Get<float>("DIAMETER"); set => Set("DIAMETER", value); }

        public string EPlinx { get => Get<string>("EPLINX"); set => Set("EPLINX", value); }

        public string EPliny { get => Get<string>("EPLINY"); set => Set("EPLINY", value); }

        public string EPlinz { get => Get<string>("EPLINZ"); set => Set("EPLINZ", value); }

        public int End_Pt_I { get => Get<int>("END_PT_I"); set => Set("END_PT_I", value); }

        public float End_Pt_X { get => Get<float>("END_PT_X"); set => Set("END_PT_X", value); }

        public float End_Pt_Y { get => Get<float>("END_PT_Y"); set => Set("END_PT_Y", value); }

        public float End_Pt_Z { get => Get<float>("END_PT_Z"); set => Set("END_PT_Z", value); }

        public int Endform { get => Get<int>("ENDFORM"); set => Set("ENDFORM", value); }

        public int GrooveSides { get => Get<int>("GROOVESIDES"); set => Set("GROOVESIDES", value); }

        public int Insert_I { get => Get<int>("INSERT_I"); set => Set("INSERT_I", value); }

        public float Insert_X { get => Get<float>("INSERT_X"); set => Set("INSERT_X", value); }

        public float Insert_Y { get => Get<float>("INSERT_Y"); set => Set("INSERT_Y", value); }

        public float Insert_Z { get => Get<float>("INSERT_Z"); set => Set("INSERT_Z", value); }

        public string KMSName { get => Get<string>("KMSNAME"); set => Set("KMSNAME", value); }

        public string Name { get => Get<string>("NAME"); set => Set("NAME", value); }

        public int Nr { get => Get<int>("NR"); set => Set("NR", value); }

        public float Offset { get => Get<float>("OFFSET"); set => Set("OFFSET", value); }

        public float Orient_X { get => Get<float>("ORIENT_X"); set => Set("ORIENT_X", value); }

        public float Orient_Y { get => Get<float>("ORIENT_Y"); set => Set("ORIENT_Y", value); }

        public float Orient_Z { get => Get<float>("ORIENT_Z"); set => Set("ORIENT_Z", value); }

        public float Param_01 { get => Get<float>("PARAM_01"); set => Set("PARAM_01", value); }

        public float Param_04 { get => Get<float>("PARAM_04"); set => Set("PARAM_04", value); }

        public float Param_05 { get => Get<float>("PARAM_05"); set => Set("PARAM_05", value); }

        public float Param_06 { get => Get<float>("PARAM_06"); set => Set("PARAM_06", value); }

        public float Param_07 { get => Get<float>("PARAM_07"); set => Set("PARAM_07", value); }

        public float Param_08 { get => Get<float>("PARAM_08"); set => Set("PARAM_08", value); }

        public float Param_09 { get => Get<float>("PARAM_09"); set => Set("PARAM_09", value); }

        public float Param_10 { get => Get<float>("PARAM_10"); set => Set("PARAM_10", value); }

        public float Param_14 { get => Get<float>("PARAM_14"); set => Set("PARAM_14", value); }

        public float Param_16 { get => Get<float>("PARAM_16"); set => Set("PARAM_16", value); }

        public float Param_17 { get => Get<float>("PARAM_17"); set => Set("PARAM_17", value); }

        public float Param_18 { get => Get<float>("PARAM_18"); set => Set("PARAM_18", value); }

        public float Param_19 { get => Get<float>("PARAM_19"); set => Set("PARAM_19", value); }

        public string SCounterSink_B { get => Get<string>("SCOUNTERSINK_B"); set => Set("SCOUNTERSINK_B", value); }

        public string SCounterSink_H { get => Get<string>("SCOUNTERSINK_H"); set => Set("SCOUNTERSINK_H", value); }

        public string SDeepnes { get => Get<string>("SDEEPNES"); set => Set("SDEEPNES", value); }

        public string SDiameter { get => Get<string>("SDIAMETER"); set => Set("SDIAMETER", value); }

        public string SParam_04 { get => Get<string>("SPARAM_04"); set => Set("SPARAM_04", value); }

        public string SParam_05 { get => Get<string>("SPARAM_05"); set => Set("SPARAM_05", value); }

        public string SParam_06 { get => Get<string>("SPARAM_06"); set => Set("SPARAM_06", value); }

        public string SParam_07 { get => Get<string>("SPARAM_07"); set => Set("SPARAM_07", value); }

        public string SParam_14 { get => Get<string>("SPARAM_14"); set => Set("SPARAM_14", value); }

        public string SPlinx { get => Get<string>("SPLINX"); set => Set("SPLINX", value); }

        public string SPliny { get => Get<string>("SPLINY"); set => Set("SPLINY", value); }

        public string SPlinz { get => Get<string>("SPLINZ"); set => Set("SPLINZ", value); }

        public string SWidth { get => Get<string>("SWIDTH"); set => Set("SWIDTH", value); }

        public int Type { get => Get<int>("TYPE"); set => Set("TYPE", value); }

        public float Width { get => Get<float>("WIDTH"); set => Set("WIDTH", value); }
    }
}
