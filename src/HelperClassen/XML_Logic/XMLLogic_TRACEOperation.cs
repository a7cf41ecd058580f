/*
 * Handles a TRACE entry, whose text can contain operator expressions between percent signs.
 * Reading stores the original text and parses it. Each %...% section is turned into an operator,
 * and the section is replaced in a format string by a numbered placeholder such as ##0##.
 * InitializeProperty passes the article tree to each operator, and GetResultText then fills the
 * placeholders with the operators' values. Running the trace itself does nothing and always
 * succeeds.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using WPFFramework.HelperClassen;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_TRACEOperation : XMLLogic_BasisOperation, XMLLogic_IRunableOperation
    {
        #region Member
        /// <summary>
        /// Operators in placeholder order: the entry at index i fills ##i##. An entry is null for
        /// an empty "%%" section.
        /// </summary>
        private List<XMLLogic_BasisOperator> m_pOperatorList;
        /// <summary>
        /// Text as read from the XML, kept for debug output, XML output and copying.
        /// </summary>
        private string m_strOriginalText;
        /// <summary>
        /// Original text with every operator section replaced by its placeholder.
        /// </summary>
        private string m_strFormatString;
        #endregion

        #region Konstruktor / Destruktor

        public XMLLogic_TRACEOperation(XMLLogic_MessageBoxList pMessageBoxList)
            : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_TRACE;
            m_pOperatorList = new List<XMLLogic_BasisOperator>();
        }
        ~XMLLogic_TRACEOperation()
        {
            AllDelete();
            if (m_pOperatorList!=null)
            { 
                m_pOperatorList.Clear();
                m_pOperatorList = null;
            }
        }
        #endregion

        #region Methode

        public virtual void AllDelete()
        {
            if (m_pOperatorList != null)
            {
                m_pOperatorList.Clear();
            }
        }
        public override string GetDebugString(string strEinrueckung)
        {
            string strResult = base.GetDebugString(strEinrueckung);
            string strZeile = string.Format("{0}Trace = \"{1}\"\n",strEinrueckung, m_strOriginalText);
            
            return strResult+strZeile;
        }
        public override string GetLogicAsXML(string strVersatz)
        {
            // Escapes the original text for XML and wraps it in double quotes inside the TRACE
            // tag. When read back, HochKommasLoeschen is applied to the element's text.
            return string.Format ("{0}<{1}>\"{2}\"</{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_TRACE, System.Security.SecurityElement.Escape(m_strOriginalText));
        }
        /// <summary>
        /// Copies only from another TRACE operation. It rebuilds the format string and operators by
        /// parsing the source's original text, rather than sharing the source's operator objects.
        /// </summary>
        public override void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            XMLLogic_TRACEOperation pNewSource = pSource as XMLLogic_TRACEOperation;
            
            if (pSource!=null && pNewSource!=null)
            {
                base.CopyFrom(pSource);
                m_strOriginalText = pNewSource.m_strOriginalText;

                CreateFromText(pNewSource.m_strOriginalText);

            }
        }
        /// <summary>
        /// Example: the format string "W=##0## H=##1##" with operator values 500 and 300 gives
        /// "W=500 H=300". A null operator list returns an empty string.
        /// </summary>
        public string GetResultText()
        {
            string strResult = string.Empty;
            string strPlaceHolder=string.Empty;
            XMLLogic_BasisOperator pBasisOperator = null;

            if (m_pOperatorList != null)
            {
                strResult = m_strFormatString;
                for (int iIndex = 0; iIndex < m_pOperatorList.Count; iIndex++)
                {
                    pBasisOperator =m_pOperatorList[iIndex];
                    strPlaceHolder=string.Format("##{0}##",iIndex);
                    // A null operator from an empty "%%" section gives an empty value.
                    strResult = strResult.Replace(strPlaceHolder, pBasisOperator != null ? pBasisOperator.Value : string.Empty);
                }
            }

            return strResult;
        }
        public override void InitializeProperty(XMLArticleFolderTree pTree)
        {
            XMLLogic_BasisOperator pBasisOperator = null;

            if (pTree != null && m_pOperatorList != null)
            {
                for (int iIndex = 0; iIndex < m_pOperatorList.Count; iIndex++)
                {
                    pBasisOperator = m_pOperatorList[iIndex];
                    if (pBasisOperator != null)
                    {
                        pBasisOperator.InitializeProperty(ref pTree);
                    }
                }
            }
        }
        /// <summary>
        /// Example: "Size %FIELD(W)% mm" produces the format string "Size ##0## mm" and one
        /// operator created from "FIELD(W)". After each replacement, the search restarts from the
        /// beginning of the string, because the placeholders themselves contain no percent sign.
        /// </summary>
        public virtual void CreateFromText(string strText)
        {
            int iStart;
            int iEnd;
            int iIndex = 0;
            string strPlaceHolder;
            string strBasisOperatorText;
            XMLLogic_BasisOperator pBasisOperator = null;

            m_strFormatString = strText;
            iStart = m_strFormatString.IndexOf("%");

            while (iStart > (-1))
            { 
                iEnd=m_strFormatString.IndexOf("%",iStart+1);
                // An unclosed section runs to the end of the text. For example, "a %b" takes "b"
                // as the operator text and becomes "a ##0##".
                if (iEnd==-1)
                {
                    iEnd=m_strFormatString.Length;
                }
                strBasisOperatorText=m_strFormatString.Substring(iStart+1, iEnd-iStart-1);
                strPlaceHolder=string.Format("##{0}##",iIndex);
                pBasisOperator=CreateOperatorFromText(strBasisOperatorText);
                m_pOperatorList.Add(pBasisOperator);
                iIndex++;

                string strReplace=string.Format("%{0}%",strBasisOperatorText);
                if (iEnd == m_strFormatString.Length)
                {
                    strReplace = string.Format("%{0}", strBasisOperatorText);
                }
                // Replace swaps every occurrence. If the same section such as %X% appears twice,
                // both copies get the one placeholder and share one operator.
                m_strFormatString=m_strFormatString.Replace (strReplace,strPlaceHolder);

                iStart = m_strFormatString.IndexOf("%");
             }
        }
        /// <summary>
        /// Returns true only when the element's tag is TRACE. In that case the element's text is
        /// parsed, after HochKommasLoeschen. Any other tag reports a translated error and returns
        /// false.
        /// </summary>
        public virtual bool ReadFromXML(XNode xmlNode)
        {
            bool bResult = false;
            string strTagName = string.Empty;

            if (xmlNode != null)
            {
                strTagName = ((XElement)xmlNode).Name.LocalName.HochKommasLoeschen();
                // The original text is stored before the tag is checked, so it is kept even when
                // the tag is rejected.
                m_strOriginalText = ((XElement)xmlNode).Value.HochKommasLoeschen();

                if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_TRACE, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    strTagName = ((XElement)xmlNode).Value.HochKommasLoeschen();
                    CreateFromText(strTagName);
                    bResult = true;
                }
                else
                {
                    string strError;
                    string strMessage=Translation.Translate(20027, "Falscher XML - Tag ({0}) !");
                    strError=string.Format(strMessage,strTagName);
                    AccErrorHandling.GetErrorHandling().ErrorHandler(strError, ERROR_TYPE.ERRORTYPE_ISSUE);
                }
            }
            return bResult;
        }
        /// <summary>
        /// The text before the first "(" chooses the operator type, ignoring case. Any other name
        /// gives a plain XMLLogic_BasisOperator. The full text, including the parenthesised part,
        /// is then handed to the new operator's CreateFromText.
        /// </summary>
        private XMLLogic_BasisOperator CreateOperatorFromText(string strOperator)
        {
            XMLLogic_BasisOperator pResult = null;
            string strNewOperator = strOperator;

            // An empty section, as in "%%", returns null. That null is stored in the operator list
            // and later produces an empty value.
            if (strOperator.Length > 0)
            {
                strNewOperator = strOperator.HochKommasLoeschen();

                string[] strParts = strNewOperator.Split(new Char[] { '(' });

                if (strParts[0] != null && strParts[0].Length > 0)
                {
                    if (String.Compare(strParts[0], XMLLogicConstant.IMOS_XML_LOGIC_FIELD, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pResult = new XMLLogic_FIELDOperator();
                    }
                    else if (String.Compare(strParts[0], XMLLogicConstant.IMOS_XML_LOGIC_ART_VAR, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pResult = new XMLLogic_ArtVarOperator();
                    }
                    else if (String.Compare(strParts[0], XMLLogicConstant.IMOS_XML_LOGIC_ITEM, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pResult = new XMLLogic_ITEMOperator();
                    }
                    else if (String.Compare(strParts[0], XMLLogicConstant.IMOS_XML_LOGIC_CALC, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pResult = new XMLLogic_CALCOperator();
                    }
                    else if (String.Compare(strParts[0], XMLLogicConstant.IMOS_XML_LOGIC_LIN_DIV, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pResult = new XMLLogic_LinDivOperator();
                    }
                    else
                    {
                        pResult = new XMLLogic_BasisOperator();
                    }
                }
                if (pResult != null)
                {
                    pResult.CreateFromText(strNewOperator);
                }
            }
            return pResult;
        }
        /// <summary>
        /// Always returns true, so a trace entry never makes a command list fail. Its text is
        /// obtained separately through GetResultText.
        /// </summary>
        public virtual bool Run()
        {
            return true;
        }
        #endregion

    }//XMLLogic_TRACEOperation

}//HelperClassen.XML_Logic
