/*
 * Expands "$name" references in a stored expression into the current values of article properties.
 * CreateFromText stores the bracket text through Value, SetValue stores any text as given, and
 * InitializeProperty keeps the tree used for lookups. Every GetValue call substitutes afresh, so
 * results follow later property changes; without a tree the stored text is returned unchanged.
 */
using System;
using HelperClassen.XML_Article;


namespace HelperClassen.XML_Logic
{
    public class XMLLogic_LinDivOperator : XMLLogic_BasisOperator
    {
        /// <summary>
        /// Tree given by InitializeProperty; while it is null, no substitution happens.
        /// </summary>
        XMLArticleFolderTree m_pTree;

        public XMLLogic_LinDivOperator()
        {
            OperatorType = OPERATOR_TYPE.OT_LIN_DIV;
            m_pTree = null;
        }

        ~XMLLogic_LinDivOperator()
        {
        }

        /// <summary>
        /// Replaces each reference with the property's Value. A name ends at the earliest space,
        /// ':', '-', '+', '/', '*', ')' or the end of the text. Example: "$A*2+$B" with A = 3 and B
        /// = 4: the first name ends at '*' (index 2), giving "3*2+$B"; the search then restarts
        /// from the start, and "B" runs to the end, giving "3*2+4".
        /// </summary>
        protected override string GetValue()
        {
            string strValue = base.GetValue();
            string strName;
            int nIndex = 0;
            int nEndIndex = 0;
            int nEnd = 0;
            XMLArticleProperty pProp = null;

            if (m_pTree != null)
            {
                if (strValue != null && strValue.Length > 0)
                {
                    nIndex = strValue.IndexOf("$");
                    while (nIndex > -1)
                    {
                        nEndIndex = strValue.IndexOf(" ", nIndex);
                        if (nEndIndex == -1)
                        {
                            // Int32.MaxValue stands for no end found yet, until the other
                            // delimiters and the text length lower it.
                            nEndIndex = Int32.MaxValue;
                        }

                        nEnd = strValue.IndexOf(":", nIndex);
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }
                        nEnd = strValue.IndexOf("-", nIndex);
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }
                        nEnd = strValue.IndexOf("+", nIndex);
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }
                        nEnd = strValue.IndexOf("/", nIndex);
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }
                        nEnd = strValue.IndexOf("*", nIndex);
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }
                        nEnd = strValue.IndexOf(")", nIndex);
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }
                        // The text length caps the end, so a name at the end of the text runs to
                        // its last character.
                        nEnd = strValue.Length;
                        if (nEnd > -1)
                        {
                            nEndIndex = nEndIndex > nEnd ? nEnd : nEndIndex;
                        }

                        // A bare "$" gives an empty name; it is marked with '~' like an unknown
                        // name so the loop does not find it again.
                        strName = strValue.Substring(nIndex + 1, nEndIndex - nIndex - 1);
                        if (strName != null && strName.Length > 0)
                        {
                            strName = strName.Trim();
                            pProp = m_pTree.FindProperty(strName);
                            if (pProp != null)
                            {
                                // Only this token is replaced, so "$B" does not rewrite the
                                // front of "$BC". Later occurrences are found by the loop.
                                strValue = strValue.Substring(0, nIndex) + pProp.Value + strValue.Substring(nEndIndex);
                            }
                            else
                            {
                                // An unknown name is reported, then its '$' is marked so the next
                                // search skips this reference and it stays in the text.
                                string strError;
                                string strTranslation = "LIN_DIV(...) Deklaration ist falsch !!!\nFeld mit dem Namen {0} existiert nicht !";
                                strTranslation = WPFFramework.HelperClassen.Translation.Translate(20015, strTranslation);
                                strError = string.Format(strTranslation, strName);
                                WPFFramework.HelperClassen.AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                                strValue = strValue.Remove(nIndex, 1).Insert(nIndex, "~");
                            }
                        }
                        else
                        {
                            strValue = strValue.Remove(nIndex, 1).Insert(nIndex, "~");
                        }
                        // The search restarts from the beginning each time, so every handled '$'
                        // must already be replaced or marked.
                        nIndex = strValue.IndexOf("$");
                    }
                    // Puts the '$' back on the references left unresolved.
                    strValue = strValue.Replace("~", "$");
                }
            }
            return strValue;
        }

        /// <summary>
        /// Stores the raw text; expansion only happens when GetValue is called.
        /// </summary>
        protected override void SetValue(string strValue)
        {
            m_strValue = strValue;
        }

        public override void CreateFromText(string strText)
        {
            Value = strText.GibTextInDerKlammern(0, false);
        }

        /// <summary>
        /// Keeps a reference to the caller's tree, so lookups see its current properties on each
        /// read.
        /// </summary>
        public override void InitializeProperty(ref XMLArticleFolderTree pTree)
        {
            m_pTree = pTree;
        }
    }
}
