/*
 * Data-contract model holding whether info is shown and its width, serialized under the names
 * ShowInfo and InfoWidth.
 */
using System.Runtime.Serialization;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    [DataContract]
    public class VariableDialogShowInfoModel
    {
        [DataMember(Name = "ShowInfo")] public bool ShowInfo { get; set; }

        [DataMember(Name = "InfoWidth")]
        public double InfoWidth
        {
            get { return _infoWidth; }
            set { _infoWidth = value; }
        }

        /// <summary>
        /// New instances start at 100, and the property reads and writes this field directly.
        /// </summary>
        private double _infoWidth = 100;
    }
}
