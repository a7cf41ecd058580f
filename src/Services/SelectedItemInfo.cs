/*
 * Holds a selected folder item's name, type, directory id, content type and parent window handle
 * as settable properties, all starting unset.
 */
namespace ElementManagerControl.Services
{
    using System;
    using EnumShare;

    public class SelectedItemInfo : ISelectedItemInfo
    {
        public SelectedItemInfo()
        {
            this.ItemName = null;
            // ItemType cannot be null, so it starts at the cast value -1 instead.
            this.ItemType = (FolderItemType)(-1);
            this.ItemDirId = null;
            this.ContentType = null;
            this.ParentHwnd = null;
        }
        public string ItemName { get; set; }
        public FolderItemType ItemType { get; set; }
        public int? ItemDirId { get; set; }
        public SelectedObjItemType? ContentType { get; set; }
        public IntPtr? ParentHwnd { get; set; }
    }
}
