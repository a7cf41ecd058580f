/*
 * Message carrying a WPF Visibility value in ShowItem for its receivers.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
   public class RibbonShowPreviewButton : IRibbonShowPreviewButton
    {
        public System.Windows.Visibility ShowItem { get; set; }
    }
}
