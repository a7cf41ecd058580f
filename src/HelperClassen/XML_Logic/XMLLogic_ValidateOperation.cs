/*
 * Validation entry kept in command lists under LCT_VALIDATE. Reading accepts any node and stores
 * nothing. Running always returns false, so any command list containing one returns false.
 */
using System.Xml.Linq;
using System.Collections.Generic;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_ValidateOperation : XMLLogic_BasisOperation, XMLLogic_IRunableOperation
    {
        #region Member
        private List<XMLLogic_BasisOperator> m_pOperatorList;
        #endregion

        #region Konstruktor / Destruktor

        public XMLLogic_ValidateOperation(XMLLogic_MessageBoxList pMessageBoxList)
            : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_VALIDATE;
            m_pOperatorList = new List<XMLLogic_BasisOperator>();
        }
        ~XMLLogic_ValidateOperation()
        {
            AllDelete();
            if (m_pOperatorList != null)
            {
                m_pOperatorList.Clear();
                m_pOperatorList = null;
            }
        }
        #endregion

        #region Methode

        /// <summary>
        /// Only empties the operator list; nothing in this class adds operators to it.
        /// </summary>
        public virtual void AllDelete()
        {
            if (m_pOperatorList != null)
            {
                m_pOperatorList.Clear();
            }
        }
        public virtual bool ReadFromXML(XNode xmlNode)
        {
            return true;
        }
        /// <summary>
        /// Because XMLLogic_CommandOperationList combines results with "&amp;&amp;", this false
        /// result makes the enclosing list's Run return false. The list's other items still run.
        /// </summary>
        public virtual bool Run()
        {
            return false;
        }
        #endregion

    }//XMLLogic_ValidateOperation

}//HelperClassen.XML_Logic
