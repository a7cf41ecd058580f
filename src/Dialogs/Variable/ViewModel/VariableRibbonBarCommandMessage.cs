/*
 * Message object that carries a ribbon bar command, a toggle state and an optional string value.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.ViewModel
{
    public class VariableRibbonBarCommandMessage : IVariableRibbonBarCommandMessage, IMessage
    {
        public RIBBON_BAR_COMMAND Command { get; set; }

        public bool Toggle { get; set; }

        public string Value { get; set; }
    }
}
