/*
 * Data-contract pair of strings, serialized under the member names Key and Value.
 */
using System.Runtime.Serialization;

namespace ElementManagerControl.Dialogs.Variable.Model
{
    [DataContract]
    public class VariableModel
    {
        [DataMember(Name = "Key")] public string Key { get; set; }

        [DataMember(Name = "Value")] public string Value { get; set; }
    }
}
