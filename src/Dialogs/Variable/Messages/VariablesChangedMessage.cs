/*
 * Empty implementation of IVariablesChangedMessage that carries no data of its own.
 */
using imos.MVVMHelper;

namespace ElementManagerControl.Dialogs.Variable.Messages
{
    public class VariablesChangedMessage : IVariablesChangedMessage
    {
    }
}
