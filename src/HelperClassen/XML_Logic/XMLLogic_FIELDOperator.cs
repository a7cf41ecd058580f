/*
 * Binds a FIELD expression to a named article property and reads or writes one aspect of it,
 * chosen by the word after the first dot. CreateFromText parses the field name, the property kind
 * and, for the three list kinds, a comma-separated argument list; InitializeProperty must then
 * look the name up in the tree. GetValue and SetValue dispatch on the kind, turning flags into
 * "TRUE"/"FALSE" text and reporting misuse, such as MIN on a non-numeric field, through the shared
 * error handler. The list kinds are write-only: writing one recomputes which combobox entries are
 * visible and moves the value onto a visible entry.
 */
using System;
using HelperClassen.XML_Article;
using WPFFramework.HelperClassen;
using System.Collections.Generic;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_FIELDOperator : XMLLogic_BasisOperator
    {
        /// <summary>
        /// Kind of access parsed by CreateFromText; FPT_NONE after parsing means the word was not
        /// recognised, and that has already been reported.
        /// </summary>
        FIELD_PROPERTY_TYPE m_PropertyType;
        /// <summary>
        /// Null until InitializeProperty finds the field name; every read or write while it is null
        /// reports an undeclared field.
        /// </summary>
        XMLArticleProperty m_pProp;
        string m_strFieldName;
        /// <summary>
        /// Combobox entry texts from the ItemList argument, used when the ITEM_LIST kind is
        /// written.
        /// </summary>
        List<string> m_strItemList = new List<string>();
        /// <summary>
        /// Info1 values from the Info1List argument, matched against each entry's GetInfo1 when
        /// written.
        /// </summary>
        List<string> m_strInfo1List = new List<string>();
        /// <summary>
        /// Info2 values from the Info2List argument, matched against each entry's GetInfo2 when
        /// written.
        /// </summary>
        List<string> m_strInfo2List = new List<string>();

        public XMLLogic_FIELDOperator()
        {
            OperatorType = OPERATOR_TYPE.OT_FIELD;
            m_PropertyType = FIELD_PROPERTY_TYPE.FPT_NONE;
            m_pProp = null;
        }

        ~XMLLogic_FIELDOperator()
        {
            if (m_strItemList != null)
            {
                m_strItemList.Clear();
                m_strItemList = null;
            }
        }

        /// <summary>
        /// Returns the parsed field name rather than any other name, so callers see the field this
        /// operator refers to.
        /// </summary>
        public override string GetName()
        {
            return m_strFieldName;
        }

        /// <summary>
        /// Reads one aspect of the bound property as text. MIN and MAX need a numeric parameter,
        /// and the three list kinds are write-only and report an error. FPT_INFO,
        /// FPT_IS_GLOBAL_VISIBLE and FPT_NONE have no case and return an empty string without an
        /// error; every error branch also returns an empty string.
        /// </summary>
        protected override string GetValue()
        {
            string strReturn = string.Empty;
            string strError;
            if (m_pProp != null)
            {
                switch (m_PropertyType)
                {
                    case FIELD_PROPERTY_TYPE.FPT_VALUE:
                        strReturn = m_pProp.Value;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_MIN:
                        // The cast to XMLArticleNumProperty is only reached after this type check;
                        // other types report an error instead.
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_NUM_PARAMETER)
                        {
                            strReturn = ((XMLArticleNumProperty)m_pProp).Min;
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf MIN - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Text - Eingabefeld !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20005, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_MAX:
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_NUM_PARAMETER)
                        {
                            strReturn = ((XMLArticleNumProperty)m_pProp).Max;
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf MAX - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Text - Eingabefeld !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20006, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_IMAGE1:
                        strReturn = m_pProp.Image1;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_IMAGE2:
                        strReturn = m_pProp.Image2;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_VISIBLE:
                        // Flag kinds return the text "TRUE" or "FALSE", the same words SetValue
                        // recognises.
                        strReturn = m_pProp.Visible ? "TRUE" : "FALSE";
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_ACTIVE:
                        strReturn = m_pProp.Active ? "TRUE" : "FALSE";
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_LOCKED:
                        strReturn = m_pProp.Locked ? "TRUE" : "FALSE";
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_CHANGED:
                        // The flag is read before ResetChanged is called, so the returned text
                        // reflects the state before the reset.
                        strReturn = m_pProp.Changed ? "TRUE" : "FALSE";
                        m_pProp.ResetChanged();
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_LAST:
                        strReturn = m_pProp.LastValue;
                        break;
                    // The list kinds only act through SetValue, which uses the lists parsed in
                    // CreateFromText.
                    case FIELD_PROPERTY_TYPE.FPT_ITEM_LIST:
                        {
                            strError = "Auf die Eigenschaft \".ItemList()\" darf nur schreibend zugegriffen werden !";
                            strError = WPFFramework.HelperClassen.Translation.Translate(20007, strError);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_INFO1_LIST:
                        {
                            strError = "Auf die Eigenschaft \".Info1List()\" darf nur schreibend zugegriffen werden !";
                            strError = WPFFramework.HelperClassen.Translation.Translate(20008, strError);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_INFO2_LIST:
                        {
                            strError = "Auf die Eigenschaft \".Info2List()\" darf nur schreibend zugegriffen werden !";
                            strError = WPFFramework.HelperClassen.Translation.Translate(20009, strError);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                }
            }
            else
            {
                // Unbound: InitializeProperty did not find the field name in the tree, or has not
                // run yet.
                string strTranslation = "FIELD() mit dem Namen {0} wurde in <DEFINITION> Teil nicht deklariert !";
                strTranslation = WPFFramework.HelperClassen.Translation.Translate(20010, strTranslation);
                strError = string.Format(strTranslation, m_strFieldName);
                AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
            }
            return strReturn;
        }

        /// <summary>
        /// Keeps a combobox's value on a visible entry after its VisibleList was rewritten;
        /// ComboList and VisibleList are indexed in parallel. If the current value's entry is
        /// marked "TRUE" the value is kept; otherwise it moves to the first visible entry, and if
        /// no entry is visible the value stays as it is. Example: entries A, B, C with visibility
        /// FALSE, TRUE, TRUE and value "A" end with value "B".
        /// </summary>
        void SetVisibleValueByCombobox()
        {
            XMLArticleComboboxProperty ptComboBox = null;

            // Does nothing for properties that are not comboboxes.
            if (m_pProp.Typ == PARAMETER_TYPE.PT_COMBOBOX)
            {
                ptComboBox = (XMLArticleComboboxProperty)m_pProp;

                bool bInVisible = false;
                int nCnt;
                int nInVisibleCnt = -1;

                // Finds the first entry equal to the current value, ignoring case in the current
                // culture; nInVisibleCnt stays -1 if there is none.
                for (nCnt = 0; nCnt < ptComboBox.ComboList.Count; nCnt++)
                {
                    if (string.Compare(ptComboBox.Value, ptComboBox.ComboList[nCnt], StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        nInVisibleCnt = nCnt;
                        break;
                    }
                }

                if (nInVisibleCnt > -1)
                {
                    // bInVisible becomes true only when the current value's entry is marked
                    // visible.
                    if (string.Compare(ptComboBox.VisibleList[nInVisibleCnt], "TRUE", StringComparison.CurrentCultureIgnoreCase) == 0)
                    {
                        bInVisible = true;
                    }
                }

                if (bInVisible == false)
                {
                    // Picks the first entry marked "TRUE", in any case.
                    for (nCnt = 0; nCnt < ptComboBox.VisibleList.Count; nCnt++)
                    {
                        if (string.Compare(ptComboBox.VisibleList[nCnt], "TRUE", StringComparison.CurrentCultureIgnoreCase) == 0)
                        {
                            m_pProp.Value = ptComboBox.ComboList[nCnt];
                            break;
                        }
                    }
                }
                // Called in every combobox case, after the value has been settled.
                ptComboBox.ItemsFilterChange();
            }

        }

        /// <summary>
        /// Writes one aspect of the bound property from text. For the three list kinds strValue is
        /// not used; the visibility is rebuilt from the lists parsed in CreateFromText. FPT_NONE
        /// and FPT_IS_GLOBAL_VISIBLE have no case, so writes for them change nothing.
        /// </summary>
        protected override void SetValue(string strValue)
        {
            string strError;
            XMLArticleComboboxProperty ptComboBox = null;

            // Decoded with XML2ASCII before any branch, so every kind receives the converted text.
            strValue = strValue.XML2ASCII();

            if (m_pProp != null)
            {
                switch (m_PropertyType)
                {
                    case FIELD_PROPERTY_TYPE.FPT_VALUE:
                        // Writes the decoded text as is; no type or range check happens in this
                        // method.
                        m_pProp.Value = strValue;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_MIN:
                        // Same type rule as reading: only numeric parameters accept MIN; others
                        // report an error and keep their value.
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_NUM_PARAMETER)
                        {
                            ((XMLArticleNumProperty)m_pProp).Min = strValue;
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf MIN - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Text - Eingabefeld !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20005, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_MAX:
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_NUM_PARAMETER)
                        {
                            ((XMLArticleNumProperty)m_pProp).Max = strValue;
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf MAX - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Text - Eingabefeld !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20006, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_INFO:
                        m_pProp.Info = strValue;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_VISIBLE:
                        // Anything but "FALSE" (any case) makes the field visible; for example ""
                        // or "no" gives true.
                        m_pProp.Visible = string.Compare(strValue, "FALSE", StringComparison.InvariantCultureIgnoreCase) == 0 ? false : true;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_ACTIVE:
                        // Same rule as Visible: only "FALSE" deactivates.
                        m_pProp.Active = string.Compare(strValue, "FALSE", StringComparison.InvariantCultureIgnoreCase) == 0 ? false : true;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_IMAGE1:
                        m_pProp.Image1 = strValue;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_IMAGE2:
                        m_pProp.Image2 = strValue;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_LOCKED:
                        // Opposite default from Visible and Active: only "TRUE" (any case) locks,
                        // so "" or "yes" gives false.
                        m_pProp.Locked = string.Compare(strValue, "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0 ? true : false;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_LAST:
                        m_pProp.LastValue = strValue;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_CHANGED:
                        // Same rule as Locked: only "TRUE" sets the flag.
                        m_pProp.Changed = string.Compare(strValue, "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0 ? true : false;
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_ITEM_LIST:
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_COMBOBOX)
                        {
                            ptComboBox = (XMLArticleComboboxProperty)m_pProp;
                            // First hides every entry, so entries not named in the list end up
                            // hidden.
                            for (int nCnt = 0; nCnt < ptComboBox.VisibleList.Count; nCnt++)
                            {
                                ptComboBox.VisibleList[nCnt] = "FALSE";
                            }

                            // Shows each entry whose text occurs in m_strItemList. List.IndexOf
                            // compares exactly and case-sensitively, and the entries were split
                            // without trimming, so "A, B" yields " B", which does not match an
                            // entry "B". The loop runs over VisibleList.Count and indexes
                            // ComboList with the same counter.
                            for (int nCnt = 0; nCnt < ptComboBox.VisibleList.Count; nCnt++)
                            {
                                if (m_strItemList.IndexOf(ptComboBox.ComboList[nCnt]) != -1)
                                {
                                    ptComboBox.VisibleList[nCnt] = "TRUE";
                                }
                            }

                            // Moves the value off an entry that has just been hidden.
                            SetVisibleValueByCombobox();
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf \".ItemList()\" - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Combobox !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20011, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_INFO1_LIST:
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_COMBOBOX)
                        {
                            ptComboBox = (XMLArticleComboboxProperty)m_pProp;
                            // Hides every entry before the matching loop below makes some visible
                            // again.
                            for (int nCnt = 0; nCnt < ptComboBox.VisibleList.Count; nCnt++)
                            {
                                ptComboBox.VisibleList[nCnt] = "FALSE";
                            }

                            string strInfo;
                            for (int nCnt = 0; nCnt < m_strInfo1List.Count; nCnt++)
                            {
                                strInfo = m_strInfo1List[nCnt];
                                // Empty or null entries are skipped, so "A,,B" shows only entries
                                // whose Info1 is A or B.
                                if (strInfo != null && strInfo.Length > 0)
                                {
                                    // Compares against every entry, ignoring case; one Info1 value
                                    // can make several entries visible.
                                    for (int nErgCnt = 0; nErgCnt < ptComboBox.VisibleList.Count; nErgCnt++)
                                    {
                                        if (string.Compare(ptComboBox.GetInfo1(nErgCnt), strInfo, StringComparison.InvariantCultureIgnoreCase) == 0)
                                        {
                                            ptComboBox.VisibleList[nErgCnt] = "TRUE";
                                        }
                                    }
                                }
                            }

                            SetVisibleValueByCombobox();
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf \".Info1List()\" - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Combobox !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20012, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                    case FIELD_PROPERTY_TYPE.FPT_INFO2_LIST:
                        // Same steps as Info1List, matching each entry's GetInfo2 against
                        // m_strInfo2List.
                        if (m_pProp.Typ == PARAMETER_TYPE.PT_COMBOBOX)
                        {
                            ptComboBox = (XMLArticleComboboxProperty)m_pProp;
                            for (int nCnt = 0; nCnt < ptComboBox.VisibleList.Count; nCnt++)
                            {
                                ptComboBox.VisibleList[nCnt] = "FALSE";
                            }

                            string strInfo;
                            for (int nCnt = 0; nCnt < m_strInfo2List.Count; nCnt++)
                            {
                                strInfo = m_strInfo2List[nCnt];
                                if (strInfo != null && strInfo.Length > 0)
                                {
                                    for (int nErgCnt = 0; nErgCnt < ptComboBox.VisibleList.Count; nErgCnt++)
                                    {
                                        if (string.Compare(ptComboBox.GetInfo2(nErgCnt), strInfo, StringComparison.InvariantCultureIgnoreCase) == 0)
                                        {
                                            ptComboBox.VisibleList[nErgCnt] = "TRUE";
                                        }
                                    }
                                }
                            }

                            SetVisibleValueByCombobox();
                        }
                        else
                        {
                            string strTranslation = "Zugriff auf \".Info2List()\" - Eigenschaft ist nicht erlaubt. Feld ({0}) ist kein Combobox !";
                            strTranslation = WPFFramework.HelperClassen.Translation.Translate(20013, strTranslation);
                            strError = string.Format(strTranslation, m_strFieldName);
                            AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
                        }
                        break;
                }
            }
            else
            {
                // Same undeclared-field error as in GetValue.
                string strTranslation = "FIELD() mit dem Namen {0} wurde in <DEFINITION> Teil nicht deklariert !";
                strTranslation = WPFFramework.HelperClassen.Translation.Translate(20010, strTranslation);
                strError = string.Format(strTranslation, m_strFieldName);
                AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
            }
        }

        /// <summary>
        /// Looks up the field name parsed by CreateFromText, so it must be called after it. A null
        /// tree leaves m_pProp as it was.
        /// </summary>
        public override void InitializeProperty(ref XMLArticleFolderTree pTree)
        {
            if (pTree != null)
            {
                m_pProp = pTree.FindProperty(m_strFieldName);
            }
        }

        /// <summary>
        /// Parses text of the form name in brackets, dot, word, optional brackets. The kind is
        /// reset to FPT_NONE first, so text without a dot or with an unknown word is reported at
        /// the end.
        /// </summary>
        public override void CreateFromText(string strText)
        {
            string strBuffer;
            int nPointIndex = -1;
            int nKlammerIndex = -1;
            m_PropertyType = FIELD_PROPERTY_TYPE.FPT_NONE;
            m_strItemList.Clear();

            // The field name is the text GibTextInDerKlammern returns from position 0.
            m_strFieldName = strText.GibTextInDerKlammern(0, true);
            // Only the first dot counts; the word is taken from after it.
            nPointIndex = strText.IndexOf('.');
            if (nPointIndex != -1)
            {
                // Example: in "FIELD(Width).Xyz()" the dot is at 12 and the last '(' at 16, giving
                // Substring(13, 3) = "Xyz"; with no '(' after the dot, as in "FIELD(Width).Xyz",
                // the rest of the text is used.
                nKlammerIndex = strText.LastIndexOf('(');
                if (nKlammerIndex > nPointIndex)
                {
                    strBuffer = strText.Substring(nPointIndex + 1, nKlammerIndex - nPointIndex - 1);
                }
                else
                {
                    strBuffer = strText.Substring(nPointIndex + 1);
                }
                // The word is uppercased, but each comparison also ignores case; VISIBLE, ACTIVE,
                // INFO1_LIST and INFO2_LIST compare in the current culture, the others in the
                // invariant culture.
                strBuffer = strBuffer.ToUpper();
                // The checks are not chained with else, so if several constants matched, the last
                // one would decide the kind.
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_VALUE, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_VALUE;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MIN, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_MIN;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_MAX, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_MAX;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_VISIBLE, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_VISIBLE;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_ACTIVE, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_ACTIVE;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_LOCKED, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_LOCKED;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_IMAGE1, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_IMAGE1;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_IMAGE2, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_IMAGE2;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_CHANGED, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_CHANGED;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_LAST, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_LAST;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_INFO, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_INFO;
                }
                // GetValue and SetValue have no case for FPT_IS_GLOBAL_VISIBLE, so reading it
                // gives an empty string and writing it does nothing in this class.
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_IS_GLOBAL_VISIBLE, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_IS_GLOBAL_VISIBLE;
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_ITEM_LIST, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_ITEM_LIST;
                    // The argument is the bracket text GibTextInDerKlammern returns from just
                    // after the dot, split at every comma; "A,B,,C" gives four entries, one of
                    // them empty.
                    string text = strText.GibTextInDerKlammern(nPointIndex + 1, false);
                    string[] strArray = text.Split(',');

                    foreach (string strEntry in strArray)
                    {
                        m_strItemList.Add(strEntry);
                    }
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_INFO1_LIST, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_INFO1_LIST;
                    // Info1 values are split the same way; empty ones are skipped later when
                    // written.
                    string text = strText.GibTextInDerKlammern(nPointIndex + 1, false);
                    string[] strArray = text.Split(',');

                    foreach (string strEntry in strArray)
                    {
                        m_strInfo1List.Add(strEntry);
                    }
                }
                if (string.Compare(strBuffer, XMLLogicConstant.IMOS_XML_LOGIC_FIELD_INFO2_LIST, StringComparison.CurrentCultureIgnoreCase) == 0)
                {
                    m_PropertyType = FIELD_PROPERTY_TYPE.FPT_INFO2_LIST;
                    // Info2 values are split the same way; empty ones are skipped later when
                    // written.
                    string text = strText.GibTextInDerKlammern(nPointIndex + 1, false);
                    string[] strArray = text.Split(',');

                    foreach (string strEntry in strArray)
                    {
                        m_strInfo2List.Add(strEntry);
                    }
                }
            }

            // Reached both when there is no dot and when the word matched no constant.
            if (m_PropertyType == FIELD_PROPERTY_TYPE.FPT_NONE)
            {
                string strTranslation = "FIELD(...) Deklaration ist falsch ({0}) !";
                strTranslation = WPFFramework.HelperClassen.Translation.Translate(20014, strTranslation);
                string strError = string.Format(strTranslation, strText);
                AccErrorHandling.GetErrorHandling().ErrorHandler(strError);
            }
        }
    }
}
