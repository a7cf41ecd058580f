// Stand-in for imos.Translation.IMSGFile: the host's message file, which gives the text of a message number in the user's language.
namespace imos.Translation
{
    public interface IMSGFile
    {
        /// <summary>The text of message <paramref name="msgNumber"/>; <paramref name="sourceText"/> is the text in the source language.</summary>
        string Translate(int msgNumber, string sourceText);
    }
}
