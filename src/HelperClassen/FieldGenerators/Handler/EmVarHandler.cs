/*
 * Asks for navigation to a new element for a variable by sending a NavigateItemMessage through the
 * message broker. The field is handed over as the callback handler instead of being updated here.
 */
using ElementManagerControl.Services.Message;
using ElementManagerControl.ViewModel.Constraints;
using EnumShare;
using System.Collections.Generic;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    public class EmVarHandler : BaseVarHandler
    {
        public override void Handle(IHistoryTreeAble field, string name, IMOSVARIABLELIST_TYPE type)
        {
            NavigateItemMessage message = new NavigateItemMessage();
            message.HistoryTreeCallbackHandler = field;
            message.CurrentType = SelectedObjItemType.SEG_NONE;
            message.FieldId = string.Empty;
            // The variable type travels as the only int in Data.
            message.Data = new List<int> { (int)type };
            message.FolderItem = name;
            message.NewOne = true;
            MessageBroker.TryReceive<INavigateItemMessage>(message);
        }
    }
}
