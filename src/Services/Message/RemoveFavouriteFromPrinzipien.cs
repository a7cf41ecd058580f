/*
 * Message naming a favorite through favName together with its FavoriteListType.
 */
using imos.MVVMHelper;
using System;

namespace ElementManagerControl.Services.Message
{
   public class RemoveFavouriteFromPrinzipien : IRemoveFavouriteFromPrinzipien
    {
        public EnumShare.FavoriteListType  Type { get; set; }
        public string favName { get; set; }
    }
}
