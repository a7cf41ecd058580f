/*
 * Implements a conditional step. A condition list is evaluated, and then either the THEN or the
 * ELSE command list runs. All three sub-lists are created in the constructor and share the
 * caller's message box list. The condition and both branches are read from the same IF element:
 * the condition list reads that element itself, and the THEN and ELSE children fill the two
 * command lists. The object can also copy itself from another IF, pass the article tree down to
 * its sub-lists, and write itself back out as indented XML or as debug text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using HelperClassen.XML_Article;
using WPFFramework.HelperClassen;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_IFOperation : XMLLogic_BasisOperation, XMLLogic_IRunableOperation
    {
        #region Member
        /// <summary>
        /// Condition evaluated by Run, via GetResult.
        /// </summary>
        private XMLLogic_LogicOperationList m_pIFTerm;
        /// <summary>
        /// Commands run when the condition is true.
        /// </summary>
        private XMLLogic_CommandOperationList m_pThen;
        /// <summary>
        /// Commands run when the condition is false; it may stay empty.
        /// </summary>
        private XMLLogic_CommandOperationList m_pElse;

        #endregion


        #region Konstruktor / Destruktor
        public  XMLLogic_IFOperation (XMLLogic_MessageBoxList pMessageBoxList)
            : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_IF;
            m_pIFTerm = new XMLLogic_LogicOperationList(pMessageBoxList);
            m_pThen = new XMLLogic_CommandOperationList(pMessageBoxList);
            m_pElse = new XMLLogic_CommandOperationList(pMessageBoxList);
        }
        /// <summary>
        /// Empties the three sub-lists and drops the references when the object is finalized.
        /// </summary>
        ~XMLLogic_IFOperation()
        { 
            if (m_pIFTerm!=null)
            {
                m_pIFTerm.AllDelete();
                m_pIFTerm = null;
            }
            if (m_pThen != null)
            {
                m_pThen.AllDelete();
                m_pThen = null;
            }
            if (m_pElse != null)
            {
                m_pElse.AllDelete();
                m_pElse = null;
            }
        }
        #endregion

        #region Methode

        /// <summary>
        /// Calls GetResult on the condition exactly once and runs only the chosen branch. The
        /// result is that branch's Run result, so an empty branch yields true. If the condition
        /// list is null, neither branch runs and true is returned.
        /// </summary>
        public virtual bool Run()
        {
            bool bResult = true;

            if (m_pIFTerm != null)
            {
                if (m_pIFTerm.GetResult())
                {
                    bResult = m_pThen.Run() && bResult;
                }
                else
                {
                    bResult = m_pElse.Run() && bResult;
                }
            }
            return bResult;
        }
        /// <summary>
        /// A null tree changes nothing. Otherwise the tree goes to the condition and to both
        /// branches, so operators in any of them can resolve their values.
        /// </summary>
        public override void InitializeProperty(XMLArticleFolderTree pTree)
        {
            if (pTree != null)
            {
                if (m_pIFTerm != null)
                {
                    m_pIFTerm.InitializeProperty(pTree);
                }
                if (m_pElse != null)
                {
                    m_pElse.InitializeProperty(pTree);
                }
                if (m_pThen != null)
                {
                    m_pThen.InitializeProperty(pTree);
                }
            }
        }
        /// <summary>
        /// Copies only when the source really is an XMLLogic_IFOperation; any other operation type
        /// is ignored without an error. The sub-lists are filled through their own CopyFrom, so
        /// this object keeps its own list instances.
        /// </summary>
        public override void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            XMLLogic_IFOperation pNewSource = pSource as XMLLogic_IFOperation;
            
            if (pSource!=null && pNewSource!=null)
            {
                base.CopyFrom(pSource);

                if (m_pIFTerm != null)
                {
                    m_pIFTerm.CopyFrom(pNewSource.m_pIFTerm);
                }
                if (m_pThen != null)
                {
                    m_pThen.CopyFrom(pNewSource.m_pThen);
                }
                if (m_pElse != null)
                {
                    m_pElse.CopyFrom(pNewSource.m_pElse);
                }
            }
        }
        /// <summary>
        /// Each nested level adds one tab to strVersatz. For example, with an empty indent the
        /// output is "&lt;IF&gt;", the condition at one tab, "&lt;THEN&gt;", the THEN commands at
        /// one tab, "&lt;/THEN&gt;", and finally "&lt;/IF&gt;", each on its own line.
        /// </summary>
        public override string GetLogicAsXML(string strVersatz)
        {
            string strResult=string.Empty;
            string strZeile=string.Empty;

            strResult = string.Format("{0}<{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_IF);
            if (m_pIFTerm != null)
            {
                strResult += m_pIFTerm.GetLogicAsXML(strVersatz + "\t");
            }
            strZeile = string.Format("{0}<{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_THEN);
            strResult += strZeile;
            if (m_pThen != null)
            {
                strResult += m_pThen.GetLogicAsXML(strVersatz + "\t");
            }
            strZeile = string.Format("{0}</{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_THEN);
            strResult += strZeile;
            // The ELSE block is written only when it holds at least one command. An IF without
            // ELSE therefore reads back in with an empty ELSE list, which runs to true.
            if (m_pElse != null && m_pElse.GetCount() > 0)
            {
                strZeile = string.Format("{0}<{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_ELSE);
                strResult += strZeile;
                strResult += m_pElse.GetLogicAsXML(strVersatz + "\t");
                strZeile = string.Format("{0}</{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_ELSE);
                strResult += strZeile;
            }
            strZeile = string.Format("{0}</{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_IF);
            strResult += strZeile;

            return strResult;
        }
        /// <summary>
        /// Unlike the XML output, the debug text lists an ELSE header even when that branch is
        /// empty.
        /// </summary>
        public override string GetDebugString(string strEinrueckung)
        {
            string strResult=string.Empty;
            string strZeile=string.Empty;

            strResult=base.GetDebugString(strEinrueckung);

            strZeile=string.Format("{0}IF\n",strEinrueckung);
            strResult += strZeile;
            if (m_pIFTerm!=null)
            {
                strResult+=m_pIFTerm.GetDebugString(strEinrueckung+"\t");
            }
            
            if (m_pThen!=null)
            {
                strZeile=string.Format("{0}THEN\n",strEinrueckung);
                strResult += strZeile;
                strResult+=m_pThen.GetDebugString(strEinrueckung+"\t");
            }
            if (m_pElse!=null)
            {
                strZeile=string.Format("{0}ELSE\n",strEinrueckung);
                strResult += strZeile;
                strResult+=m_pElse.GetDebugString(strEinrueckung+"\t");
            }

            return strResult;
        }
        /// <summary>
        /// Returns true only for a non-null node whose condition reads successfully and which has
        /// at least one THEN child. All three sub-lists are cleared first, so a failed read leaves
        /// no stale items behind. A null node returns false without clearing anything.
        /// </summary>
        public virtual bool ReadFromXML(XNode xmlNode)
        {
            bool bResult=false;
            bool bThenFound=false;
            string strTagName=string.Empty;
            if (xmlNode!=null)
            {
                if (m_pIFTerm==null || m_pThen==null || m_pElse==null)
                {
                    return false;
                }
                m_pIFTerm.AllDelete();
                m_pThen.AllDelete();
                m_pElse.AllDelete();
                // The whole IF element, not a single child, is handed to the condition list. That
                // list reads its terms from the same children that are scanned below for THEN and
                // ELSE.
                if (m_pIFTerm.ReadFromXML(xmlNode))
                {
                    IEnumerable<XNode> childs = ((XElement)xmlNode).Nodes();
                    if (childs.HasNodeChilds())
                    {
                        foreach (XNode pChild in childs)
                        {
                            if (pChild.NodeType == XmlNodeType.Element)
                            {
                                strTagName = ((XElement)pChild).Name.LocalName.HochKommasLoeschen();
                                if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_THEN, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    // The branch's read result is ignored; only the presence of
                                    // the tag counts. Each read clears the list first, so if THEN
                                    // appears twice, only the last one is kept; the same holds for
                                    // ELSE.
                                    m_pThen.ReadFromXML(pChild);
                                    bThenFound=true;
                                }
                                if (String.Compare(strTagName, XMLLogicConstant.IMOS_XML_LOGIC_ELSE, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
			                        m_pElse.ReadFromXML(pChild);
                                }
                            }
                        }
                    }
                    // A missing THEN reports a translated error and leaves the result false, even
                    // though the condition and any ELSE have already been read in.
                    if (bThenFound)
                    { 
                        bResult=true;
                    }
                    else
                    {
                        string strError=Translation.Translate(20026, "THEN - Tag wurde nicht gefunden !");
                        AccErrorHandling.GetErrorHandling().ErrorHandler(strError, ERROR_TYPE.ERRORTYPE_ISSUE);
                    }
                }
            }
            return bResult;
        }
        #endregion

    }//XMLLogic_IFOperation

}//HelperClassen.XML_Logic
