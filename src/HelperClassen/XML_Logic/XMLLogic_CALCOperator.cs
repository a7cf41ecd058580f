/*
 * Evaluates an arithmetic CALC formula whose operands are field references. CreateFromText takes
 * the formula text and CreateModifyFormula scans it for the FIELD keyword, cutting each reference
 * out up to its nearest value suffix, parsing it into an XMLLogic_FIELDOperator and replacing it
 * with a short name F0, F1, … held in m_pOperatorList. InitializeProperty passes the article tree
 * on to those field operators. GetValue substitutes each operator's Value back into the reduced
 * formula and hands it to the math parser. Parse and evaluation failures are reported through the
 * shared error handler rather than thrown.
 */
using System;
using System.Collections.Generic;
using imos.MathParser;
using WPFFramework.HelperClassen;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_CALCOperator : XMLLogic_BasisOperator
    {
        #region Member
        /// <summary>
        /// Formula as given after the CALC keyword is stripped, or the whole input text; error
        /// messages quote it.
        /// </summary>
        string m_strOriginalFormula = string.Empty;
        /// <summary>
        /// The same formula with every field reference replaced by its generated name, e.g.
        /// FIELD(...).MIN + 2 becomes F0 + 2.
        /// </summary>
        string m_strModifyFormula = string.Empty;
        /// <summary>
        /// Maps each generated name F0..Fn-1 to its field operator; GetValue depends on these names
        /// being contiguous from F0.
        /// </summary>
        Dictionary<string, XMLLogic_BasisOperator> m_pOperatorList = new Dictionary<string, XMLLogic_BasisOperator>();
        #endregion
        #region Konstruktion / Destruktion
        public XMLLogic_CALCOperator ()
            :base()
        {
            OperatorType = OPERATOR_TYPE.OT_CALC;
        }

        ~XMLLogic_CALCOperator()
        {
            // Only empties the dictionary; the field operators themselves are not disposed here.
            AllDelete();
            m_pOperatorList = null;
        }

        public void AllDelete()
        {
            if (m_pOperatorList != null)
            {
                m_pOperatorList.Clear();
            }
        }
        #endregion
        /// <summary>
        /// Rebuilds m_strModifyFormula from m_strOriginalFormula and appends one operator per
        /// distinct field reference to m_pOperatorList.
        /// </summary>
        void CreateModifyFormula()
        {
            int iPos = -1;
            string strModifyFormula = m_strOriginalFormula;
            string strFieldDef;
            string strNameOperator;
            XMLLogic_FIELDOperator pFieldOperator = null;
            int iCount = 0;

            // The search always restarts at the beginning, because every reference already handled
            // has been replaced by a name that no longer contains the keyword.
            iPos = strModifyFormula.IndexOf(XMLLogicConstant.IMOS_XML_LOGIC_FIELD, StringComparison.InvariantCultureIgnoreCase);
            while (iPos != -1)
            {
                strFieldDef = GetFieldDef(strModifyFormula, iPos);
                pFieldOperator = new XMLLogic_FIELDOperator ();
                pFieldOperator. CreateFromText(strFieldDef);
                // Names come from a running counter, so the first reference becomes F0, the second
                // F1, and so on.
                strNameOperator = "F" + iCount++;
                // Dictionary.Add throws ArgumentException if the name already exists, for example
                // when the list still holds entries from an earlier parse; CreateFromText's catch
                // then reports it.
                m_pOperatorList.Add (strNameOperator, pFieldOperator);
                // Replace changes every identical occurrence, so a field written twice in the
                // formula maps to one operator and one name.
                strModifyFormula = strModifyFormula.Replace(strFieldDef, strNameOperator);
                iPos = strModifyFormula.IndexOf(XMLLogicConstant.IMOS_XML_LOGIC_FIELD, StringComparison.InvariantCultureIgnoreCase);
            }
            m_strModifyFormula = strModifyFormula;
        }

        /// <summary>
        /// Returns the text from iPos up to and including the nearest ".VALUE", ".MIN", ".MAX" or
        /// ".LAST" after iPos. If none is found, it reports an error and returns an
        /// empty string.
        /// </summary>
        string GetFieldDef(string strText, int iPos)
        {
            string strTemp = string.Empty;
            string strRet = string.Empty;
            int iPosEnd;
            // Returns an empty string when the keyword does not actually start at iPos.
            if (string.Compare(strText.Substring(iPos, XMLLogicConstant.IMOS_XML_LOGIC_FIELD.Length), XMLLogicConstant.IMOS_XML_LOGIC_FIELD, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                // The suffix is searched from iPos up to the nearest suffix, so it belongs to the
                // FIELD keyword at iPos.
                int iLen = NextSuffixEnd(strText, iPos) - iPos;
                iPosEnd = strText.IndexOf("." + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_VALUE, iPos, iLen, StringComparison.InvariantCultureIgnoreCase);
                if (iPosEnd != -1)
                {
                    // Example: keyword at iPos 0 and ".VALUE" found at 8 gives length 8 - 0 + 5 +
                    // 1 = 14, so the dot and suffix are included.
                    strRet = strText.Substring(iPos, iPosEnd - iPos + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_VALUE.Length+1);    //+1 wg. "." bzw. "."
                }
                else
                {
                    iPosEnd = strText.IndexOf("." + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MIN, iPos, iLen, StringComparison.InvariantCultureIgnoreCase);
                    if (iPosEnd != -1)
                    {
                        strRet = strText.Substring(iPos, iPosEnd - iPos + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MIN.Length+ 1);    //+1 wg. "." bzw. "."
                    }
                    else
                    {
                        iPosEnd = strText.IndexOf("." + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MAX, iPos, iLen, StringComparison.InvariantCultureIgnoreCase);
                        if (iPosEnd != -1)
                        {
                            strRet = strText.Substring(iPos, iPosEnd - iPos + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MAX.Length+ 1);    //+1 wg. "." bzw. "."
                        }
                        else
                        {
                            iPosEnd = strText.IndexOf("." + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_LAST, iPos, iLen, StringComparison.InvariantCultureIgnoreCase);
                            if (iPosEnd != -1)
                            {
                                strRet = strText.Substring(iPos, iPosEnd - iPos + XMLLogicConstant.IMOS_XML_LOGIC_FIELD_LAST.Length + 1);    //+1 wg. "." bzw. "."
                            }
                            else
                            {
                                // Reached when no suffix exists within the window; the empty
                                // return value is passed back to CreateModifyFormula.
                                string strErrorText = "FIELD - Parameter in der Formel ({0}) ist falsch !";
                                strErrorText = WPFFramework.HelperClassen.Translation.Translate(20017, strErrorText);
                                strTemp = string.Format(strErrorText, m_strOriginalFormula);
                                WPFFramework.HelperClassen.AccErrorHandling.GetErrorHandling().ErrorHandler(strTemp, ERROR_TYPE.INDIFFERENT_ERROR);
                            }
                        }
                    }
                }

            }

            return strRet;
        }

        /// <summary>
        /// Gives the exclusive end index of the earliest of the four suffixes at or after iPos, or
        /// the text length if none occurs. Example: with ".MIN" at 8 and ".VALUE" at 25, the result
        /// is 8 + 3 + 1 = 12, so a later field's ".VALUE" stays outside GetFieldDef's window.
        /// </summary>
        private static int NextSuffixEnd(string strText, int iPos)
        {
            int iEnd = strText.Length;
            foreach (string strSuffix in new string[] { XMLLogicConstant.IMOS_XML_LOGIC_FIELD_VALUE, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MIN, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MAX, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_LAST })
            {
                int iFound = strText.IndexOf("." + strSuffix, iPos, StringComparison.InvariantCultureIgnoreCase);
                if (iFound != -1 && iFound + strSuffix.Length + 1 < iEnd)
                    iEnd = iFound + strSuffix.Length + 1;
            }
            return iEnd;
        }


        #region Geerbt
        public override void InitializeProperty(ref XMLArticleFolderTree pTree)
        {
            XMLLogic_BasisOperator pDefOperator = null;

            // Does nothing when no tree is given.
            if (pTree != null && m_pOperatorList != null)
            {
                foreach (KeyValuePair<string, XMLLogic_BasisOperator> pair in m_pOperatorList)
                {
                    pDefOperator = pair.Value;
                    if (pDefOperator != null)
                        pDefOperator.InitializeProperty(ref pTree);
                }
            }
        }

        public override void CreateFromText(string strText)
        {
            int iPos = -1;

            try
            {
                m_strOriginalFormula = string.Empty;
                //CALC
                iPos = strText.IndexOf(XMLLogicConstant.IMOS_XML_LOGIC_CALC);
                if (iPos != -1)
                    m_strOriginalFormula = strText.GibTextInDerKlammern(iPos, false);

                // Without a CALC keyword, or with an empty extraction, the whole input is treated
                // as the formula.
                if (m_strOriginalFormula.Length == 0)
                    m_strOriginalFormula = strText;

                CreateModifyFormula();
            }
            catch
            {
                // Any exception from extraction or from building the reduced formula lands here,
                // and m_pOperatorList may already hold some operators.
                string strError = string.Format(Translation.Translate(20019, m_strOriginalFormula), m_strOriginalFormula);
                AccErrorHandling.GetErrorHandling().ErrorHandler(strError, ERROR_TYPE.STRUCTURE_ERROR);
            }
        }
        protected override string GetValue()
        {
            string strRet = string.Empty;
            string strTemp = string.Empty;
            string strName = string.Empty;
            string strFormula = string.Empty;
            imos.MathParser.Parser pMathParser = new Parser();
            XMLLogic_BasisOperator pDefOperator = null;

            strFormula = this.m_strModifyFormula;
            // Runs from the highest index down so that F1 is not replaced inside F10 before F10
            // itself. With 11 operators, F10 is substituted first.
            for (int i = m_pOperatorList.Count - 1; i >= 0; i--)
            {
                strName = "F" + i;
                // Throws KeyNotFoundException if a name in the range is missing.
                pDefOperator = m_pOperatorList[strName];
                if (pDefOperator != null)
                {
                    if (pDefOperator.Value != null && pDefOperator.Value.Length > 0)
                        strFormula = strFormula.Replace(strName, (Convert.ToDouble(pDefOperator.Value, System.Globalization.NumberFormatInfo.InvariantInfo)).ToString());
                    else
                    {
                        // An empty field value is reported, and its name is left unchanged in the
                        // formula text handed to the parser.
                        string strErrorText = "Formel \"{0}\" ist fehlerhaft !\r\nDer Inhalt des Feldes {1} darf nicht leer sein !";
                        strErrorText = WPFFramework.HelperClassen.Translation.Translate(20018, strErrorText);
                        strTemp = string.Format(strErrorText, m_strOriginalFormula, pDefOperator.GetName());
                        WPFFramework.HelperClassen.AccErrorHandling.GetErrorHandling().ErrorHandler(strTemp, ERROR_TYPE.STRUCTURE_ERROR);
                    }
                }
            }

            // Every '.' still in the formula becomes ',' before parsing, including any '.'
            // produced by the number formatting above.
            strFormula =strFormula .Replace( '.', ',');
            if (pMathParser.Evaluate(strFormula) == true)
            {
                // The parser result is formatted with the current culture; when evaluation fails,
                // an empty string is returned after the error report.
                strRet = string.Format("{0}", pMathParser.Result);
            }
            else
            {
                string strErrorText = "Formel \"{0}\" ist fehlerhaft !";
                strErrorText = WPFFramework.HelperClassen.Translation.Translate(20019, strErrorText);
                strTemp = string.Format(strErrorText, m_strOriginalFormula);
                WPFFramework.HelperClassen.AccErrorHandling.GetErrorHandling().ErrorHandler(strTemp, ERROR_TYPE.STRUCTURE_ERROR);
            }

            return strRet;
        }

        #endregion
    }
}
