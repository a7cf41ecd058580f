/*
 * Reads an XML file that maps CAM machine classes to the names of further XML files, and answers
 * lookups against that mapping. LoadFromXml walks the root's child elements. Each MACHINE_CLASS
 * element goes to LoadMachineClass, which gathers its MACHINING_TYPE items into a list and keeps
 * its MACHINE_PARAM item, both keyed by the class's name attribute. The TOOL_TYPE_PROPERTY element
 * fills one shared item. PXMUIPropertyItem pulls the name and xmlfile attributes from a single
 * element. The getters only read what loading stored, so before LoadFromXml they return an empty
 * string, or null for the tool type.
 */
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;


namespace ElementManagerControl.ViewModel.Content.Workflow_Center.PropertyGridElements.CAMMachining {
  public class PXMUIPropertyItem {
    public string Name { get; set; }
    public string XmlFile { get; set; }

    /// <summary>
    /// Non-element nodes leave the item unchanged. Attribute names match ignoring case, so if both
    /// "Name" and "name" are present, the one later in document order wins.
    /// </summary>
    public void LoadFromXML(XNode machningNode) {
      if (machningNode.NodeType == XmlNodeType.Element) {
        foreach (XAttribute attribNode in ((XElement)machningNode).Attributes()) {
          if (string.Compare(attribNode.Name.LocalName, "name", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
            Name = attribNode.Value;
          }
          if (string.Compare(attribNode.Name.LocalName, "xmlfile", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
            XmlFile = attribNode.Value;
          }
        }
      }
    }
  }

  public class PXMUILogic {
    /// <summary>
    /// Maps each machine class name to its MACHINING_TYPE items in document order.
    /// </summary>
    private Dictionary<string, List<PXMUIPropertyItem>> _uiLogicDictionary = new Dictionary<string, List<PXMUIPropertyItem>>();
    /// <summary>
    /// Holds one entry per class name; a later MACHINE_PARAM with the same class name overwrites
    /// the earlier one.
    /// </summary>
    private Dictionary<string, PXMUIPropertyItem> _uiLogicMachineParam = new Dictionary<string, PXMUIPropertyItem>();
    private PXMUIPropertyItem _uiLogicToolTypeProperty = new PXMUIPropertyItem();

    /// <summary>
    /// Any exception is swallowed, and whatever was stored before the failure is kept. The
    /// dictionaries are never cleared, so a second call merges into the results of the first.
    /// </summary>
    public void LoadFromXml(string xmlFileName) {
      XDocument document;
      try {
        document = XDocument.Load(xmlFileName);

        // Attributes and Nodes of Root
        foreach (XNode rootNode in document.Root.Nodes()) {

          if (rootNode.NodeType == XmlNodeType.Element) {
            if (string.Compare((rootNode as XElement).Name.LocalName, "MACHINE_CLASS", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
              LoadMachineClass(rootNode);
            }
            if (string.Compare((rootNode as XElement).Name.LocalName, "TOOL_TYPE_PROPERTY", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
              _uiLogicToolTypeProperty.LoadFromXML(rootNode);
            }
          }
        }
      } catch {
      }
    }

    /// <summary>
    /// Attributes are read before child elements, so the class name is known before MACHINE_PARAM
    /// is stored. Without a name attribute the key is null, the indexer throws, and the catch in
    /// LoadFromXml ends the whole load at that point.
    /// </summary>
    private void LoadMachineClass(XNode classNode) {
      if (classNode != null) {
        string machineClassName = null;
        List<PXMUIPropertyItem> machiningTypes = new List<PXMUIPropertyItem>();
        if (classNode.NodeType == XmlNodeType.Element) {
          foreach (XAttribute attribNode in ((XElement)classNode).Attributes()) {
            if (string.Compare(attribNode.Name.LocalName, "name", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
              machineClassName = attribNode.Value;
            }
          }
          PXMUIPropertyItem uiPropItem = null;
          foreach (XNode machningNode in ((XElement)classNode).Nodes()) {
            if (machningNode.NodeType == XmlNodeType.Element) {
              if (string.Compare((machningNode as XElement).Name.LocalName, "MACHINING_TYPE", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
                uiPropItem = new PXMUIPropertyItem();
                uiPropItem.LoadFromXML(machningNode);
                machiningTypes.Add(uiPropItem);
              }
              if (string.Compare((machningNode as XElement).Name.LocalName, "MACHINE_PARAM", System.StringComparison.InvariantCultureIgnoreCase) == 0) {
                uiPropItem = new PXMUIPropertyItem();
                uiPropItem.LoadFromXML(machningNode);
                _uiLogicMachineParam[machineClassName] = uiPropItem;
              }
            }
          }
        }
        // A class without a name or without machining types is not added. A later class with the
        // same name replaces the earlier list rather than extending it.
        if (!string.IsNullOrEmpty(machineClassName) && (machiningTypes.Count > 0)) {
          _uiLogicDictionary[machineClassName] = machiningTypes;
        }
      }
    }

    /// <summary>
    /// Returns the XmlFile of the first machining type whose name matches ignoring case. It returns
    /// an empty string if the class or type is not found, and null if the matching element had no
    /// xmlfile attribute. A null machineClass makes TryGetValue throw.
    /// </summary>
    public string GetXMlFileName(string machineClass, string machiningType) {
      string xmlFileName = string.Empty;
      List<PXMUIPropertyItem> machiningList = null;

      if (_uiLogicDictionary.TryGetValue(machineClass, out machiningList)) {
        foreach (PXMUIPropertyItem item in machiningList) {
          if (string.Compare(item.Name, machiningType, System.StringComparison.CurrentCultureIgnoreCase) == 0) {
            xmlFileName = item.XmlFile;
            break;
          }
        }
      }

      return xmlFileName;
    }

    /// <summary>
    /// Returns an empty string when the class has no MACHINE_PARAM entry; a null machineClass
    /// throws.
    /// </summary>
    public string GetMachienParamXMlFileName(string machineClass) {
      string xmlFileName = string.Empty;
      PXMUIPropertyItem item = null;
      if (_uiLogicMachineParam.TryGetValue(machineClass, out item)) {
        xmlFileName = item.XmlFile;
      }
      return xmlFileName;
    }

    public string GetToolTypeXMLFileName() {
      return _uiLogicToolTypeProperty.XmlFile;
    }
  }
}
