/*
 * Top-level entry point for a block of XML logic. It owns one message box list and one command
 * list that shares it, so LIBRARY entries read anywhere in the commands land in the same place.
 * The expected order of use is: read the logic, hand over the article tree with
 * InitializeProperty, then call Run. Run executes the commands only when a tree is set and either
 * the tree reports changes or the run is forced. Errors are cleared at the start of each run and
 * shown afterwards when ShowError is true.
 */
using System.Xml.Linq;
using WPFFramework.HelperClassen;
using HelperClassen;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_Manager : XMLLogic_IRunableOperation
    {
        #region Member
        private XMLLogic_CommandOperationList m_pLogicList;
        private XMLArticleFolderTree m_pTree;
        private XMLLogic_MessageBoxList m_pMessageBoxList;
        #endregion

        #region Properties
        /// <summary>
        /// When true (the default), Run displays any errors collected during the run.
        /// </summary>
        public bool ShowError
		{
			get
			{
				return m_bShowError;
			}
			set
			{
				m_bShowError = value;
			}
		}

        private bool m_bShowError=true;

        #endregion

        #region Konstruktor / Destruktor

        public XMLLogic_Manager()
        {
            m_pMessageBoxList = new XMLLogic_MessageBoxList();
            m_pLogicList = new XMLLogic_CommandOperationList(m_pMessageBoxList);
            m_pTree = null;
        }
        ~XMLLogic_Manager()
        {
            AllDelete();
            m_pLogicList = null;
            m_pMessageBoxList = null;
        }
        #endregion

        #region Methode
        /// <summary>
        /// Replaces the command list with the children of xmlNode. It returns false for a null node
        /// or a failed read. LIBRARY children fill the message box list, which is not cleared here.
        /// </summary>
        public virtual bool ReadLogicFromXML(XNode xmlNode)
        {
            bool bResult=false;
            if (xmlNode!=null && m_pLogicList!=null)
            {
                bResult = m_pLogicList.ReadFromXML(xmlNode);
            }
            return bResult;
        }
        public virtual string GetDebugString(string strEinrueckung)
        {
            string strResult=string.Format ("{0}<LOGIC MANAGER>\n",strEinrueckung);
            if (m_pLogicList!=null)
            {
                strResult+=m_pLogicList.GetDebugString(strEinrueckung+"\t");
            }

            return strResult;
        }
        public void AllDelete()
        {
            if (m_pLogicList != null)
            {
                m_pLogicList.AllDelete();
            }
            if (m_pMessageBoxList != null)
            {
                m_pMessageBoxList.AllDelete();
            }
        }
        /// <summary>
        /// The tree is stored for Run even when it is null, and a null tree makes Run do nothing.
        /// The tree is only forwarded to the commands present at call time, so this should follow
        /// ReadLogicFromXML.
        /// </summary>
        public virtual void InitializeProperty(XMLArticleFolderTree pTree)
        {
            m_pTree = pTree;
            if (pTree != null && m_pLogicList != null)
            {
                m_pLogicList.InitializeProperty(pTree);
            }
        }
        /// <summary>
        /// Copies the error flag, the message boxes and the commands. The tree is reset to null, so
        /// the copy will not run until InitializeProperty is called on it.
        /// </summary>
        public virtual void CopyFrom(XMLLogic_Manager pSource)
        {
            if (pSource!=null && m_pLogicList!=null)
            {
                m_bShowError = pSource.m_bShowError;
                m_pMessageBoxList.CopyFrom(pSource.m_pMessageBoxList);
                m_pLogicList.CopyFrom(pSource.m_pLogicList);
                m_pTree = null;
            }
        }
        /// <summary>
        /// The message boxes are written before the commands, both at the same indent, and the two
        /// texts are simply joined.
        /// </summary>
        public virtual string GetLogicAsXML(string strVersatz)
        {
            string strResult = string.Empty;

            if (m_pMessageBoxList != null)
            {
                strResult = m_pMessageBoxList.GetLogicAsXML(strVersatz);
            }

            if (m_pLogicList!=null)
            {
                strResult+=m_pLogicList.GetLogicAsXML (strVersatz);
            }
            
            return strResult;
        }
        public virtual bool Run()
        {
            return Run(false);
        }
        /// <summary>
        /// Returns true when nothing ran. When the commands do run, the result is true only if
        /// every command list item succeeded. Errors are cleared first, so the error display after
        /// the run shows only errors from this run.
        /// </summary>
        public virtual bool Run(bool force)
        {
            AccErrorHandling.GetErrorHandling().ClearErrors();
            bool bResult = true;
            if (m_pLogicList != null && m_pTree!=null)
            {
                if (m_pTree.Changed || force)
                {
                    bResult = m_pLogicList.Run() && bResult;
                }
            }

            if (AccErrorHandling.GetErrorHandling().ErrorCount() > 0 && m_bShowError)
            {
                AccErrorHandling.GetErrorHandling().ShowErrors("");
            }

            return bResult;
        }
        #endregion
    
    }//XMLLogic_Manager

}//HelperClassen.XML_Logic
