/*
 * Represents one comparison element: its tag name chooses the test (equal, not equal, less,
 * greater or their inclusive forms), and two attributes give the left and right expressions.
 * ReadFromXML maps the tag to an operation type and passes the attribute texts to SetExpr1 and
 * SetExpr2. Those setters keep the text and build an operator object from it. InitializeProperty
 * hands the article tree to both operators, and GetResult then reads their Value strings. When
 * both values parse as numbers it compares with a tolerance; otherwise it compares text
 * case-insensitively. GetLogicAsXML writes the element back from the stored expression texts.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using WPFFramework.HelperClassen;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    /// <summary>
    /// Klasse fuer die Bearbeitung von Test - Operationen :
    /// Die Operation besteht aus Element - Zeile in XML
    /// Diese Funktionen testen Pointer auf NULL und pruefen über XML-Element-Namen ob die
    /// richtige Funktion für XML-Daten geladen wurde.
    /// </summary>
    public class XMLLogic_BasisLogicOperation : XMLLogic_BasisOperation
    {
        /// <summary>
        /// Operators built from the expression texts. An operator is null when its text was empty
        /// or named a MESSAGEBOX that the library list does not contain.
        /// </summary>
        private XMLLogic_BasisOperator m_pOperator1 = null;
        private XMLLogic_BasisOperator m_pOperator2 = null;

        public XMLLogic_BasisOperator Expr1Operator
        {
            get { return m_pOperator1; }
        }

        public XMLLogic_BasisOperator Expr2Operator
        {
            get { return m_pOperator2; }
        }

        /// <summary>
        /// Expression texts as stored after HochKommasLoeschen. CopyFrom and GetLogicAsXML use
        /// these texts, not the operator objects.
        /// </summary>
        private string m_strExpr1 = string.Empty;
        private string m_strExpr2 = string.Empty;

        public XMLLogic_BasisLogicOperation(XMLLogic_MessageBoxList pMessageBoxList)
          : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_BASIS_LOGIC;
        }

        ~XMLLogic_BasisLogicOperation()
        {
            m_pOperator1 = null;
            m_pOperator2 = null;
        }

        /// <summary>
        /// Maps a tag name to an operation type, ignoring case. Equal and not-equal each accept two
        /// spellings, and an unknown name gives LOT_NONE.
        /// </summary>
        private LOGIC_OPERATION_TYPE GetOperationTypeFromText(string strType)
        {
            LOGIC_OPERATION_TYPE Logik_Operation = LOGIC_OPERATION_TYPE.LOT_NONE;

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_EQ, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_EQ;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_EQUAL, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_EQ;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_NEQ, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_NEQ;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_NOTEQUAL, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_NEQ;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_LT, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_LT;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_GT, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_GT;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_LTEQ, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_LTEQ;
            }

            if (string.Compare(strType, XMLLogicConstant.IMOS_XML_LOGIC_GTEQ, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return LOGIC_OPERATION_TYPE.LOT_GTEQ;
            }

            return Logik_Operation;
        }

        /// <summary>
        /// Rebuilds both operators from the source's expression texts, so the copy gets its own
        /// operator objects rather than sharing the source's.
        /// </summary>
        public override void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            XMLLogic_BasisLogicOperation pLogicSource = pSource as XMLLogic_BasisLogicOperation;

            if (pSource != null)
            {
                base.CopyFrom(pSource);
                SetExpr1(pLogicSource.m_strExpr1);
                SetExpr2(pLogicSource.m_strExpr2);
            }
        }

        /// <summary>
        /// Nach dem Aufruf der Methode sind die Operator-Eigenschaften gesetzt
        /// <Logik_Operator ... />
        /// befuellt anhand der xmlNode die Logik-Operation
        /// </summary>
        /// <param name="xmlNode">XML-Node mit allen Informationen</param>
        /// <returns>true : Operation erfolgreich geladen</returns>
        public virtual bool ReadFromXML(XNode xmlNode)
        {
            string strName = string.Empty;
            bool hasError = false;

            // Starts as LOT_NOT. A skipped or rejected node is left with this type, and this
            // class's GetResult evaluates it as false.
            OperationType = LOGIC_OPERATION_TYPE.LOT_NOT;

            if (xmlNode != null)
            {
                // Comment and text nodes are skipped without a message and return false. Any other
                // node is cast to an element to read its name.
                if (xmlNode.NodeType != XmlNodeType.Comment && xmlNode.NodeType != XmlNodeType.Text)
                {
                    // The element name passes through HochKommasLoeschen before the lookup. Each
                    // attribute value below gets the same treatment.
                    strName = ((XElement)xmlNode).Name.LocalName.HochKommasLoeschen();
                    LOGIC_OPERATION_TYPE enumOperationType = GetOperationTypeFromText(strName);

                    // An unknown tag name is reported as info with that name, and the method
                    // returns false.
                    if (enumOperationType != LOGIC_OPERATION_TYPE.LOT_NONE)
                    {
                        OperationType = enumOperationType;

                        if (xmlNode.NodeType == XmlNodeType.Element)
                        {
                            // Attribute names are matched ignoring case and other attributes are
                            // ignored. A missing attribute leaves that expression unchanged.
                            foreach (XAttribute xAttr in ((XElement)xmlNode).Attributes())
                            {
                                if (string.Compare(xAttr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_PARAM_EXPR1, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    strName = xAttr.Value.HochKommasLoeschen();
                                    SetExpr1(strName);
                                }

                                if (string.Compare(xAttr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_PARAM_EXPR2, StringComparison.InvariantCultureIgnoreCase) == 0)
                                {
                                    strName = xAttr.Value.HochKommasLoeschen();
                                    SetExpr2(strName);
                                }
                            }

                            // True means the element was recognised and read, even when one or
                            // both expression attributes were absent.
                            hasError = true;
                        }
                    }
                    else
                    {
                        string strTmp = "Falscher logischer Operator ({0}) !";
                        strTmp = Translation.Translate(20020, strTmp);
                        strTmp = string.Format(strTmp, strName);

                        // logischer Operator {0} falsch !
                        AccErrorHandling.GetErrorHandling().ErrorHandler(strTmp, ERROR_TYPE.INFO);
                    }
                }
            }

            return hasError;
        }

        /// <summary>
        /// Passes the tree to each operator that exists. With a null tree nothing happens.
        /// </summary>
        public override void InitializeProperty(XMLArticleFolderTree pTree)
        {
            if (pTree != null)
            {
                if (m_pOperator1 != null)
                {
                    m_pOperator1.InitializeProperty(ref pTree);
                }

                if (m_pOperator2 != null)
                {
                    m_pOperator2.InitializeProperty(ref pTree);
                }
            }
        }

        /// <summary>
        /// Anzeige der gelesenen Elemente zum Debuggen
        /// </summary>
        public override string GetDebugString(string strEinrueckung)
        {
            string all = string.Empty;
            string strTmp = string.Empty;

            string strText = base.GetDebugString(strEinrueckung);

            // Shows the stored expression texts, not the operators' values, after the base header.
            strTmp = string.Format("{0}expr1 = \"{1}\" expr2=\"{2}\"\n", strEinrueckung, m_strExpr1, m_strExpr2);

            return strText + strTmp;
        }

        public override string GetLogicAsXML(string strVersatz)
        {
            string strTmp = string.Empty;
            string strTag = string.Empty;

            // Each type is written with its first spelling. A type with no case here, such as
            // LOT_NOT or LOT_NONE, leaves the tag name empty.
            switch (m_OperationType)
            {
                case LOGIC_OPERATION_TYPE.LOT_EQ:
                    strTag = XMLLogicConstant.IMOS_XML_LOGIC_EQ;
                    break;
                case LOGIC_OPERATION_TYPE.LOT_NEQ:
                    strTag = XMLLogicConstant.IMOS_XML_LOGIC_NEQ;
                    break;
                case LOGIC_OPERATION_TYPE.LOT_LT:
                    strTag = XMLLogicConstant.IMOS_XML_LOGIC_LT;
                    break;
                case LOGIC_OPERATION_TYPE.LOT_GT:
                    strTag = XMLLogicConstant.IMOS_XML_LOGIC_GT;
                    break;
                case LOGIC_OPERATION_TYPE.LOT_LTEQ:
                    strTag = XMLLogicConstant.IMOS_XML_LOGIC_LTEQ;
                    break;
                case LOGIC_OPERATION_TYPE.LOT_GTEQ:
                    strTag = XMLLogicConstant.IMOS_XML_LOGIC_GTEQ;
                    break;
                default:
                    break;
            }

            // SecurityElement.Escape keeps quotes, ampersands and angle brackets in the
            // expressions valid inside the attribute values.
            strTmp = string.Format("{0}<{1} {2}=\"{3}\" {4}=\"{5}\" />\n", strVersatz, strTag, XMLLogicConstant.IMOS_XML_LOGIC_PARAM_EXPR1, System.Security.SecurityElement.Escape(m_strExpr1),
                XMLLogicConstant.IMOS_XML_LOGIC_PARAM_EXPR2, System.Security.SecurityElement.Escape(m_strExpr2));

            return strTmp;
        }

        /// <summary>
        /// Pruefung Ergebnis der logischen Operation unter Verwendung der Operator-Eigenschaften
        /// Es stehen logische kleiner, kleiner gleich, größer, größer gleich, gleich und ungleich
        /// zur Verfügung !
        /// </summary>
        /// <returns>true : logische Operation wahr</returns>
        public override bool GetResult()
        {
            bool bResult = false;

            // Without both operators the result stays false.
            if (m_pOperator1 != null && m_pOperator2 != null)
            {
                string strOpt1 = m_pOperator1.Value;
                string strOpt2 = m_pOperator2.Value;

                Double dwValueOpt1 = 0.0;
                Double dwValueOpt2 = 0.0;

                bool bDecimal = false;

                // A null or empty value on either side makes every test false, not-equal included.
                if (strOpt1 == null || strOpt1.Length == 0 || strOpt2 == null || strOpt2.Length == 0)
                {
                    return false;
                }

                try
                {
                    // Commas become dots before parsing with invariant culture, so "2,5" and "2.5"
                    // both read as 2.5. The text comparisons below also use these replaced
                    // strings.
                    strOpt1 = strOpt1.Replace(",", ".");
                    strOpt2 = strOpt2.Replace(",", ".");

                    bDecimal = Double.TryParse(strOpt1, System.Globalization.NumberStyles.Float,
                        System.Globalization.NumberFormatInfo.InvariantInfo, out dwValueOpt1);
                    // The numeric path is used only when both sides parse. For example, "10"
                    // against "abc" is compared as text.
                    bDecimal = bDecimal && Double.TryParse(strOpt2, System.Globalization.NumberStyles.Float,
                        System.Globalization.NumberFormatInfo.InvariantInfo, out dwValueOpt2);
                }
                catch
                {
                    bDecimal = false;
                }

                switch (m_OperationType)
                {
                    case LOGIC_OPERATION_TYPE.LOT_NONE:
                        bResult = false;
                        break;
                    // Numbers within 0.0001 count as equal; for example, 1.00005 equals 1.0.
                    case LOGIC_OPERATION_TYPE.LOT_EQ:

                        if (bDecimal == false)
                        {
                            // Text equality ignores case, so "Abc" equals "aBC".
                            if (string.Compare(strOpt1, strOpt2, StringComparison.InvariantCultureIgnoreCase) == 0)
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            if (Math.Abs(dwValueOpt1 - dwValueOpt2) <= 0.0001)
                            {
                                bResult = true;
                            }
                        }
                        break;
                    // Not-equal is the exact opposite of the equal test in both modes, with the
                    // same 0.0001 tolerance.
                    case LOGIC_OPERATION_TYPE.LOT_NEQ:

                        if (bDecimal == false)
                        {
                            if (!(string.Compare(strOpt1, strOpt2, StringComparison.InvariantCultureIgnoreCase) == 0))
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            if (Math.Abs(dwValueOpt1 - dwValueOpt2) > 0.0001)
                            {
                                bResult = true;
                            }
                        }
                        break;
                    case LOGIC_OPERATION_TYPE.LOT_LT:

                        if (bDecimal == false)
                        {
                            // If either side is not numeric, ordering is by text. For example,
                            // "10" is less than "9x" because '1' sorts before '9'.
                            if (string.Compare(strOpt1, strOpt2, StringComparison.InvariantCultureIgnoreCase) < 0)
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            // Together the two conditions need dwDif below -0.0001. For example,
                            // 1.0 against 1.00005 gives -0.00005, too close to count as less,
                            // while 1.0 against 2.0 gives -1 and is less.
                            Double dwDif = dwValueOpt1 - dwValueOpt2;

                            if ((Math.Abs(dwDif) > 0.0001) && (dwDif < 0.0001))
                            {
                                bResult = true;
                            }
                        }
                        break;
                    case LOGIC_OPERATION_TYPE.LOT_GT:

                        if (bDecimal == false)
                        {
                            if (string.Compare(strOpt1, strOpt2, StringComparison.InvariantCultureIgnoreCase) > 0)
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            // Greater needs a margin of more than 0.0001, mirroring less-than.
                            if ((dwValueOpt1 - dwValueOpt2) > 0.0001)
                            {
                                bResult = true;
                            }
                        }
                        break;
                    case LOGIC_OPERATION_TYPE.LOT_LTEQ:

                        if (bDecimal == false)
                        {
                            // Text less-or-equal includes case-insensitive equality, so "abc" is
                            // less-or-equal to "ABC".
                            int iCount = string.Compare(strOpt1, strOpt2, StringComparison.InvariantCultureIgnoreCase);

                            if ((iCount == 0) || (iCount < 0))
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            // Together the two tests reduce to dwDif below 0.0001. For example,
                            // 1.00005 against 1.0 gives 0.00005 and still counts, while 1.1
                            // against 1.0 does not.
                            Double dwDif = dwValueOpt1 - dwValueOpt2;
                            if ((Math.Abs(dwDif) < 0.0001) || (dwDif < 0.0001))
                            {
                                bResult = true;
                            }
                        }
                        break;
                    case LOGIC_OPERATION_TYPE.LOT_GTEQ:

                        if (bDecimal == false)
                        {                 
                            int iCount = string.Compare(strOpt1, strOpt2, StringComparison.InvariantCultureIgnoreCase);

                            if ((iCount == 0) || (iCount > 0))
                            {
                                bResult = true;
                            }
                        }
                        else
                        {
                            // Mirrors less-or-equal: dwDif above -0.0001 passes. For example,
                            // 0.99995 against 1.0 gives -0.00005 and counts as greater-or-equal.
                            Double dwDif = dwValueOpt1 - dwValueOpt2;
                            
                            if ((Math.Abs(dwDif) < 0.0001) || (dwDif > 0.0001))
                            {
                                bResult = true;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Erzeugen und Füllen des XML_Logic_BasisOperator anhand des Strings
        /// Hier steht die Zuordnung der Strings mit dem jeweiligen Operator !!!!!!
        /// </summary>
        /// <param name="strOperator">Input-String</param>
        /// <returns>XMLLogic_BasisOperator-Objekt</returns>
        private XMLLogic_BasisOperator CreateOperatorFromText(string strOperator)
        {
            string[] tmpstr;
            XMLLogic_BasisOperator pOper = null;

            strOperator = strOperator.HochKommasLoeschen();

            // Only the text before the first '(' chooses the operator kind. The full text still
            // goes to the chosen operator's CreateFromText.
            tmpstr = strOperator.Split('(');

            // Empty text, or text that starts with '(', gives no operator.
            if (strOperator.Length > 0)
            {
                if (tmpstr[0] != null && tmpstr[0].Length > 0)
                {
                    if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_FIELD, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pOper = new XMLLogic_FIELDOperator();
                    }
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_ART_VAR, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pOper = new XMLLogic_ArtVarOperator();
                    }
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_ITEM, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pOper = new XMLLogic_ITEMOperator();
                    }
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_CALC, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pOper = new XMLLogic_CALCOperator();
                    }
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_BUTTON, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pOper = new XMLLogic_BUTTONOperator();
                    }
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_MESSAGEBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // A MESSAGEBOX operator is a copy of the library entry named inside the
                        // brackets. Without a message box list nothing is created. An unknown name
                        // is reported as info and also gives null.
                        if (m_pMessageBoxList != null)
                        {
                            // The name comes from inside the brackets of the full expression text
                            // via GibTextInDerKlammern.
                            string strName = strOperator.GibTextInDerKlammern(0, false);
                            XMLLogic_MessageBox pMBox = null;

                            pMBox = m_pMessageBoxList.GetMessageBox(strName);

                            if (pMBox != null)
                            {
                                pOper = new XMLLogic_MessageBox();
                                ((XMLLogic_MessageBox)pOper).CopyFrom(pMBox);
                            }
                            else
                            {
                                string strTmp = "MessageBox mit der Namen {0} ist nicht im <LIBRARY> definiert !";
                                strTmp = Translation.Translate(20021, strTmp);
                                strTmp = string.Format(strTmp, strName);

                                AccErrorHandling.GetErrorHandling().ErrorHandler(strTmp, ERROR_TYPE.INFO);
                            }
                        }
                    }
                    else
                    {
                        // die Default-Operation (Eingaben als String)
                        pOper = new XMLLogic_BasisOperator();
                    }

                    if (pOper != null)
                    {
                        // CreateFromText also runs on a message box copy, after CopyFrom, with the
                        // full expression text.
                        pOper.CreateFromText(strOperator);
                    }
                }
            }

            return pOper;
        }

        /// <summary>
        /// Belegung der Property mit Wert
        /// </summary>
        /// <param name="strExpr">Wert für Expr1</param>
        protected void SetExpr1(string strExpr)
        {
            // The operator is rebuilt on every call. Any earlier operator object is dropped, and
            // the new one has not yet received a tree from InitializeProperty.
            m_strExpr1 = strExpr.HochKommasLoeschen();
            m_pOperator1 = CreateOperatorFromText(m_strExpr1);
        }

        /// <summary>
        /// Belegung der Property mit Wert
        /// </summary>
        /// <param name="strExpr">Wert für Expr2</param>
        protected void SetExpr2(string strExpr)
        {
            // Same as SetExpr1 for the right-hand side.
            m_strExpr2 = strExpr.HochKommasLoeschen();
            m_pOperator2 = CreateOperatorFromText(m_strExpr2);
        }
    }
}
