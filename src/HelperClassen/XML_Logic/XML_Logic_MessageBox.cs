/*
 * Defines message boxes for the XML logic and keeps them in a named list. XMLLogic_MessageBox
 * holds a name, title, text, button type and three button labels. It writes them as one
 * self-closing XML element and reads them back from that element's attributes. GetValue shows a
 * modal WPF MessageBox and returns a string code for the button the user pressed.
 * XMLLogic_MessageBoxList owns the boxes in order, writes them inside a library element, builds
 * them from matching child elements and finds them by name ignoring case. Line breaks in the text
 * are stored as a literal backslash-n in XML and turned back into newlines when read.
 */
using System;
using System.Collections.Generic;
using imos.MathParser;
using System.Xml;
using System.Xml.Linq;
using System.Security;
using System.Windows;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    public class XMLLogic_MessageBox:XMLLogic_BasisOperator
    {
        #region Geerbt

        /// <summary>
        /// XMLLogic_MessageBoxList.GetMessageBox matches on this value, ignoring case.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }

        #endregion

        #region Member

            string m_strName = string.Empty;
            string m_strTitle = string.Empty;
            string m_strText = string.Empty;
            /// <summary>
            /// Labels are written and read as attributes named by the button constant plus 0, 1 or
            /// 2. GetValue shows a box only when the first label is empty.
            /// </summary>
            string[] m_strButton = new string[3];
            /// <summary>
            /// Stays MB_OK unless ReadFromXML finds a recognised type string.
            /// </summary>
            MESSAGEBOX_BUTTON_TYPE m_typeMessageBox;

        #endregion

        #region Konstruktion / Destruktion

        public XMLLogic_MessageBox()
            : base()
        {
            OperatorType = OPERATOR_TYPE.OT_MESSAGEBOX;
            m_typeMessageBox = MESSAGEBOX_BUTTON_TYPE.MB_OK;

            m_strButton[0] = string.Empty;
            m_strButton[1] = string.Empty;
            m_strButton[2] = string.Empty;
        }

        ~XMLLogic_MessageBox()
        {
        }

        #endregion

        /// <summary>
        /// Strings and the button type are copied into this instance's own fields and array, so the
        /// two objects share no array. A null source leaves this instance unchanged.
        /// </summary>
        public void CopyFrom(XMLLogic_MessageBox pMessageBox)
        {
            if (pMessageBox != null)
            {
                m_strName = pMessageBox.m_strName;
                m_strTitle = pMessageBox.m_strTitle;
                m_strText = pMessageBox.m_strText;

                for (int i = 0; i < 3; i++)
                {
                    m_strButton[i] = pMessageBox.m_strButton[i];
                }
                m_typeMessageBox = pMessageBox.m_typeMessageBox;
            }
        }

        public override string GetLogicAsXML(string strVersatz)
        {
            string strMessage = m_strText; 
            // Newlines become the two characters backslash and n, so the text fits on one
            // attribute line; ReadFromXML undoes this. Carriage returns are left as they are.
            strMessage = strMessage.Replace("\n", "\\n");

            // The values are XML-escaped, so a quote in the title or text stays inside the
            // attribute.
            string strRet = string.Format("{0}<{1} {2}=\"{3}\" {4}=\"{5}\" {6}=\"{7}\" {8}=\"{9}\" {10}0=\"{11}\" {10}1=\"{12}\" {10}2=\"{13}\"/>\n",
                strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_MESSAGEBOX, XMLLogicConstant.IMOS_XML_LOGIC_MB_NAME, SecurityElement.Escape(m_strName),
                XMLLogicConstant.IMOS_XML_LOGIC_MB_LABEL, SecurityElement.Escape(m_strTitle),
                XMLLogicConstant.IMOS_XML_LOGIC_MB_TEXT, SecurityElement.Escape(strMessage),
                XMLLogicConstant.IMOS_XML_LOGIC_MB_TYPE, m_typeMessageBox.ToString(),
                XMLLogicConstant.IMOS_XML_LOGIC_MB_BUTTON, SecurityElement.Escape(m_strButton[0]), SecurityElement.Escape(m_strButton[1]), SecurityElement.Escape(m_strButton[2]));
            // Example shape: indent, then <tag name="…" label="…" text="…" type="MB_OK" button0=""
            // button1="" button2=""/> followed by a newline, with the actual names taken from the
            // constants.
            return strRet;
        }

        /// <summary>
        /// Unknown attributes are ignored and names match ignoring case. Returns true only if name
        /// and text are non-empty afterwards, judged on the current fields, so values set earlier
        /// also count. A non-element node changes nothing.
        /// </summary>
        public bool ReadFromXML(XNode xmlNode)
        {
            bool bRet = false;

            if (xmlNode != null)
            {
                if (xmlNode.NodeType == XmlNodeType.Element)
                {
                    foreach (XAttribute xattr in (xmlNode as XElement).Attributes())
                    {
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_NAME, StringComparison.InvariantCultureIgnoreCase) == 0)
                            m_strName = xattr.Value.XML2ASCII();
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_LABEL, StringComparison.InvariantCultureIgnoreCase) == 0)
                            m_strTitle = xattr.Value.XML2ASCII();
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_TEXT, StringComparison.InvariantCultureIgnoreCase) == 0)
                            m_strText = xattr.Value.XML2ASCII().Replace("\\n", "\n");
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_TYPE, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            string strType = xattr.Value.XML2ASCII();
                            // The checks run in order and a later match overrides an earlier one.
                            // "MB_OKCANCEL" first matches "MB_OK", then is set to MB_OKCANCEL.
                            // "MB_YESNOCANCEL" likewise ends on MB_YESNOCANCEL. A type matching
                            // none of them keeps the previous value.
                            if (strType.IndexOf("MB_OK") > -1)
                                m_typeMessageBox = MESSAGEBOX_BUTTON_TYPE.MB_OK;
                            if (strType.IndexOf("MB_YESNO") > -1)
                                m_typeMessageBox = MESSAGEBOX_BUTTON_TYPE.MB_YESNO;
                            if (strType.IndexOf("MB_OKCANCEL") > -1)
                                m_typeMessageBox = MESSAGEBOX_BUTTON_TYPE.MB_OKCANCEL;
                            if (strType.IndexOf("MB_YESNOCANCEL") > -1)
                                m_typeMessageBox = MESSAGEBOX_BUTTON_TYPE.MB_YESNOCANCEL;
                        }
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_BUTTON + "0", StringComparison.InvariantCultureIgnoreCase) == 0)
                            m_strButton[0] = xattr.Value.XML2ASCII();
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_BUTTON + "1", StringComparison.InvariantCultureIgnoreCase) == 0)
                            m_strButton[1] = xattr.Value.XML2ASCII();
                        if (string.Compare(xattr.Name.LocalName, XMLLogicConstant.IMOS_XML_LOGIC_MB_BUTTON + "2", StringComparison.InvariantCultureIgnoreCase) == 0)
                            m_strButton[2] = xattr.Value.XML2ASCII();
                    }
                }

                if (m_strName.Length > 0 && m_strText.Length > 0)
                    bRet = true;
            }

            return bRet;
        }

        /// <summary>
        /// Returns an empty string without showing anything when the first button label is set.
        /// </summary>
        protected override string GetValue()
        {
            string strRet = string.Empty;

            if (m_strButton[0].Length == 0)
            {
                MessageBoxButton msgBtn = MessageBoxButton.OK;
                // Types without a case here, such as MB_YESNOCANCEL, keep the OK button set from
                // the line above.
                switch (m_typeMessageBox)
                {
                    case MESSAGEBOX_BUTTON_TYPE.MB_OK:
                        msgBtn = MessageBoxButton.OK;
                        break;
                    case MESSAGEBOX_BUTTON_TYPE.MB_OKCANCEL:
                        msgBtn = MessageBoxButton.OKCancel;
                        break;
                    case MESSAGEBOX_BUTTON_TYPE.MB_YESNO:
                        msgBtn = MessageBoxButton.OKCancel;
                        break;
                }

                // MessageBox.Show blocks until the user closes the box.
                MessageBoxResult result = MessageBox.Show(m_strText, m_strTitle, msgBtn);
                switch (result)
                {
                    // For MB_YESNO, OK is reported as "MB_YES" and Cancel as "MB_NO", matching the
                    // button set chosen above.
                    case MessageBoxResult.OK:
                        strRet = "MB_OK";
                        if (m_typeMessageBox == MESSAGEBOX_BUTTON_TYPE.MB_YESNO)
                            strRet = "MB_YES";
                        break;
                    case MessageBoxResult.Cancel:
                        strRet = "MB_CANCEL";
                        if (m_typeMessageBox == MESSAGEBOX_BUTTON_TYPE.MB_YESNO)
                            strRet = "MB_NO";
                        break;
                    case MessageBoxResult.Yes:
                        strRet = "MB_YES";
                        break;
                    case MessageBoxResult.No:
                        strRet = "MB_NO";
                        break;
                }
            }

            return strRet;
        }
    }

    public class XMLLogic_MessageBoxList:XMLLogic_BasisOperator
    {
        #region Member
        /// <summary>
        /// Keeps insertion order; XML output follows it and GetMessageBox returns the first entry
        /// with a matching name.
        /// </summary>
        List<XMLLogic_MessageBox>m_pListe = new List<XMLLogic_MessageBox>();
        #endregion

        #region Konstruktion / Destruktion

        public XMLLogic_MessageBoxList()
        {
        }

        ~XMLLogic_MessageBoxList()
        {
            AllDelete();

            if (m_pListe != null)
            {
                m_pListe.Clear();
                m_pListe = null;
            }
        }

        #endregion

        /// <summary>
        /// The list object stays usable after this; only its entries are removed.
        /// </summary>
        public void AllDelete()
        {
            if (m_pListe != null)
            {
                for (int i = 0; i < m_pListe.Count; i++)
                {
                    m_pListe[i] = null;
                }
                m_pListe.Clear();
            }
        }

        public int GetCount()
        {
            int iRet = 0;

            if (m_pListe != null)
                iRet = m_pListe.Count;

            return iRet;
        }

        /// <summary>
        /// Linear search, skipping null entries; returns null when no name matches.
        /// </summary>
        public XMLLogic_MessageBox GetMessageBox(string strName)
        {
            if (m_pListe != null)
            {
                XMLLogic_MessageBox pMessageBox;
                for (int i = 0; i < m_pListe.Count; i++)
                {
                    pMessageBox = m_pListe[i];
                    if (pMessageBox != null && string.Compare(strName, pMessageBox.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
                        return pMessageBox;
                }
            }

            return null;                
        }

        /// <summary>
        /// Makes a deep copy: a new XMLLogic_MessageBox for each non-null source entry, with null
        /// entries dropped. Passing this list as its own source empties it, because AllDelete runs
        /// before the loop reads pSource.
        /// </summary>
        public void CopyFrom(XMLLogic_MessageBoxList pSource)
        {
            if (pSource != null && pSource.m_pListe != null)
            {
                AllDelete();
                XMLLogic_MessageBox pMessageBoxTarget = null;
                XMLLogic_MessageBox pMessageBoxSource = null;

                for (int i = 0; i < pSource.m_pListe.Count; i++)
                {
                    pMessageBoxSource = pSource.m_pListe[i];
                    pMessageBoxTarget = null;

                    if (pMessageBoxSource != null)
                    {
                        pMessageBoxTarget = new XMLLogic_MessageBox();
                        pMessageBoxTarget.CopyFrom(pMessageBoxSource);
                        m_pListe.Add(pMessageBoxTarget);
                    }
                }
            }
        }
  
        /// <summary>
        /// Wraps each entry's element, indented one extra tab, between opening and closing library
        /// tags. Null entries are skipped. Returns an empty string only when the list is null.
        /// </summary>
        public override string GetLogicAsXML(string strVersatz)
        {
            string strRet = string.Empty;
            string strTemp = string.Empty;
            XMLLogic_MessageBox pMessageBox = null;

            if (m_pListe != null)
            {
                strRet = string.Format("{0}<{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_LIBRARY);
                for (int i = 0; i < m_pListe.Count; i++)
                {
                    pMessageBox = m_pListe[i];
                    if (pMessageBox != null)
                        strRet += pMessageBox.GetLogicAsXML(strVersatz + "\t");
                }

                strTemp = string.Format("{0}</{1}>\n", strVersatz, XMLLogicConstant.IMOS_XML_LOGIC_LIBRARY);
                strRet += strTemp;
            }

            return strRet;
        }

        /// <summary>
        /// Appends to the current list without clearing it. Only child elements whose name matches
        /// the message-box tag, ignoring case, are read. Returns true if at least one was found.
        /// </summary>
        public bool ReadFromXML(XNode xmlNode)
        {
            bool bRet = false;

            XMLLogic_MessageBox pMessageBox = null;

            if ((xmlNode as XElement).Nodes().HasNodeChilds()
               && m_pListe != null)
            {
                foreach (XNode xmlSubNode in (xmlNode as XElement).Nodes())
                {
                    if (xmlSubNode.NodeType == XmlNodeType.Element &&
                        string.Compare((xmlSubNode as XElement).Name.LocalName.XML2ASCII(), XMLLogicConstant.IMOS_XML_LOGIC_MESSAGEBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pMessageBox = new XMLLogic_MessageBox();
                        pMessageBox.ReadFromXML(xmlSubNode);
                        // The entry is added even when its own ReadFromXML returns false, for
                        // example when the name or text is missing.
                        m_pListe.Add(pMessageBox);
                        bRet = true;
                    }
                }
            }

            return bRet;
        }
    }
}
