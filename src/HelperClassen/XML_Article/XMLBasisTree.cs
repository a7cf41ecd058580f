/*
 * Keeps an ordered list of article properties and offers add, remove, lookup by index and count.
 * Removal by name deletes only the first property whose name matches ignoring case, and AddParam
 * never adds null.
 */
using System;
using System.Collections.Generic;

namespace HelperClassen.XML_Article; 

public class XMLBasisTree
{
    private List<XMLArticleProperty> m_pParamList = new List<XMLArticleProperty>();

    public List<XMLArticleProperty> NodeList => m_pParamList;

    public XMLBasisTree()
    {
    }

    ~XMLBasisTree()
    {
        AllDelete();
        if (m_pParamList != null)
        {
            m_pParamList.Clear();
            m_pParamList = null;
        }
    }

    public void AllDelete()
    {
        m_pParamList?.Clear();
    }

    /// <summary>
    /// An index at or past Count is ignored. A negative index reaches the list indexer, which
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    public void DeleteProperty(int iIndex)
    {
        if (m_pParamList != null && iIndex < m_pParamList.Count && m_pParamList[iIndex] != null)
        {
            m_pParamList.RemoveAt(iIndex);
        }
    }

    /// <summary>
    /// Removes only the first match, so a second property with the same name stays. Breaking right
    /// after RemoveAt also means the loop never goes on past the element that shifts into index i.
    /// </summary>
    public void DeleteProperty(string strName)
    {
        XMLArticleProperty property = null;
        if (m_pParamList != null)
        {
            for (int i = 0; i < m_pParamList.Count; i++)
            {
                property = m_pParamList[i];
                if (property != null && string.Compare(strName, property.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    m_pParamList.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns null for an index at or past Count. A negative index throws from the list indexer.
    /// </summary>
    public XMLArticleProperty GetParam(int iIndex)
    {
        XMLArticleProperty result = null;
        if (m_pParamList != null && iIndex < m_pParamList.Count)
        {
            result = m_pParamList[iIndex];
        }
        return result;
    }

    public void AddParam(XMLArticleProperty pParam)
    {
        if (pParam != null && m_pParamList != null)
        {
            m_pParamList.Add(pParam);
        }
    }

    public int GetCount()
    {
        int result = 0;
        if (m_pParamList != null)
        {
            result = m_pParamList.Count;
        }
        return result;
    }
}
