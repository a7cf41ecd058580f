/*
 * Reads a text file once and pulls named sections and key values out of it, keeping results cached
 * on the instance. ParseValues calls ParseSectionContent, which calls ParseContent, so the file is
 * read the first time any of them is used. A section is the text between "SECTION <name>," and the
 * next "EOS,". Within a section, a value is taken from each line that starts with "<key> ". The
 * two exception types report a missing file and a missing section.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElementManagerControl.HelperClassen
{
    /// <summary>
    /// Thrown by ParseContent when FilePath names no existing file. Because it derives from
    /// FileNotFoundException, handlers for that type also catch it.
    /// </summary>
    public class AkrNotFoundException : FileNotFoundException
    {
        public AkrNotFoundException()
        {
        }

        public AkrNotFoundException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Thrown by ParseSectionContent when no "SECTION &lt;name&gt;," … "EOS," block is found.
    /// </summary>
    public class AkrSectionNotFoundException : Exception
    {
        public AkrSectionNotFoundException()
        {
        }

        public AkrSectionNotFoundException(string message)
            : base(message)
        {
        }
    }

    public class AkrParser
    {
        /// <summary>
        /// Stays null until the first ParseContent call and is never reset, so changing FilePath
        /// afterwards does not cause a reread.
        /// </summary>
        private string _content; 
        /// <summary>
        /// Holds only successful lookups. A missing section is searched again and throws again on
        /// every call.
        /// </summary>
        private Dictionary<string, string> _sectionContentCache = new Dictionary<string, string>();

        public string FilePath { get; set; }

        public string ParseContent()
        {
            if (_content == null)
            {
                if (!File.Exists(FilePath))
                {
                    throw new AkrNotFoundException("Cannot find akr:" + FilePath);
                }

                _content = File.ReadAllText(FilePath);
            }

            return _content;


        }

        public string ParseSectionContent(string sectionName)
        {
            if (!_sectionContentCache.ContainsKey(sectionName))
            {
                // Singleline lets .*? span line breaks, and the lazy match stops at the first
                // "EOS,". For "SECTION A,\nNAME x,\nEOS," group 2 is "\nNAME x,\n".
                Match m = Regex.Match(ParseContent(), @"(SECTION " + sectionName + ",)(.*?)(EOS,)", RegexOptions.Singleline);
                if (!m.Success) { throw new AkrSectionNotFoundException("Cannot find section: " + sectionName); }
                _sectionContentCache[sectionName] = m.Groups[2].Value;
            }

            return _sectionContentCache[sectionName];
        }

        public IEnumerable<string> ParseValues(string sectionName = "SECT_BT_DIM", string keyName = "NAME")
        {
            List<string> values = new List<string>();
            // Multiline makes ^ match at each line start, and group 2 stops at the first comma, so
            // the line "NAME Door,12," yields "Door". If no line matches, the result is an empty
            // list.
            foreach (Match m in Regex.Matches(ParseSectionContent(sectionName),
                "^(" + keyName + " )(.*?)(,)",
                RegexOptions.Multiline))
            {
                values.Add(m.Groups[2].Value);
            }
            return values;
        }
    }
}
