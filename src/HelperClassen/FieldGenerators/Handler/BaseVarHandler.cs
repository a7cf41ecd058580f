/*
 * Shared base for variable handlers: subclasses implement Handle, and the message broker is
 * resolved from the service locator on first read. A broker can also be set beforehand to replace
 * the resolved one.
 */
using ElementManagerControl.HelperClassen.FieldGenerators.Handler.Constraints;
using ElementManagerControl.ViewModel.Constraints;
using imos.MVVMHelper;
using WPFFramework.Dialogs;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.HelperClassen.FieldGenerators.Handler
{
    public abstract class BaseVarHandler : IVarHandler
    {
        private IMessageBroker _messageBroker;
        
        
        public abstract void Handle(IHistoryTreeAble field, string name, IMOSVARIABLELIST_TYPE type);
        public IMessageBroker MessageBroker
        {
            get
            {
                return _messageBroker ?? (_messageBroker = ServiceLocator.Resolve<IMessageBroker>());
            }
            set
            {
                _messageBroker = value;
            }
        }
    }
}
