/*
 * Saves and loads a dictionary of StatusDiskHierarchyItem keyed by SelectedObjItemType, using
 * DataContractSerializer. SerializeFile must be set before either call, because both methods use
 * it as the path. Serialize writes the whole dictionary and Deserialize reads it back.
 */
using ElementManagerControl.ViewModel;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace ElementManagerControl.HelperClassen
{
    public class BinarySerialization : IimosSerialization
    {
        private string _fileSerialize;

        public string SerializeFile
        {
            get
            {
                return _fileSerialize;
            }
            set
            {
                _fileSerialize = value;
            }
        }

        public Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem> Deserialize()
        {
            // Starts as an empty dictionary, so a missing file or a SerializationException gives
            // an empty result rather than null. Other exceptions propagate.
            Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem> objReturn = new Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem>();
            DataContractSerializer formatterr = new DataContractSerializer(typeof(Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem>));
            if (File.Exists(SerializeFile))
            {                
                // FileShare.Read lets other readers open the file at the same time.
                Stream streamm = new FileStream(SerializeFile, FileMode.Open, FileAccess.Read,FileShare.Read);
                try
                {
                    objReturn = (Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem>)formatterr.ReadObject(streamm);
                }
                catch (SerializationException)
                {
                }
                streamm.Close();
            }
            return objReturn;
        }
        public bool Serialize(Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem> statusDic)
        {
            DataContractSerializer formatter = new DataContractSerializer(typeof(Dictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem>));
            // File.Create overwrites an existing file or creates a new one, so each call replaces
            // the previous contents completely.
            Stream stream = System.IO.File.Create(SerializeFile);
            formatter.WriteObject(stream, statusDic);
            stream.Close();
            // Returns true whenever it gets this far. Failures surface as exceptions instead.
            return true;
        }
    }
}
