// Stand-in for Telerik.Windows.DragDrop.DragDropPayloadManager: makes drag payloads (a WPF DataObject) and reads data from them.
using System.Windows;

namespace Telerik.Windows.DragDrop
{
    public static class DragDropPayloadManager
    {
        /// <summary>
        /// Here the converter is ignored; in Telerik it supplies formats never set.
        /// </summary>
        public static IDragPayload GeneratePayload(object dataConverter)
        {
            return new DragPayload();
        }

        public static object GetDataFromObject(object data, string format)
        {
            return (data as IDataObject)?.GetData(format);
        }

        internal class DragPayload : IDragPayload
        {
            public DataObject DataObject { get; } = new DataObject();

            public void SetData(string format, object data)
            {
                DataObject.SetData(format, data);
            }
        }
    }
}
