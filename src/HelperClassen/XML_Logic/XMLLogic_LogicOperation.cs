/*
 * Represents one AND, OR or NOT node of a condition tree. The element's tag name sets
 * OperationType, and the same element's children are read into a nested
 * XMLLogic_LogicOperationList. GetResult asks every child for its result and then combines those
 * values according to OperationType. The remaining methods forward the article tree, copying,
 * debug text and XML output to the nested list, wrapping the XML output in the operator's tag.
 */
using System;
using System.Xml.Linq;
using HelperClassen.XML_Article;
using WPFFramework.HelperClassen;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_LogicOperation : XMLLogic_BasisOperation
    {
        #region Member
        /// <summary>
        /// Child conditions whose results are combined by GetResult; these may themselves be nested
        /// logic operations.
        /// </summary>
        private XMLLogic_LogicOperationList m_pLogicList;
        #endregion

        #region Konstruktor / Destruktor

        public XMLLogic_LogicOperation(XMLLogic_MessageBoxList pMessageBoxList)
            : base(pMessageBoxList)
         {
            ClassType = LOGIC_CLASS_TYPE.LCT_LOGIC;
            m_pLogicList = new XMLLogic_LogicOperationList(pMessageBoxList);
        }
        /// <summary>
        /// Empties the child list and drops the reference when the object is finalized.
        /// </summary>
        ~XMLLogic_LogicOperation()
        {
            if (m_pLogicList!=null)
            { 
                m_pLogicList.AllDelete();
                m_pLogicList = null; 
            }
        }
        #endregion

        #region Methode
        /// <summary>
        /// Maps a tag name to an operation type, ignoring case. Any text that matches none of the
        /// AND, NOT and OR constants, including an empty string, gives LOT_NONE.
        /// </summary>
        public LOGIC_OPERATION_TYPE GetOperationTypeFromText(string strType)
        {
            LOGIC_OPERATION_TYPE eResult = LOGIC_OPERATION_TYPE.LOT_NONE;

            if (String.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_AND, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                eResult= LOGIC_OPERATION_TYPE.LOT_AND;
            }
            if (String.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_NOT, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                eResult = LOGIC_OPERATION_TYPE.LOT_NOT;
            }
            if (String.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_OR, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                eResult = LOGIC_OPERATION_TYPE.LOT_OR;
            }
            return eResult;
        }
        public override string GetDebugString(string strEinrueckung)
        {
            string strText = base.GetDebugString(strEinrueckung);
            if (m_pLogicList != null)
            {
                strText += m_pLogicList.GetDebugString(strEinrueckung + "\t");
            }
            return strText;
        }
        public override void InitializeProperty(XMLArticleFolderTree pTree)
        {
            if (pTree != null && m_pLogicList != null)
            {
                m_pLogicList.InitializeProperty(pTree);
            }
        }
        public override void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            XMLLogic_LogicOperation pNewSource = pSource as XMLLogic_LogicOperation;
            if (pSource != null && pNewSource != null)
            {
                base.CopyFrom(pSource);
                m_pLogicList.CopyFrom(pNewSource.m_pLogicList);
            }
        }
        /// <summary>
        /// Writes the opening tag for the current OperationType, the children indented by one extra
        /// tab, and the matching closing tag, so the output can be read back by ReadFromXML.
        /// </summary>
        public override string GetLogicAsXML(string strVersatz)
        {
            string strResult = string.Empty;
            string strZeile = string.Empty;
            string strCaption = string.Empty;

            switch (OperationType)
            {
                #region LOT_AND
                case LOGIC_OPERATION_TYPE.LOT_AND:
                    {
                        strCaption = XMLLogicConstant.IMOS_XML_LOGIC_AND;
                        break;
                    }
                #endregion
                #region LOT_OR
                case LOGIC_OPERATION_TYPE.LOT_OR:
                    {
                        strCaption = XMLLogicConstant.IMOS_XML_LOGIC_OR;
                        break;
                    }
                #endregion
                #region LOT_NOT
                case LOGIC_OPERATION_TYPE.LOT_NOT:
                    {
                        strCaption = XMLLogicConstant.IMOS_XML_LOGIC_NOT;
                        break;
                    }
                #endregion
            }
            strResult = string.Format("{0}<{1}>\n", strVersatz, strCaption);
            if (m_pLogicList != null)
            {
                strResult += m_pLogicList.GetLogicAsXML(strVersatz + "\t");
            }
            strZeile = string.Format("{0}</{1}>\n", strVersatz, strCaption);
            strResult += strZeile;

            return strResult;
        }
        /// <summary>
        /// Returns false when there are no children. A null child counts as false, because the
        /// array starts out all false. With an OperationType other than AND, OR or NOT, the result
        /// is also false.
        /// </summary>
        public override bool GetResult()
        {
            bool bResult = false;
            bool[] bAry;
            XMLLogic_BasisOperation pOperation = null;

            int i;
            int iCount = 0;

            if (m_pLogicList!=null && m_pLogicList.GetCount() > 0)
            {
                iCount = m_pLogicList.GetCount();
                bAry = new bool[iCount];

                // Every child is evaluated before anything is combined, so all children run even
                // when an earlier one already decides an AND or OR.
                for (i = 0; i < iCount; i++)
                {
                    pOperation = m_pLogicList.GetOperation(i);
                    if (pOperation != null)
                    {
                        bAry[i] = pOperation.GetResult();
                    }
                }

                switch (OperationType)
                { 
                    #region LOT_AND
                    case LOGIC_OPERATION_TYPE.LOT_AND:
                        {
                            bResult = bAry[0];
                            for (i = 1; i < iCount; i++)
                            {
                                bResult = bResult && bAry[i];
                            }
                            break;
                        }
                    #endregion
                    #region LOT_OR
                    case LOGIC_OPERATION_TYPE.LOT_OR:
                        {
                            bResult = bAry[0];
                            for (i = 1; i < iCount; i++)
                            {
                                bResult = bResult || bAry[i];
                            }
                            break;
                        }
                    #endregion
                    #region LOT_NOT
                    // NOT takes the first child and requires every later child to be false. For
                    // example, [true, false, false] gives true, [true, true] gives false, and a
                    // single child [true] gives true unchanged.
                    case LOGIC_OPERATION_TYPE.LOT_NOT:
                        {
                            bResult = bAry[0];
                            for (i = 1; i < iCount; i++)
                            {
                                bResult = bResult && (!bAry[i]);
                            }
                            break;
                        }
                    #endregion
                }
                bAry = null;
            }

            return bResult;
        }
        /// <summary>
        /// The child list is cleared first. A tag that does not name AND, OR or NOT returns false
        /// and leaves OperationType as it was. Otherwise the type is set before the children are
        /// read, and the result of reading the children is returned.
        /// </summary>
        public virtual bool ReadFromXML(XNode xmlNode)
        {            
            bool bResult = false;
            if (xmlNode != null && m_pLogicList != null)
            {
                m_pLogicList.AllDelete();
                string strTagName = ((XElement)xmlNode).Name.LocalName.HochKommasLoeschen();
                LOGIC_OPERATION_TYPE eNewType = GetOperationTypeFromText(strTagName);
                if (eNewType != LOGIC_OPERATION_TYPE.LOT_NONE)
                {
                    OperationType = eNewType;
                    bResult = m_pLogicList.ReadFromXML(xmlNode);
                }
            }
            return bResult;
        }
        #endregion

    }//XMLLogic_LogicOperation

}//HelperClassen.XML_Logic
