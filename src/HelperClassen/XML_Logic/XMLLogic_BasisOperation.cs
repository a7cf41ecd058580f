/*
 * Base node for logic operations: it holds a class-kind tag and an operation tag, plus a
 * message-box list handed in by the constructor. The virtual members give neutral defaults for
 * overrides to replace: GetResult yields false, GetLogicAsXML yields an empty string and
 * InitializeProperty does nothing. GetDebugString turns the two tags into one readable text line,
 * and CopyFrom takes over both tags and passes the message list on to the list's own copy routine.
 */
using System;
using System.Collections.Generic;

using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_BasisOperation
    {
        // ============================================================================================================
        #region [ Membervariablen ]

        protected XMLLogic_MessageBoxList m_pMessageBoxList = null;

        /// <summary>
        /// Kind of node, set to LCT_BASIS by the constructor; GetDebugString reports it and
        /// CopyFrom copies it.
        /// </summary>
        protected LOGIC_CLASS_TYPE m_ClassType;
        protected LOGIC_OPERATION_TYPE m_OperationType;

        #endregion [ Membervariablen ]
        // ============================================================================================================
        #region [ Properties ]

        public LOGIC_CLASS_TYPE ClassType
        {
            set { m_ClassType = value; }
            get { return m_ClassType; }
        }

        public LOGIC_OPERATION_TYPE OperationType
        {
            set { m_OperationType = value; }
            get { return m_OperationType; }
        }

        #endregion [ Properties ]
        // ============================================================================================================
        #region [ Methoden ]

        // Konstruktor
        //---------------------------------------------------------
        public XMLLogic_BasisOperation(XMLLogic_MessageBoxList pMessageBoxList)
        {
            // A freshly built instance therefore prints as "Basis Operation" with type "NONE"
            // until the properties are changed.
            m_ClassType = LOGIC_CLASS_TYPE.LCT_BASIS;
            m_OperationType = LOGIC_OPERATION_TYPE.LOT_NONE;

            // Only the reference is stored; CopyFrom calls into this list, so it must be non-null
            // before CopyFrom runs with a non-null source.
            m_pMessageBoxList = pMessageBoxList;
        }

        // Destruktor
        //---------------------------------------------------------
        ~XMLLogic_BasisOperation()
        {
        }

        // GetDebugString
        // ------------------------------------------------------------
        public virtual String GetDebugString(String strEinrueckung)
        {
            String strEinrueckungNeu = String.Empty;
            String strClassType = String.Empty;
            String strOperationType = String.Empty;

            // A tag with no matching case leaves strClassType empty, so the output then shows
            // "Class : " with nothing after it; the same holds for the operation switch below.
            switch (m_ClassType)
            {
                case LOGIC_CLASS_TYPE.LCT_BASIS:
                    strClassType = "Basis Operation";
                    break;
                case LOGIC_CLASS_TYPE.LCT_BASIS_LOGIC:
                    strClassType = "Basis Logic Operation";
                    break;
                case LOGIC_CLASS_TYPE.LCT_COMMAND:
                    strClassType = "Basis Command Operation";
                    break;
                case LOGIC_CLASS_TYPE.LCT_LOGIC:
                    strClassType = "Logic Operation";
                    break;
                case LOGIC_CLASS_TYPE.LCT_BASIS_LIST:
                    strClassType = "Basis Operation List";
                    break;
                case LOGIC_CLASS_TYPE.LCT_LOGIC_LIST:
                    strClassType = "Logic Operation List";
                    break;
                case LOGIC_CLASS_TYPE.LCT_COMMAND_LIST:
                    strClassType = "Command Operation List";
                    break;
                case LOGIC_CLASS_TYPE.LCT_IF:
                    strClassType = "IF Operation";
                    break;
            }

            switch (m_OperationType)
            {
                case LOGIC_OPERATION_TYPE.LOT_NONE:
                    strOperationType = "NONE";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_EQ:
                    strOperationType = "EQ";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_NEQ:
                    strOperationType = "NEQ";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_LT:
                    strOperationType = "LT";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_GT:
                    strOperationType = "GT";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_LTEQ:
                    strOperationType = "LTEQ";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_GTEQ:
                    strOperationType = "GTEQ";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_AND:
                    strOperationType = "AND";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_NOT:
                    strOperationType = "NOT";
                    break;
                case LOGIC_OPERATION_TYPE.LOT_OR:
                    strOperationType = "OR";
                    break;
            }

            // Example: with indentation "  ", LCT_IF and LOT_EQ the result is "  Class : IF
            // Operation\t\tTyp : EQ\n"; the trailing newline lets callers append several node
            // lines one after another.
            return String.Format("{0}Class : {1}\t\tTyp : {2}\n", strEinrueckung, strClassType, strOperationType);
        }

        /// <summary>
        /// Empty hook here; the folder tree is ignored at this level.
        /// </summary>
        public virtual void InitializeProperty(XMLArticleFolderTree pTree)
        {
        }

        /// <summary>
        /// A plain base node always evaluates to false.
        /// </summary>
        public virtual Boolean GetResult()
        {
            return false;
        }

        /// <summary>
        /// The base node adds nothing to generated XML; strVersatz is not used here.
        /// </summary>
        public virtual String GetLogicAsXML(String strVersatz)
        {
            return String.Empty;
        }

        public virtual void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            // A null source leaves this object unchanged.
            if (pSource != null)
            {
                m_ClassType = pSource.ClassType;
                m_OperationType = pSource.OperationType;
                // Reads the source's protected list field directly and lets this object's own list
                // do the copying, so both objects keep their separate list instances.
                m_pMessageBoxList.CopyFrom(pSource.m_pMessageBoxList);
            }
        }

        #endregion [ Methoden ]
        // ============================================================================================================
    }
}
