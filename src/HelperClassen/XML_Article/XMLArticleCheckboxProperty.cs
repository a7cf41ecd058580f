/*
 * Models a checkbox parameter whose stored value is either a custom pair of strings or TRUE/FALSE.
 * When both Checked and Unchecked are non-empty, the setters map input onto one of those two
 * strings and IsChecked compares against Checked. If either string is empty, the plain TRUE/FALSE
 * pair is used instead. LoadFromXML reads the pair from the element's attributes before the base
 * load runs, and CopyFrom takes the pair from another checkbox property.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace HelperClassen.XML_Article; 

public class XMLArticleCheckboxProperty : XMLArticleProperty
{
    private string m_strChecked = "";
    private string m_strUnchecked = "";

    public string Checked
    {
        get
        {
            return m_strChecked;
        }
        set
        {
            m_strChecked = value;
        }
    }

    public string Unchecked
    {
        get
        {
            return m_strUnchecked;
        }
        set
        {
            m_strUnchecked = value;
        }
    }

    public XMLArticleCheckboxProperty()
    {
        Typ = PARAMETER_TYPE.PT_CHECKBOX_PARAMETER;
        m_strChecked = "";
        m_strUnchecked = "";
    }

    /// <summary>
    /// pSource must be a checkbox property, because any other subtype makes the cast throw
    /// InvalidCastException. A null source is ignored and leaves this object unchanged.
    /// </summary>
    public override void CopyFrom(XMLArticleProperty pSource)
    {
        if (pSource != null)
        {
            m_strChecked = ((XMLArticleCheckboxProperty)pSource).m_strChecked;
            m_strUnchecked = ((XMLArticleCheckboxProperty)pSource).m_strUnchecked;
            base.CopyFrom(pSource);
        }
    }

    public override void SetValue(string strValue)
    {
        // Example with Checked "1" and Unchecked "0": input "1" stores "1", and input "yes" stores
        // "0". Without a full pair, "true" in any case stores "TRUE" and anything else stores
        // "FALSE". Matching ignores case.
        if (((m_strChecked != null && m_strChecked.Length > 0) && m_strUnchecked != null) && m_strUnchecked.Length > 0)
        {
            if (string.Compare(strValue, m_strChecked, true) == 0)
            {
                base.SetValue(m_strChecked);
            }
            else
            {
                base.SetValue(m_strUnchecked);
            }
        }
        else
        {
            base.SetValue((string.Compare(strValue, "TRUE", true) == 0) ? "TRUE" : "FALSE");
        }
    }

    /// <summary>
    /// Unlike SetValue, the input here is always boolean text. "true" in any case selects Checked
    /// and anything else selects Unchecked, so a caller with a bool string need not know the custom
    /// pair.
    /// </summary>
    public void SetValueBool(string strValue)
    {
        if (((m_strChecked != null && m_strChecked.Length > 0) && m_strUnchecked != null) && m_strUnchecked.Length > 0)
        {
            if (string.Compare(strValue, "True", true) == 0)
            {
                base.SetValue(m_strChecked);
            }
            else
            {
                base.SetValue(m_strUnchecked);
            }
        }
        else
        {
            base.SetValue((string.Compare(strValue, "TRUE", true) == 0) ? "TRUE" : "FALSE");
        }
    }

    /// <summary>
    /// Returns an empty string, so a checkbox contributes no XML text through this method.
    /// </summary>
    public override string GetXMLTag(string strEinrueckung)
    {
        return string.Empty;
    }

    /// <summary>
    /// The comparison is invariant and ignores case. With a custom pair, a Value equal to neither
    /// string counts as unchecked.
    /// </summary>
    public bool IsChecked()
    {
        bool result = false;
        if (((m_strChecked != null && m_strChecked.Length > 0) && m_strUnchecked != null) && m_strUnchecked.Length > 0)
        {
            if (string.Compare(Value, m_strChecked, StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                result = true;
            }
        }
        else if (string.Compare(Value, "TRUE", StringComparison.InvariantCultureIgnoreCase) == 0)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Assigns through the Value property rather than SetValue, so the SetValue input mapping is
    /// skipped. The stored result is still one of the two strings of the active pair.
    /// </summary>
    public void SetCheckedState(bool bChecked)
    {
        if (((m_strChecked != null && m_strChecked.Length > 0) && m_strUnchecked != null) && m_strUnchecked.Length > 0)
        {
            if (bChecked)
            {
                Value = m_strChecked;
            }
            else
            {
                Value = m_strUnchecked;
            }
        }
        else if (bChecked)
        {
            Value = "TRUE";
        }
        else
        {
            Value = "FALSE";
        }
    }

    public override void LoadFromXML(XNode xmlNode)
    {
        if (xmlNode != null)
        {
            XElement element = (XElement)xmlNode;
            IEnumerable<XAttribute> attributes = element.Attributes();
            if (xmlNode.NodeType == XmlNodeType.Element && attributes != null)
            {
                foreach (XAttribute attribute in attributes)
                {
                    // Attribute names match ignoring case. Attributes other than these two are
                    // left to the base load that follows.
                    if (string.Compare(attribute.Name.LocalName, XMLConstant.IMOS_VAR_CHECKED, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        Checked = attribute.Value;
                    }
                    if (string.Compare(attribute.Name.LocalName, XMLConstant.IMOS_VAR_UNCHECKED, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        Unchecked = attribute.Value;
                    }
                }
            }
            base.LoadFromXML(xmlNode);
        }
    }
}
