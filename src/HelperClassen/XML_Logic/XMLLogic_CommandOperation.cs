/*
 * Represents a command element whose text is an assignment of the form target=source, or a target
 * alone. SetCommand splits the text at the first '=' and turns each side into an operator object,
 * and InitializeProperty passes the article tree to both. Run then performs the action. A FIELD
 * target receives the source operator's value, or an empty string when there is no source. A
 * MESSAGEBOX target only has its value read, and any other target type is reported as info.
 * ReadFromXML, CopyFrom and GetLogicAsXML all work from the stored command text.
 */
using System;
using WPFFramework.HelperClassen;
using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    /// <summary>
    /// Klasse für die Command-Bearbeitung
    /// </summary>
    public class XMLLogic_CommandOperation : XMLLogic_BasisOperation, XMLLogic_IRunableOperation
    {
        /// <summary>
        /// Left and right sides of the command. The right side is null when the text has no '=' or
        /// nothing after it.
        /// </summary>
        private XMLLogic_BasisOperator m_pOperator1 = null;
        private XMLLogic_BasisOperator m_pOperator2 = null;

        /// <summary>
        /// Command text as stored after HochKommasLoeschen, with the '=' still in it.
        /// </summary>
        private string m_strCommand = string.Empty;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public XMLLogic_CommandOperation(XMLLogic_MessageBoxList pMessageBoxList)
          : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_COMMAND;
        }

        /// <summary>
        /// Destruktor
        /// </summary>
        ~XMLLogic_CommandOperation()
        {
            m_pOperator1 = null; 
            m_pOperator2 = null; 	
        }

        /// <summary>
        /// Nach dem Aufruf der Methode ist die Operator-Eigenschaft gesetzt
        /// <COMMAND>...</COMMAND>
        /// befuellt anhand der xmlNode die Funktions-Operation
        /// </summary>
        /// <param name="xmlNode">XML-Node mit allen Informationen</param>
        /// <returns>true : Operation erfolgreich geladen</returns>
        public virtual bool ReadFromXML(System.Xml.Linq.XNode xmlNode)
        {
            bool hasError = false;
            string strName = string.Empty;
            
            if (xmlNode != null)
            {
                // The node is expected to be an element; its local name decides whether it is a
                // command.
                strName = ((System.Xml.Linq.XElement)xmlNode).Name.LocalName.HochKommasLoeschen();

                if (string.Compare(strName, XMLLogicConstant.IMOS_XML_LOGIC_COMMAND, StringComparison.InvariantCultureIgnoreCase) == 0)
                {
                    // The element's whole text content becomes the command.
                    strName = ((System.Xml.Linq.XElement)xmlNode).Value.HochKommasLoeschen();
                    SetCommand(strName);

                    // True means the tag matched. A wrong tag is reported as info and returns
                    // false.
                    hasError = true;
                }
                else
                {
                    string strTmp = "Falscher XML - Tag ({0}) !";
                    strTmp = Translation.Translate(20022, strTmp);
                    strTmp = string.Format(strTmp, strName);
                    
                    // XML - Tag {0} ist falsch !
                    AccErrorHandling.GetErrorHandling().ErrorHandler(strTmp, ERROR_TYPE.INFO);
                }
            }

            return hasError;
        }

        public override void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            XMLLogic_CommandOperation pCommandSource = pSource as XMLLogic_CommandOperation;

            if (pSource != null)
            {
                base.CopyFrom(pSource);

                // Running SetCommand again rebuilds both operators from the source text instead of
                // sharing the source's operator objects.
                SetCommand(pCommandSource.GetCommand());
            }
        }

        /// <summary>
        /// Erzeugen und Füllen des XML_Logic_BasisOperator anhand des Strings
        /// Hier steht die Zuordnung der Strings mit dem jeweiligen Operator !!!!!!
        /// </summary>
        /// <param name="strOperator">Input-String</param>
        /// <returns>XMLLogic_BasisOperator-Objekt</returns>
        private XMLLogic_BasisOperator CreateOperatorFromText(string strOperator)
        {
            // Chooses the operator by the text before the first '(', as in the comparison class,
            // with one difference. LIN_DIV is recognised here and BUTTON is not, so a side
            // starting with BUTTON falls through to the default string operator.
            string[] tmpstr;
            XMLLogic_BasisOperator pOper = null;

            strOperator = strOperator.HochKommasLoeschen();
    
            tmpstr = strOperator.Split('(');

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
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_LIN_DIV, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        pOper = new XMLLogic_LinDivOperator();
                    }
                    else if (string.Compare(tmpstr[0], XMLLogicConstant.IMOS_XML_LOGIC_MESSAGEBOX, StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        // Without a message box list nothing is created. An unknown library name
                        // is reported as info and also gives null.
                        if (m_pMessageBoxList != null)
                        {
                            XMLLogic_MessageBox pMBox = null;
                            string strName = strOperator.GibTextInDerKlammern(0, false);
                                                        
                            pMBox = m_pMessageBoxList.GetMessageBox(strName);
                            
                            if (pMBox != null)
                            {
                                pOper = new XMLLogic_MessageBox();
                                ((XMLLogic_MessageBox)pOper).CopyFrom(pMBox);
                            }
                            else
                            {
                                string strTmp = "MessageBox mit der Namen {0} ist nicht im <LIBRARY> definiert!";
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
                        // The chosen operator is filled from the full side text, brackets
                        // included.
                        pOper.CreateFromText(strOperator);
                    }
                }
            }

            return pOper;
        }

        /// <summary>
        /// Passes the tree to each side that exists. With a null tree nothing happens.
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
        /// Abfragen der Command-Eigenschaft
        /// </summary>
        /// <returns>Command-String</returns>
        public string GetCommand()
        {
            return m_strCommand;
        }

        public override string GetLogicAsXML(string strVersatz)
        {
            // The escaped command is written between literal double quotes inside the element
            // body.
            string strTmp = string.Format("{0}<{1}>\"{2}\"</{1}>\n", strVersatz, 
                  XMLLogicConstant.IMOS_XML_LOGIC_COMMAND, System.Security.SecurityElement.Escape(m_strCommand));

            return strTmp;
        }

        /// <summary>
        /// Setzen des Command-Strings, dabei wird die entsprechende
        /// Konvertierung (Operator)  für die rechte und linke Seite des
        /// Commands erledigt !
        /// </summary>
        /// <param name="strCommand">Command-String</param>
        public void SetCommand(string strCommand)
        {
            int iPos = -1;

            string strOperator1 = string.Empty;
            string strOperator2 = string.Empty;
            
            m_strCommand = strCommand.HochKommasLoeschen();

            // Both operators are cleared first, so an empty command leaves neither side set.
            m_pOperator1 = null; m_pOperator2 = null;

            if (m_strCommand.Length > 0)
            {
                // Splits only at the first '='. For A=B=C the left side is A and the right side is
                // the single text B=C.
                iPos = m_strCommand.IndexOf("=");

                if (iPos != -1)
                {
                    strOperator1 = m_strCommand.Substring(0, iPos);
                    strOperator2 = m_strCommand.Substring(iPos + 1);
                }
                else
                {
                    // Without '=' the whole text is the left side and no right operator is built.
                    strOperator1 = m_strCommand;
                }

                // Text before the '=' that is empty, as in =B, leaves the left operator null, and
                // Run then does nothing.
                if (strOperator1.Length > 0)
                {
                    m_pOperator1 = CreateOperatorFromText(strOperator1);
                }

                if (strOperator2.Length > 0)
                {
                    m_pOperator2 = CreateOperatorFromText(strOperator2);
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

            strTmp = string.Format("{0}command = \"{1}\"\n", strEinrueckung, GetCommand());

            return strText + strTmp;
        }

        /// <summary>
        /// Ausführen der Command-Anweisung
        /// </summary>
        /// <returns>true : immer</returns>
        public virtual bool Run()
        {
            XMLLogic_FIELDOperator pField = null;
            XMLLogic_MessageBox pMBox = null;

            string strTmp = string.Empty;

            // The result is true on every path, error paths included. Failures show only through
            // the info message.
            bool hasError = true;

            if (m_pOperator1 != null)
            {
                if (m_pOperator1.OperatorType == OPERATOR_TYPE.OT_FIELD)
                {
                    pField = m_pOperator1 as XMLLogic_FIELDOperator;

                    if (pField != null)
                    {
                        if (m_pOperator2 != null)
                        {
                            // Takes the right operator's Value as it stands when Run is called.
                            pField.Value = m_pOperator2.Value;

                            return hasError;
                        }

                        // A target with no right-hand side is cleared to an empty string.
                        pField.Value = string.Empty;

                        return hasError;
                    }

                }
                else if (m_pOperator1.OperatorType == OPERATOR_TYPE.OT_MESSAGEBOX)
                {
                    pMBox = m_pOperator1 as XMLLogic_MessageBox;

                    if (pMBox != null)
                    {
                        // Reading Value is the only step taken for a message box target.
                        strTmp = pMBox.Value;

                        return hasError;
                    }
                }
                else
                {
                    // Reached for any other target operator type. A null left operator skips this
                    // and returns true without a message.
                    string strText = "Fehler in <COMMAND> !!!\n\nAls erster Parameter MUß einen FIELD() oder MESSAGEBOX() - Parameter stehen !";
                    strText = Translation.Translate(20023, strText);

                    // Command muss FIELD oder MESSAGEBOX sein !
                    AccErrorHandling.GetErrorHandling().ErrorHandler(strText, ERROR_TYPE.INFO);
                }
            }

            return hasError;
        }
    }
}
