// Stand-in for WPFFramework.HelperClassen.ViewModelBaseTranslate: a view model with the host's services at hand and translation through the message file.
using imos.MVVMHelper;
using imos.Translation;
using WPFFramework.Services;

namespace WPFFramework.HelperClassen
{
    public abstract class ViewModelBaseTranslate : ViewModelBaseDisposable
    {
        protected IMessageBroker _messageBroker;
        protected IimosAPIInterface _imosInterface;
        protected IMSGFile _msgFile;
        protected IApplicationSettings _settings;

        /// <summary>Takes the registered services; one that is not registered stays null.</summary>
        protected ViewModelBaseTranslate()
        {
            ServiceLocator.TryResolve(out _messageBroker);
            ServiceLocator.TryResolve(out _imosInterface);
            ServiceLocator.TryResolve(out _msgFile);
            ServiceLocator.TryResolve(out _settings);
        }

        /// <summary>The text of message <paramref name="msgNumber"/>; <paramref name="sourceText"/> when no message file is registered.</summary>
        public string Translate(int msgNumber, string sourceText)
        {
            return _msgFile != null ? _msgFile.Translate(msgNumber, sourceText) : sourceText;
        }

        public string Translate<T>(T msgNumber, string sourceText)
        {
            return Translate(System.Convert.ToInt32(msgNumber), sourceText);
        }

        public string Translate(int msgNumber)
        {
            return Translate(msgNumber, string.Empty);
        }
    }
}
