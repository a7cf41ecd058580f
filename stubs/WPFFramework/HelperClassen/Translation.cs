// Stand-in for WPFFramework.HelperClassen.Translation: static access to the host's message file.
using imos.MVVMHelper;
using imos.Translation;

namespace WPFFramework.HelperClassen
{
    public static class Translation
    {
        /// <summary>The text of message <paramref name="msgNumber"/> from the registered IMSGFile; the source text when none is registered.</summary>
        public static string Translate(int msgNumber, string sourceText)
        {
            IMSGFile msgFile;
            if (ServiceLocator.TryResolve<IMSGFile>(out msgFile) && msgFile != null)
                return msgFile.Translate(msgNumber, sourceText);
            return sourceText;
        }
    }
}
