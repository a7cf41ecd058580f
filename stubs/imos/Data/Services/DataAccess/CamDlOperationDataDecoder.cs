// Stand-in for imos.Data.Services.DataAccess.CamDlOperationDataDecoder: turns the coded columns of a CAM machine operation (machining type, immersion, start/end point) into choice lists and labels and back; the host's codes are not here: a coded value is the index of its choice, written as text, and the machining types with a path (MILLING, GROOVING) have a start/end point.
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.PXM;

namespace imos.Data.Services.DataAccess
{
    public class CamDlOperationDataDecoder
    {
        private static readonly string[] Immersions = { "0", "1", "2" };

        private static readonly string[] StartEndPoints = { "0", "1", "2" };

        /// <summary>The machining types an operation can have, from table CAMDLMACHININGTYPE (Key and Name the type).</summary>
        public ObservableCollection<DataListElement> GetMachineOperationList()
        {
            var list = new ObservableCollection<DataListElement>();
            foreach (ICamDlMachiningType type in new CamDlMachiningTypeCollection(null).GetimosDataCollection())
            {
                string name = ((CamDlMachiningType)type).MachiningType;
                list.Add(new DataListElement { Index = list.Count, Key = name, Name = name });
            }
            return list;
        }

        public ObservableCollection<DataListElement> GetMachineOperationImmersionList()
        {
            return IndexList(Immersions);
        }

        public ObservableCollection<DataListElement> GetMachineOperationStartEndPointList()
        {
            return IndexList(StartEndPoints);
        }

        /// <summary>"sequence: type description", e.g. "2: MILLING Contour".</summary>
        public string CreateGroupLabelName(int sequenceNum, string machiningType, string description)
        {
            return String.Format(CultureInfo.InvariantCulture, "{0}: {1} {2}", sequenceNum, machiningType, description).TrimEnd();
        }

        /// <summary>Milling and grooving run along a path and so have a start and an end point.</summary>
        public bool IsStartEndpointNeed(string machiningType)
        {
            return String.Equals(machiningType, "MILLING", StringComparison.OrdinalIgnoreCase)
                || String.Equals(machiningType, "GROOVING", StringComparison.OrdinalIgnoreCase);
        }

        public string ImmersionIntToString(int index)
        {
            return index.ToString(CultureInfo.InvariantCulture);
        }

        public string StartEndPointIntToString(int index)
        {
            return index.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>The index of a coded value; 0 when it is empty or not a number.</summary>
        public int ImmersionStringToInt(string value)
        {
            return ToIndex(value);
        }

        public int StartEnPointStringToInt(string value)
        {
            return ToIndex(value);
        }

        private static int ToIndex(string value)
        {
            int index;
            return Int32.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out index) ? index : 0;
        }

        private static ObservableCollection<DataListElement> IndexList(string[] values)
        {
            var list = new ObservableCollection<DataListElement>();
            foreach (string value in values)
                list.Add(new DataListElement { Index = list.Count, Key = value, Name = value });
            return list;
        }
    }
}
