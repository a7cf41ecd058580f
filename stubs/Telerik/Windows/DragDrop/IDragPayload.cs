// Stand-in for Telerik.Windows.DragDrop.IDragPayload: the data carried by a drag, by format.
namespace Telerik.Windows.DragDrop
{
    public interface IDragPayload
    {
        void SetData(string format, object data);
    }
}
