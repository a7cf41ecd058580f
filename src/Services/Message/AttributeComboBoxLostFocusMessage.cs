/*
 * Message object that carries a single ComboBoxText string to its receivers.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    public class AttributeComboBoxLostFocusMessage : IAttributeComboBoxLostFocusMessage
    {
        public string ComboBoxText { get; set; }
    }
}
