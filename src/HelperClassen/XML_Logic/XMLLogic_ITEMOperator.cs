/*
 * Holds an item name, parsed from the bracket text by CreateFromText, and returns that name
 * unchanged as its value.
 */
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_ITEMOperator : XMLLogic_BasisOperator
    {
        string m_strItemName;

        public XMLLogic_ITEMOperator()
        {
            OperatorType = OPERATOR_TYPE.OT_ITEM;
        }

        ~XMLLogic_ITEMOperator()
        {
        }

        protected override string GetValue()
        {
            // Null until CreateFromText has run.
            return m_strItemName;
        }

        public override void CreateFromText(string strText)
        {
            m_strItemName = strText.GibTextInDerKlammern(0, false);
        }
    }
}
