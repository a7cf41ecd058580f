// Stand-in for imos.Data.Model.Bauteile.IBearbeitung: a record of table BEARBEITUNG of the host's database (see Bearbeitung).
using System;
using System.Collections.Generic;

namespace imos.Data.Model.Bauteile
{
    public interface IBearbeitung : IimosData
    {
        int Bearb { get; set; }

        int CounterSinkType { get; set; }

        float CounterSink_B { get; set; }

        float CounterSink_H { get; set; }

        float Deepnes { get; set; }

        float Diameter { get; set; }

        string EPlinx { get; set; }

        string EPliny { get; set; }

        string EPlinz { get; set; }

        int End_Pt_I { get; set; }

        float End_Pt_X { get; set; }

        float End_Pt_Y { get; set; }

        float End_Pt_Z { get; set; }

        int Endform { get; set; }

        int GrooveSides { get; set; }

        int Insert_I { get; set; }

        float Insert_X { get; set; }

        float Insert_Y { get; set; }

        float Insert_Z { get; set; }

        string KMSName { get; set; }

        string Name { get; set; }

        int Nr { get; set; }

        float Offset { get; set; }

        float Orient_X { get; set; }

        float Orient_Y { get; set; }

        float Orient_Z { get; set; }

        float Param_01 { get; set; }

        float Param_04 { get; set; }

        float Param_05 { get; set; }

        float Param_06 { get; set; }

        float Param_07 { get; set; }

        float Param_08 { get; set; }

        float Param_09 { get; set; }

        float Param_10 { get; set; }

        float Param_14 { get; set; }

        float Param_16 { get; set; }

        float Param_17 { get; set; }

        float Param_18 { get; set; }

        float Param_19 { get; set; }

        string SCounterSink_B { get; set; }

        string SCounterSink_H { get; set; }

        string SDeepnes { get; set; }

        string SDiameter { get; set; }

        string SParam_04 { get; set; }

        string SParam_05 { get; set; }

        string SParam_06 { get; set; }

        string SParam_07 { get; set; }

        string SParam_14 { get; set; }

        string SPlinx { get; set; }

        string SPliny { get; set; }

        string SPlinz { get; set; }

        string SWidth { get; set; }

        int Type { get; set; }

        float Width { get; set; }
    }
}
