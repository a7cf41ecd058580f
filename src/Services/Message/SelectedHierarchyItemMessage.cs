/*
 * Message naming the selected item type with an untyped payload, plus FromExternalCall and
 * FromOrganizerCall flags.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    public class SelectedHierarchyItemMessage : ISelectedHierarchyItemMessage
    {
        public EnumShare.SelectedObjItemType SelectedItem { get; set; }
        public bool FromExternalCall { get; set; }
        public bool FromOrganizerCall { get; set; }
        public object Data { get; set; }
    }
}
