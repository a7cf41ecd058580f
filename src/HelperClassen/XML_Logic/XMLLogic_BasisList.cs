/*
 * Holds an ordered list of child logic operations and passes every list-level call on to them.
 * GetLogicAsXML and GetDebugString join each child's output in list order, and InitializeProperty
 * gives the same folder tree to each child. CopyFrom rebuilds the list as deep copies: it creates
 * a fresh instance for each child from its ClassType, and that instance then copies itself from
 * the source child. Add refuses null, and every loop here skips null children.
 * XMLLogic_LogicOperationList reuses this storage and adds its own evaluation.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using HelperClassen.XML_Article;

namespace HelperClassen.XML_Logic
{
    /// <summary>
    /// Basis-Einträge der Logik-Liste
    /// Die Liste kann <LOGIC> <IF> <COMMAND> <TRACE> Elemente und wieder Listen besitzen
    /// </summary>
    public class XMLLogic_BasisList : XMLLogic_BasisOperation
    {
        /// <summary>
        /// Child operations in insertion order; GetOperation indexes into this list. Only the
        /// finalizer sets it to null, and every member checks for that.
        /// </summary>
        private List<XMLLogic_BasisOperation> m_pListe = new List<XMLLogic_BasisOperation>();

        public XMLLogic_BasisList(XMLLogic_MessageBoxList pMessageBoxList)
          : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_BASIS_LIST;
        }

        /// <summary>
        /// The finalizer empties the child list and drops the reference. It does nothing else to
        /// the children.
        /// </summary>
        ~XMLLogic_BasisList()
        {
            AllDelete();
            m_pListe = null;
        }

        /// <summary>
        /// Hinzufügen eines Elementes zur Listen-Operation
        /// </summary>
        /// <param name="pOperation">hinzufügendes Element</param>
        public void Add(XMLLogic_BasisOperation pOperation)
        {
            // A null operation is ignored without a message, so GetCount counts only accepted
            // entries.
            if (m_pListe != null && pOperation != null)
            {
                m_pListe.Add(pOperation);
            }
        }

        /// <summary>
        /// Löschen aller Elemente
        /// </summary>
        public void AllDelete()
        {
            if (m_pListe != null)
            {
                m_pListe.Clear();
            }
        }

        /// <summary>
        /// Anzahl der Elemente ermitteln
        /// </summary>
        /// <returns>Anzahl Listen-Elemente</returns>
        public int GetCount()
        {
            // Gives 0 instead of throwing when the list reference is already gone.
            int iCount = 0;

            if (m_pListe != null)
            {
                iCount = m_pListe.Count;
            }

            return iCount;
        }

        /// <summary>
        /// Zugriff auf Element in Listen-Operation
        /// </summary>
        /// <param name="iIndex">Element-Index</param>
        /// <returns>Element</returns>
        public XMLLogic_BasisOperation GetOperation(int iIndex)
        {
            XMLLogic_BasisOperation pOper = null;

            // Only the upper bound is checked. An index at or past Count gives null; for example,
            // index 3 on a list of three gives null.
            if (m_pListe != null && iIndex < m_pListe.Count)
            {
                pOper = m_pListe[iIndex];
            }

            return pOper;
        }

        /// <summary>
        /// Writes the children's XML one after another with the same indentation and adds no
        /// enclosing tag of its own. An empty list gives an empty string.
        /// </summary>
        public override string GetLogicAsXML(string strVersatz)
        {
            string strTmp = string.Empty;

            XMLLogic_BasisOperation pOper = null;

            if (m_pListe != null)
            {
                for (int i = 0; i < m_pListe.Count; i++)
                {
                    pOper = GetOperation(i);

                    if (pOper != null)
                    {
                        strTmp = strTmp + pOper.GetLogicAsXML(strVersatz);
                    }
                }
            }

            return strTmp;
        }

        /// <summary>
        /// Anzeige der gelesenen Elemente zum Debuggen
        /// </summary>
        public override string GetDebugString(string strEinrueckung)
        {
            XMLLogic_BasisOperation pOper = null;

            string strText = string.Empty;

            // The base header comes first, then each child one tab deeper. Nested lists therefore
            // step in by one more tab per level.
            strText = base.GetDebugString(strEinrueckung);

            if (m_pListe != null)
            {
                for (int i = 0; i < m_pListe.Count; i++)
                {
                    pOper = GetOperation(i);

                    if (pOper != null)
                    {
                        strText = strText + pOper.GetDebugString(strEinrueckung + "\t");
                    }
                }
            }

            return strText;
        }

        /// <summary>
        /// With a null tree nothing happens. Otherwise every non-null child, nested lists included,
        /// receives the same tree.
        /// </summary>
        public override void InitializeProperty(XMLArticleFolderTree pTree)
        {
            XMLLogic_BasisOperation pOper = null;

            if (pTree != null && m_pListe != null)
            {
                for (int i = 0; i < m_pListe.Count; i++)
                {
                    pOper = m_pListe[i];

                    if (pOper != null)
                    {
                        pOper.InitializeProperty(pTree);
                    }
                }
            }
        }

        /// <summary>
        /// Only a source of list type is accepted; any other source leaves this list unchanged.
        /// </summary>
        public override void CopyFrom(XMLLogic_BasisOperation pSource)
        {
            XMLLogic_BasisOperation pOper = null;
            XMLLogic_BasisOperation pNew = null;

            XMLLogic_BasisList pBasisList = pSource as XMLLogic_BasisList;

            if (pSource != null && pBasisList != null)
            {
                // Existing children are removed first, so the result mirrors the source instead of
                // being appended to the current entries.
                AllDelete();

                base.CopyFrom(pSource);

                for (int i = 0; i < pBasisList.GetCount(); i++)
                {
                    pOper = pBasisList.GetOperation(i);

                    if (pOper != null)
                    {
                        // Each child gets a new instance of the type its ClassType names, built
                        // with this list's message box list. The copy therefore shares no child
                        // objects with the source.
                        switch (pOper.ClassType)
                        {
                            case LOGIC_CLASS_TYPE.LCT_BASIS:
                                pNew = new XMLLogic_BasisOperation(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_BASIS_LOGIC:
                                pNew = new XMLLogic_BasisLogicOperation(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_COMMAND:
                                pNew = new XMLLogic_CommandOperation(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_LOGIC:
                                pNew = new XMLLogic_LogicOperation(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_BASIS_LIST:
                                pNew = new XMLLogic_BasisList(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_LOGIC_LIST:
                                pNew = new XMLLogic_LogicOperationList(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_COMMAND_LIST:
                                pNew = new XMLLogic_CommandOperationList(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_IF:
                                pNew = new XMLLogic_IFOperation(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_TRACE:
                                pNew = new XMLLogic_TRACEOperation(m_pMessageBoxList);
                                break;
                            case LOGIC_CLASS_TYPE.LCT_VALIDATE:
                                pNew = new XMLLogic_ValidateOperation(m_pMessageBoxList);
                                break;
                            default:
                                break;
                        }

                        if (pNew != null)
                        {
                            // The new instance fills itself from the source child. For a nested
                            // list this runs through this same method again, one level down.
                            pNew.CopyFrom(pOper);
                            m_pListe.Add(pNew);
                        }
                    }
                }
            }
        }
    }
}
