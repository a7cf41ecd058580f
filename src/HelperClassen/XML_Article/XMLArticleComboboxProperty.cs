/*
 * Models a combobox parameter whose items are held in eight parallel lists that share one index:
 * stored value, display label, two images, info text, visibility flag and two extra info texts.
 * Items arrive through AddString or by loading child item elements. Lookups scan the value or
 * label list and return the entry at the matching index from another list. For a NUM value type,
 * commas become dots and CheckValue tests the current value against Min and Max, raising
 * OnRangeError with a translated message when it fails. GetXMLTag writes the element with its
 * attributes, followed by one child element per item.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace HelperClassen.XML_Article; 

public class XMLArticleComboboxProperty : XMLArticleProperty
{
    /// <summary>
    /// Compared with "NUM" to switch on numeric range checking and comma replacement, and with
    /// "IMAGE" by IsImageCombobox.
    /// </summary>
    private string m_strValueType = null;

    private string m_strMin = null;

    private string m_strMax = null;

    private string m_GuiValue = null;

    public string ValueType
    {
        get
        {
            return m_strValueType;
        }
        set
        {
            m_strValueType = value;
        }
    }

    public string Min
    {
        get
        {
            return m_strMin;
        }
        set
        {
            // Commas become dots, so "2,5" is stored as "2.5". Setting a bound re-runs CheckValue
            // on the current value. The value must not be null, since Replace is called on it.
            m_strMin = value.Replace(",", ".");
            CheckValue();
        }
    }

    public string Max
    {
        get
        {
            return m_strMax;
        }
        set
        {
            m_strMax = value.Replace(",", ".");
            CheckValue();
        }
    }

    /// <summary>
    /// These return the live lists, so a caller's edits change the item data directly. CopyFrom
    /// replaces the lists, so a reference held from before a copy then points to the old list.
    /// </summary>
    public List<string> GuiLabelList => m_GuiLabelListe;

    public List<string> ComboList => m_ComboListe;


    public List<string> VisibleList => m_VisibleListe;

    public event ArticlePropertyRangeErrorEvent OnRangeError;

    /// <summary>
    /// Because this event is declared with new, handlers attached through a base-class reference go
    /// to the base event and are not called by ItemsFilterChange here.
    /// </summary>
    public new event ItemsFilterChangeEvent OnItemsFilterChange;

    public new void ItemsFilterChange()
    {
        if (this.OnItemsFilterChange != null)
        {
            this.OnItemsFilterChange(this);
        }
    }

    /// <summary>
    /// Each list below holds one entry per item, at the same index as m_ComboListe. Lookups find an
    /// index in one list and read another list at that index.
    /// </summary>
    private List<string> m_Image1Liste = new List<string>();

    private List<string> m_Image2Liste = new List<string>();

    private List<string> m_GuiLabelListe = new List<string>();

    private List<string> m_ComboListe = new List<string>();

    private List<string> m_InfoListe = new List<string>();

    private List<string> m_VisibleListe = new List<string>();

    private List<string> m_Info1_Liste = new List<string>();

    private List<string> m_Info2_Liste = new List<string>();

    public XMLArticleComboboxProperty()
    {
        Typ = PARAMETER_TYPE.PT_COMBOBOX;
    }

    /// <summary>
    /// Empties the value, label, image, info and visibility lists and sets them to null when the
    /// object is finalized.
    /// </summary>
    ~XMLArticleComboboxProperty()
    {
        if (m_GuiLabelListe != null)
        {
            m_GuiLabelListe.Clear();
            m_GuiLabelListe = null;
        }
        if (m_ComboListe != null)
        {
            m_ComboListe.Clear();
            m_ComboListe = null;
        }
        if (m_Image1Liste != null)
        {
            m_Image1Liste.Clear();
            m_Image1Liste = null;
        }
        if (m_Image2Liste != null)
        {
            m_Image2Liste.Clear();
            m_Image2Liste = null;
        }
        if (m_InfoListe != null)
        {
            m_InfoListe.Clear();
            m_InfoListe = null;
        }
        if (m_VisibleListe != null)
        {
            m_VisibleListe.Clear();
            m_VisibleListe = null;
        }
    }

    /// <summary>
    /// The base state is copied first. The second call binds to the more specific
    /// XMLArticleComboboxProperty overload, not to this method, so there is no recursion. A
    /// non-combobox source makes the cast throw.
    /// </summary>
    public override void CopyFrom(XMLArticleProperty pSource)
    {
        if (pSource != null)
        {
            base.CopyFrom(pSource);
            CopyFrom((XMLArticleComboboxProperty)pSource);
        }
    }

    /// <summary>
    /// Stores the bounds exactly as given, without the comma replacement done by the Min and Max
    /// setters, then checks the current value against them.
    /// </summary>
    public void SetRange(string strMin, string strMax)
    {
        m_strMin = strMin;
        m_strMax = strMax;
        CheckValue();
    }

    public void CopyFrom(XMLArticleComboboxProperty pSourceCombo)
    {
        if (pSourceCombo != null)
        {
            ValueType = pSourceCombo.ValueType;
            m_GuiValue = pSourceCombo.m_GuiValue;
            // Each list is copied into a new List, so later edits to either property's items do
            // not affect the other.
            m_ComboListe = new List<string>(pSourceCombo.m_ComboListe);
            m_GuiLabelListe = new List<string>(pSourceCombo.m_GuiLabelListe);
            m_Image1Liste = new List<string>(pSourceCombo.m_Image1Liste);
            m_Image2Liste = new List<string>(pSourceCombo.m_Image2Liste);
            m_InfoListe = new List<string>(pSourceCombo.m_InfoListe);
            m_VisibleListe = new List<string>(pSourceCombo.m_VisibleListe);
            // The range is copied only when both bounds exist. Going through SetRange runs
            // CheckValue, which can raise OnRangeError for this property's current Value.
            if (pSourceCombo.m_strMin != null && pSourceCombo.m_strMax != null)
            {
                SetRange(pSourceCombo.m_strMin, pSourceCombo.m_strMax);
            }
            m_Info1_Liste = new List<string>(pSourceCombo.m_Info1_Liste);
            m_Info2_Liste = new List<string>(pSourceCombo.m_Info2_Liste);
        }
    }

    /// <summary>
    /// Keeps all eight lists the same length by appending one entry to each. The two extra info
    /// lists get empty strings. An empty visibility flag becomes "TRUE", and an empty label falls
    /// back to the value, so ("OAK", "", ...) shows "OAK".
    /// </summary>
    public void AddString(string strNewItem, string strGuiLabel, string strImage1, string strImage2, string strInfo, string strVisible)
    {
        m_ComboListe.Add(strNewItem);
        m_Image1Liste.Add(strImage1);
        m_Image2Liste.Add(strImage2);
        m_InfoListe.Add(strInfo);
        m_Info1_Liste.Add(string.Empty);
        m_Info2_Liste.Add(string.Empty);
        if (strVisible == null || strVisible.Length == 0)
        {
            m_VisibleListe.Add("TRUE");
        }
        else
        {
            m_VisibleListe.Add(strVisible);
        }
        if (strGuiLabel != null && strGuiLabel.Length > 0)
        {
            m_GuiLabelListe.Add(strGuiLabel);
        }
        else
        {
            m_GuiLabelListe.Add(strNewItem);
        }
    }

    /// <summary>
    /// Returns the label of the first value that matches ignoring case, or "" when none matches.
    /// Hidden items are not skipped here.
    /// </summary>
    public string GetGuiValueFromValue(string strValue)
    {
        for (int i = 0; i < m_ComboListe.Count; i++)
        {
            if (string.Compare(m_ComboListe[i], strValue, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return m_GuiLabelListe[i];
            }
        }
        return "";
    }

    /// <summary>
    /// Same scan as GetGuiValueFromValue, but returns the item's info text, or "" when no value
    /// matches.
    /// </summary>
    public string GetInfoFromValue(string strValue)
    {
        for (int i = 0; i < m_ComboListe.Count; i++)
        {
            if (string.Compare(m_ComboListe[i], strValue, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return m_InfoListe[i];
            }
        }
        return "";
    }

    /// <summary>
    /// Returns the index of the first item whose value matches Value ignoring case. It returns -1
    /// when nothing matches or the list is empty.
    /// </summary>
    public int GetSelectedID()
    {
        int result = -1;
        for (int i = 0; i < m_ComboListe.Count; i++)
        {
            if (string.Compare(m_ComboListe[i], Value, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                result = i;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// A label resolves only to a visible item. With items ("A", "Oak") hidden and ("B", "Oak")
    /// visible, "Oak" returns "B". An empty visibility list makes every lookup return "".
    /// </summary>
    public string GetValueFromGuiValue(string strGuiValue)
    {
        for (int i = 0; i < m_GuiLabelListe.Count; i++)
        {
            if (string.Compare(m_GuiLabelListe[i], strGuiValue, StringComparison.InvariantCultureIgnoreCase) == 0 && m_VisibleListe.Count > 0 && ((m_VisibleListe.Count >= i && string.Compare(m_VisibleListe[i], "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0) || m_VisibleListe.Count < i))
            {
                return m_ComboListe[i];
            }
        }
        return "";
    }

    /// <summary>
    /// Only an exact, case-sensitive "NUM" value type turns "12,5" into "12.5" before storing. In
    /// that case strValue must not be null.
    /// </summary>
    public override void SetValue(string strValue)
    {
        if (string.Compare(ValueType, "NUM") == 0)
        {
            strValue = strValue.Replace(",", ".");
        }
        base.SetValue(strValue);
    }

    /// <summary>
    /// An index outside the list, including -1 from GetSelectedID, yields "" instead of throwing.
    /// The three getters that follow behave the same way.
    /// </summary>
    public string GetImage1(int iIndex)
    {
        string result = "";
        if (iIndex > -1 && iIndex < m_Image1Liste.Count)
        {
            result = m_Image1Liste[iIndex];
        }
        return result;
    }

    public string GetImage2(int iIndex)
    {
        string result = "";
        if (iIndex > -1 && iIndex < m_Image2Liste.Count)
        {
            result = m_Image2Liste[iIndex];
        }
        return result;
    }

    public string GetInfo1(int iIndex)
    {
        string result = "";
        if (iIndex > -1 && iIndex < m_Info1_Liste.Count)
        {
            result = m_Info1_Liste[iIndex];
        }
        return result;
    }

    public string GetInfo2(int iIndex)
    {
        string result = "";
        if (iIndex > -1 && iIndex < m_Info2_Liste.Count)
        {
            result = m_Info2_Liste[iIndex];
        }
        return result;
    }

    /// <summary>
    /// Appends to this one image list only. The caller must keep it aligned with the other item
    /// lists, because GetXMLItem reads every list at the same index.
    /// </summary>
    public void AddImage1(string strImage)
    {
        if (m_Image1Liste != null)
        {
            m_Image1Liste.Add(strImage);
        }
    }

    public void AddImage2(string strImage)
    {
        if (m_Image2Liste != null)
        {
            m_Image2Liste.Add(strImage);
        }
    }

    /// <summary>
    /// A null value type compares as unequal, so this returns false. The match ignores case, so
    /// "image" also counts.
    /// </summary>
    public bool IsImageCombobox()
    {
        if (string.Compare(m_strValueType, "IMAGE", StringComparison.InvariantCultureIgnoreCase) != 0)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns "" when the property is inactive. Otherwise it returns the base Info text followed
    /// directly by the info of the selected value: "Width: " and "600 mm" give "Width: 600 mm".
    /// </summary>
    public string GetInfo()
    {
        string result = "";
        if (Active)
        {
            string value = Value;
            string infoFromValue = GetInfoFromValue(value);
            result = Info + infoFromValue;
        }
        return result;
    }

    /// <summary>
    /// Only a NUM value type is checked, and every other type passes. The range test itself is
    /// CheckNumParam from the base class, fed with the current Value and both bounds.
    /// </summary>
    public override bool CheckValue()
    {
        bool result = true;
        if (string.Compare(ValueType, "NUM", StringComparison.InvariantCultureIgnoreCase) == 0)
        {
            string strValue = Value;
            result = CheckNumParam(strValue, m_strMin, m_strMax);
            if (!result)
            {
                string strFormat = "Feld <{0}> \r\n Variable <{1} > ist falsch oder liegt außerhalb des Bereiches ({2} <= x <= {3})";
                // Translation id 20004 supplies the localized format, with the German text as
                // fallback. Its placeholders are filled with label, value, min and max, in that
                // order.
                strFormat = WPFFramework.HelperClassen.Translation.Translate(20004, strFormat);
                string strMessage = string.Format(strFormat, Label, Value, m_strMin, m_strMax);
                // When m_RangeErrorHide is set, a failing check still returns false; only the
                // event is suppressed.
                if (this.OnRangeError != null && !m_RangeErrorHide)
                {
                    this.OnRangeError(strMessage);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Always returns false for a combobox, whatever its state.
    /// </summary>
    public override bool UpdateValue()
    {
        return false;
    }

    /// <summary>
    /// Writes one self-closing item element. Name and label are always written, and each other
    /// attribute only when its entry is non-empty. iIndex must be valid in every list, otherwise
    /// the list indexer throws ArgumentOutOfRangeException.
    /// </summary>
    private string GetXMLItem(int iIndex, string strEinrueckung)
    {
        // Values are XML-escaped, so a quote, '&' or '<' in an item reads back unchanged.
        string strXml = string.Format("{0}<{1} {2}=\"{3}\" {4}=\"{5}\"", strEinrueckung, XMLConstant.IMOS_VAR_COMBOBOX_ITEM, XMLConstant.IMOS_VAR_NAME, System.Security.SecurityElement.Escape(m_ComboListe[iIndex]), XMLConstant.IMOS_VAR_LABEL, System.Security.SecurityElement.Escape(m_GuiLabelListe[iIndex]));
        if (m_Image1Liste != null && m_Image1Liste[iIndex] != null && m_Image1Liste[iIndex].Length > 0)
        {
            string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_IMAGE1, System.Security.SecurityElement.Escape(m_Image1Liste[iIndex]));
            strXml += strAttribute;
        }
        if (m_Image2Liste != null && m_Image2Liste[iIndex] != null && m_Image2Liste[iIndex].Length > 0)
        {
            string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_IMAGE2, System.Security.SecurityElement.Escape(m_Image2Liste[iIndex]));
            strXml += strAttribute;
        }
        if (m_InfoListe != null && m_InfoListe[iIndex] != null && m_InfoListe[iIndex].Length > 0)
        {
            string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_INFO, System.Security.SecurityElement.Escape(m_InfoListe[iIndex]));
            strXml += strAttribute;
        }
        if (m_VisibleListe != null && m_VisibleListe[iIndex] != null && m_VisibleListe[iIndex].Length > 0)
        {
            string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_VISIBLE, System.Security.SecurityElement.Escape(m_VisibleListe[iIndex]));
            strXml += strAttribute;
        }
        if (m_Info1_Liste != null && m_Info1_Liste[iIndex] != null && m_Info1_Liste[iIndex].Length > 0)
        {
            string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_INFO1, System.Security.SecurityElement.Escape(m_Info1_Liste[iIndex]));
            strXml += strAttribute;
        }
        if (m_Info2_Liste != null && m_Info2_Liste[iIndex] != null && m_Info2_Liste[iIndex].Length > 0)
        {
            string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_INFO2, System.Security.SecurityElement.Escape(m_Info2_Liste[iIndex]));
            strXml += strAttribute;
        }
        return strXml + "/>\n";
    }

    public override string GetXMLTag(string strEinrueckung)
    {
        // The opening tag holds the base attributes, then Locked always as TRUE or FALSE, then
        // ValueType, Dim, Min and Max only when each is non-empty.
        string strXml = string.Format("{0}<{1} {2}", strEinrueckung, XMLConstant.XML_COMBOBOX, base.GetXMLTag(strEinrueckung));
        string strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_LOCKED, Locked ? "TRUE" : "FALSE");
        strXml += strAttribute;
        if (ValueType != null && ValueType.Length > 0)
        {
            strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_VALUETYPE, System.Security.SecurityElement.Escape(ValueType));
            strXml += strAttribute;
        }
        if (Dim != null && Dim.Length > 0)
        {
            strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_DIM, System.Security.SecurityElement.Escape(Dim));
            strXml += strAttribute;
        }
        if (m_strMin != null && m_strMin.Length > 0)
        {
            strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_MIN, System.Security.SecurityElement.Escape(m_strMin));
            strXml += strAttribute;
        }
        if (m_strMax != null && m_strMax.Length > 0)
        {
            strAttribute = string.Format(" {0}=\"{1}\"", XMLConstant.IMOS_VAR_MAX, System.Security.SecurityElement.Escape(m_strMax));
            strXml += strAttribute;
        }
        strXml += ">\n";
        // Items are written one tab deeper than the element, and only when both the value and
        // label lists have entries. An empty combobox yields an opening and a closing tag with
        // nothing between them.
        if (m_ComboListe.Count > 0 && m_GuiLabelListe.Count > 0)
        {
            for (int i = 0; i < m_ComboListe.Count; i++)
            {
                strXml += GetXMLItem(i, strEinrueckung + "\t");
            }
        }
        strAttribute = string.Format("{0}</{1}>\n", strEinrueckung, XMLConstant.XML_COMBOBOX);
        return strXml + strAttribute;
    }

    public override void LoadFromXML(XNode xmlNode)
    {
        if (xmlNode != null)
        {
            // Base attributes load first. Min and Max go through their setters, so commas become
            // dots and CheckValue runs once per bound found.
            base.LoadFromXML(xmlNode);
            if (xmlNode.NodeType == XmlNodeType.Element)
            {
                foreach (XAttribute attribute in ((XElement)xmlNode).Attributes())
                {
                    if (string.Compare(attribute.Name.LocalName, XMLConstant.IMOS_VAR_VALUETYPE, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        ValueType = attribute.Value;
                    }
                    if (string.Compare(attribute.Name.LocalName, XMLConstant.IMOS_VAR_MIN, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        Min = attribute.Value;
                    }
                    if (string.Compare(attribute.Name.LocalName, XMLConstant.IMOS_VAR_MAX, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        Max = attribute.Value;
                    }
                }
            }
            // Items are appended to any items already present rather than replacing them. Child
            // elements with another name are skipped.
            if (((XElement)xmlNode).Nodes().HasNodeChilds())
            {
                foreach (XElement itemElement in ((XElement)xmlNode).Elements())
                {
                    // The defaults are set anew for each item, so an item missing an attribute
                    // gets the default and not the previous item's value.
                    string strName = string.Empty;
                    string strLabel = string.Empty;
                    string strImage1 = string.Empty;
                    string strImage2 = string.Empty;
                    string strInfo = string.Empty;
                    string strInfo1 = string.Empty;
                    string strInfo2 = string.Empty;
                    string strVisible = "TRUE";
                    if (string.Compare(itemElement.Name.LocalName, XMLConstant.IMOS_VAR_COMBOBOX_ITEM, StringComparison.InvariantCultureIgnoreCase) != 0)
                    {
                        continue;
                    }
                    IEnumerable<XAttribute> itemAttributes = itemElement.Attributes();
                    if (itemElement.NodeType != XmlNodeType.Element || itemAttributes == null)
                    {
                        continue;
                    }
                    foreach (XAttribute itemAttribute in itemAttributes)
                    {
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_NAME, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strName = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_LABEL, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strLabel = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_VISIBLE, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strVisible = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_IMAGE1, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strImage1 = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_IMAGE2, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strImage2 = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_INFO, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strInfo = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_INFO1, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strInfo1 = itemAttribute.Value;
                        }
                        if (string.Compare(itemAttribute.Name.LocalName, XMLConstant.IMOS_VAR_INFO2, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            strInfo2 = itemAttribute.Value;
                        }
                    }
                    // Unlike AddString, a missing label stays empty here instead of falling back
                    // to the value. All eight lists receive one entry, which keeps their indexes
                    // aligned.
                    m_ComboListe.Add(strName);
                    m_GuiLabelListe.Add(strLabel);
                    m_Image1Liste.Add(strImage1);
                    m_Image2Liste.Add(strImage2);
                    m_InfoListe.Add(strInfo);
                    m_Info1_Liste.Add(strInfo1);
                    m_Info2_Liste.Add(strInfo2);
                    m_VisibleListe.Add(strVisible);
                }
            }
        }
    }
}
