/*
 * Describes a selected item: its name and folder item type, plus a nullable directory id, content
 * type and parent window handle.
 */
using System;

namespace ElementManagerControl.Services
{
    public interface ISelectedItemInfo
    {
        string ItemName { get; set; }
        EnumShare.FolderItemType ItemType { get; set; }
        int? ItemDirId { get; set; }
        EnumShare.SelectedObjItemType? ContentType { get; set; }
        IntPtr? ParentHwnd { get; set; }
    }
}
