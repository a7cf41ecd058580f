/*
 * Message with one flag, EnableItem, for the create-catalog ribbon button.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
  public  class RibbonEnableCreateCatalogButtonMessage : IRibbonEnableCreateCatalogButtonMessage
    {
        public bool EnableItem { get; set; }
    }
}
