/*
 * Binds a BUTTON expression to a named article property and reports whether that property has
 * changed. CreateFromText must run first: it takes the field name from the brackets and picks the
 * property kind from the word after the first dot. InitializeProperty then looks the name up in
 * the tree and clears the property's Changed flag, so GetValue reports only changes made after
 * binding. Writes through SetValue are ignored.
 */
using System;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_BUTTONOperator : XMLLogic_BasisOperator
    {
        /// <summary>
        /// Set by CreateFromText; stays BPT_NONE when no known word follows the dot.
        /// </summary>
        BUTTON_PROPERTY_TYPE m_PropertyType;
        /// <summary>
        /// Null until InitializeProperty finds the field name in the tree.
        /// </summary>
        XMLArticleProperty m_pProp;
        string m_strFieldName;

        public XMLLogic_BUTTONOperator()
        {
            OperatorType = OPERATOR_TYPE.OT_BUTTON;
            m_PropertyType = BUTTON_PROPERTY_TYPE.BPT_NONE;
            m_pProp = null;
        }

        ~XMLLogic_BUTTONOperator()
        {
        }

        /// <summary>
        /// Returns an empty string while unbound, or for any kind other than BPT_CLICKED.
        /// </summary>
        protected override string GetValue()
        {
            string strReturn = string.Empty;
            if (m_pProp != null)
            {
                switch (m_PropertyType)
                {
                    case BUTTON_PROPERTY_TYPE.BPT_CLICKED:
                        strReturn = m_pProp.Changed ? "TRUE" : "FALSE";
                        break;
                }
            }
            return strReturn;
        }

        protected override void SetValue(string strValue)
        {
        }

        public override void CreateFromText(string strText)
        {
            string strBuffer;
            int nPointIndex = -1;
            int nKlammerIndex = -1;
            m_PropertyType = BUTTON_PROPERTY_TYPE.BPT_NONE;

            m_strFieldName = strText.GibTextInDerKlammern(0, false);
            nPointIndex = strText.IndexOf('.');
            if (nPointIndex != -1)
            {
                // Example: in "BUTTON(Ok).Name()" the dot is at 10 and the last '(' at 15, so the
                // word is the 4 characters "Name"; with no '(' after the dot, the rest of the text
                // is used.
                nKlammerIndex = strText.LastIndexOf('(');
                if (nKlammerIndex > nPointIndex)
                {
                    strBuffer = strText.Substring(nPointIndex + 1, nKlammerIndex - nPointIndex - 1);
                }
                else
                {
                    strBuffer = strText.Substring(nPointIndex + 1);
                }
                strBuffer = strBuffer.ToUpper();
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_BUTTON_CLICKED, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = BUTTON_PROPERTY_TYPE.BPT_CLICKED;
                }
            }
            else
            {
                // No dot at all: the error is reported and the kind stays BPT_NONE.
                string strError;
                string strTranslation = "BUTTON - Eingabe ist falsch ({0}) !";
                strTranslation = WPFFramework.HelperClassen.Translation.Translate(20016, strTranslation);
                strError = string.Format(strTranslation, strText);
                WPFFramework.HelperClassen.AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
            }
        }

        public override void InitializeProperty(ref XMLArticleFolderTree pTree)
        {
            if (pTree != null)
            {
                m_pProp = pTree.FindProperty(m_strFieldName);
                if (m_pProp != null)
                {
                    m_pProp.Changed = false;
                }
            }
        }
    }
}
