// Stand-in for WPFFramework.Services.ReplaceService: fills the <KEY> placeholders of a text.
using System.Collections.Generic;

namespace WPFFramework.Services
{
    public class ReplaceService
    {
        /// <summary>Replaces each "&lt;KEY&gt;" of <paramref name="text"/> by the value of KEY, e.g. "&lt;VARNAME&gt;" by the variable's name.</summary>
        public string Replace(string text, IDictionary<string, string> values)
        {
            if (text == null || values == null)
                return text;
            foreach (var pair in values)
                text = text.Replace("<" + pair.Key + ">", pair.Value ?? string.Empty);
            return text;
        }
    }
}
