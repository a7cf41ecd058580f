/*
 * Holds an ordered list of runnable logic items and fills it from the element children of one XML
 * node. XMLLogic_Manager uses it as the top-level list, and XMLLogic_IFOperation uses it for its
 * THEN and ELSE branches. Reading turns each known child tag into a command, IF, TRACE or
 * validation object, and stops at the first child that fails or is unknown. A LIBRARY child goes
 * into the message box list passed to the constructor instead of becoming an item. That message
 * box list is shared with every item this list creates. Running goes through the stored items in
 * order and combines their results.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using WPFFramework.HelperClassen;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_CommandOperationList : XMLLogic_BasisList, XMLLogic_IRunableOperation
    {
        #region Konstruktor / Destruktor

        public XMLLogic_CommandOperationList(XMLLogic_MessageBoxList pMessageBoxList)
            : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_COMMAND_LIST;
        }

        #endregion
        #region Methode

        /// <summary>
        /// Runs every stored item in index order and returns true only if every item that ran
        /// returned true. An empty list returns true.
        /// </summary>
        public virtual bool Run()
        {
            XMLLogic_BasisOperation pItem = null;
            XMLLogic_CommandOperation pCommand = null;
            XMLLogic_ValidateOperation pValidate = null;
            XMLLogic_IFOperation pIF = null;

            bool bResult = true;
            for (int iIndex = 0; iIndex < GetCount(); iIndex++)
            {
                pItem = GetOperation(iIndex);                
                if (pItem != null)
                {
                    // An item runs only when its ClassType is one of the four handled values and
                    // the matching cast succeeds. Any other item, such as a logic operation placed
                    // in the list, is skipped and does not change the result.
                    switch (pItem.ClassType)
                    {
                        case LOGIC_CLASS_TYPE.LCT_COMMAND:
                            {
                                pCommand = pItem as XMLLogic_CommandOperation;
                                if (pCommand != null)
                                {
                                    // The call comes before "&& bResult" on purpose. Written the
                                    // other way round, short-circuit evaluation would skip every
                                    // later command once one had returned false.
                                    bResult = pCommand.Run() && bResult;
                                }
                                break;
                            }
                        case LOGIC_CLASS_TYPE.LCT_IF:
                            {
                                pIF = pItem as XMLLogic_IFOperation;
                                if (pIF != null)
                                {
                                    bResult = pIF.Run() && bResult;
                                }
                                break;
                            }
                        case LOGIC_CLASS_TYPE.LCT_TRACE:
                            {
                                if (pItem is XMLLogic_TRACEOperation pTrace)
                                {
                                    bResult = pTrace.Run() && bResult;
                                }
                                break;
                            }
                        case LOGIC_CLASS_TYPE.LCT_VALIDATE:
                            {
                                pValidate=pItem as XMLLogic_ValidateOperation;
                                if (pValidate != null)
                                {
                                    bResult = pValidate.Run() && bResult;
                                }
                                break;
                            }
                    }
                }
            }
            return bResult;
        }
        /// <summary>
        /// Rebuilds the list from the children of xmlNode. It returns true when every element child
        /// was understood, including when there are no children. It returns false for a null node,
        /// for a child whose own ReadFromXML fails, and for an unknown tag. On a false return, any
        /// items read before the failure stay in the list.
        /// </summary>
        public virtual bool ReadFromXML(XNode xmlNode)
        {
            bool bResult=false;
            string strTagName=string.Empty;

            XMLLogic_CommandOperation pCommand = null;
            XMLLogic_IFOperation pIF = null;
            XMLLogic_TRACEOperation pTrace = null;
            XMLLogic_ValidateOperation pValidate = null;

            // Clearing first makes repeated reads replace the contents instead of appending to
            // them. As a result, a null node leaves the list empty.
            AllDelete();

            if ((xmlNode != null))
            {
                // The node must be an XElement; any other non-null node type makes this cast throw
                // InvalidCastException.
                IEnumerable<XNode> childs = ((XElement)xmlNode).Nodes();
                if (childs.HasNodeChilds())
                {
                    foreach (XNode pChild in childs)
                    {
                        // Text, comment and other non-element children are ignored, so whitespace
                        // between tags does not count as an unknown tag.
                        if (pChild.NodeType ==XmlNodeType.Element)
                        {
                            // Tag names are compared case-insensitively against the constants
                            // after HochKommasLoeschen, so "command" and "COMMAND" select the same
                            // branch.
                            strTagName = ((XElement)pChild).Name.LocalName.HochKommasLoeschen();
                            if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_COMMAND, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                pCommand= new XMLLogic_CommandOperation(m_pMessageBoxList);
                                if (pCommand.ReadFromXML(pChild))
                                {
                                    Add(pCommand);
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_IF, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                pIF = new XMLLogic_IFOperation(m_pMessageBoxList);
                                if (pIF.ReadFromXML(pChild))
                                {
                                    Add(pIF);
                                    continue;
                                }
                                else
                                {
                                    return false;
                                }
                            }
                            // A LIBRARY child only fills the shared message box list and adds no
                            // item, and its read result is not checked. If the message box list is
                            // null, this test fails and the LIBRARY tag falls through to the
                            // unknown-tag error below.
                            if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_LIBRARY, StringComparison.InvariantCultureIgnoreCase) == 0 && m_pMessageBoxList != null)
                            {
                                m_pMessageBoxList.ReadFromXML(pChild);
                            }
                            else
                            {
                                if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_TRACE, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    pTrace=new XMLLogic_TRACEOperation(m_pMessageBoxList);
                                    if (pTrace.ReadFromXML(pChild))
                                    {
                                        Add(pTrace);
                                        continue;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_VALIDATION, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    pValidate=new XMLLogic_ValidateOperation(m_pMessageBoxList);
                                    if (pValidate.ReadFromXML(pChild))
                                    {
                                        Add(pValidate);
                                        continue;
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                                // Reached only when the tag matched none of COMMAND, IF, TRACE or
                                // VALIDATION. The tag name is put into the translated message, the
                                // error is reported, and reading stops.
                                string strFormat=Translation.Translate(20025, "Unbekannter XML - Tag ({0}) !");
                                string strError=string.Format(strFormat, strTagName);
                                AccErrorHandling.GetErrorHandling().ErrorHandler(strError, ERROR_TYPE.ERRORTYPE_ISSUE);
                                return false;
                            }
                        }
                    }//foreach
                }
                // Also reached when the element has no child nodes, so an empty list element
                // counts as a successful read.
                bResult = true;
            }
            return bResult;
        }
        #endregion

    }//XMLLogic_CommandOperationList

}//HelperClassen.XML_Logic
