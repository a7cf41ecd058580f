/*
 * Holds the condition part of a branch element and evaluates it as one combined expression.
 * ReadFromXML clears the list, then reads child elements until a THEN element. AND, NOT and OR
 * become combined logic operations and every other tag becomes a comparison. The first child that
 * fails to read stops the read with false. GetResult evaluates only when the list has at most one
 * entry. Two or more unlinked entries are reported as info and give false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

using WPFFramework.HelperClassen;

namespace HelperClassen.XML_Logic
{
    /// <summary>
    /// Logische Operations-Liste
    /// steht unter <WHEN> oder <IF> - Zweig
    /// Kann <NOT>, <AND>, <OR> und BasisLogik - Einträge enthalten.
    /// Getestet wird nur das erste Element der Liste !
    /// </summary>
    public class XMLLogic_LogicOperationList : XMLLogic_BasisList
    {
        public XMLLogic_LogicOperationList(XMLLogic_MessageBoxList pMessageBoxList)
          : base(pMessageBoxList)
        {
            ClassType = LOGIC_CLASS_TYPE.LCT_LOGIC_LIST;
        }

        /// <summary>
        /// Liefert das Ergebnis der Logik-Operationsliste (meist aus der WHEN-Liste)
        /// Wenn mehrere Operationen in der Liste stehen, dann wird eine Fehlermeldung
        /// ausgegeben.
        /// </summary>
        /// <returns>true : wahr</returns>
        public override bool GetResult()
        {
            XMLLogic_BasisOperation pOper = null;

            bool bResult = false;

            // Two or more top-level entries have no rule that links them, so they are reported and
            // the result is false. An empty list also gives false, because GetOperation(0) returns
            // null.
            if (GetCount() > 1)
            {
                string strText = "Fehler, die Operation Liste enthält mehrere nicht mitanander verknüpfte Operatoren !";
                strText = Translation.Translate(20024, strText);

                // mehrere unverknüpfte Operationen !
                AccErrorHandling.GetErrorHandling().ErrorHandler(strText, ERROR_TYPE.INFO);
            }
            else
            {
                pOper = GetOperation(0);
                
                if (pOper != null)
                {
                    bResult = pOper.GetResult();
                }
            }

            return bResult;
        }

        public virtual bool ReadFromXML(XNode xmlNode)
        {
            XMLLogic_BasisLogicOperation pLogicOper = null;
            XMLLogic_LogicOperation pLogicListEntry = null;

            string strName = string.Empty;
            bool hasError = false;

            // Earlier entries are dropped, so reading twice does not pile up conditions.
            AllDelete();
            IEnumerable<XNode> nodeChilds = ((System.Xml.Linq.XElement)xmlNode).Nodes();

            if (nodeChilds.HasNodeChilds())
            {
                foreach (var node in nodeChilds)
                {
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        strName = ((XElement)node).Name.LocalName.HochKommasLoeschen();

                        // Reading stops at THEN, where the conditions end. Reaching it counts as
                        // success even if no condition came before it.
                        if (string.Compare(strName, XMLLogicConstant.IMOS_XML_LOGIC_THEN, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            hasError = true;
                            break;
                        }

                        if (string.Compare(strName, XMLLogicConstant.IMOS_XML_LOGIC_AND, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                            string.Compare(strName, XMLLogicConstant.IMOS_XML_LOGIC_NOT, StringComparison.InvariantCultureIgnoreCase) == 0 ||
                            string.Compare(strName, XMLLogicConstant.IMOS_XML_LOGIC_OR, StringComparison.InvariantCultureIgnoreCase) == 0)
                        {
                            pLogicListEntry = new XMLLogic_LogicOperation(m_pMessageBoxList);

                            // A failing child stops the whole read with false. Entries added
                            // before it stay in the list.
                            if (pLogicListEntry.ReadFromXML(node) == true)
                            {
                                Add(pLogicListEntry);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            // Any tag other than AND, NOT, OR or THEN is treated as a comparison;
                            // an unknown tag name is reported by that reader and stops the read.
                            pLogicOper = new XMLLogic_BasisLogicOperation(m_pMessageBoxList);

                            if (pLogicOper.ReadFromXML(node) == true)
                            {
                                Add(pLogicOper);
                            }
                            else
                            {
                                return false;
                            }
                        }

                        // Any element read successfully marks success. A node with no child
                        // elements, or only comments and text, returns false.
                        hasError = true;
                    }
                }
            }

            return hasError;
        }
    }
}
