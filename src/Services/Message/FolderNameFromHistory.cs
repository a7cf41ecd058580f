/*
 * Message pairing a SelectedObjItemType with a folder name string held in foldeName.
 */
using System;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
   public  class FolderNameFromHistory : IFolderNameFromHistory
    {
        public EnumShare.SelectedObjItemType Type { get; set; }
        public string foldeName { get; set; }
    }
}
