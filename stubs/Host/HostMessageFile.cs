// Stand-in for the host program's message file (imos.Translation.IMSGFile): there are no translations here, every message keeps the text the caller passes.
using imos.Translation;

namespace Host
{
    public class HostMessageFile : IMSGFile
    {
        public string Translate(int msgNumber, string sourceText)
        {
            return sourceText;
        }
    }
}
