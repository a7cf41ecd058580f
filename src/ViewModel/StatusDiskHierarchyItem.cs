/*
 * Serializable pairing of a hierarchy entry name with its expander states, where setting Name
 * normalizes a "type#rest" key.
 */
using ElementManagerControl.HelperClassen;
using System;

namespace ElementManagerControl.ViewModel
{
  [Serializable]
  public class StatusDiskHierarchyItem
  {
    #region Felder

    private string _name;

    #endregion

    #region Properties

    public string Name
    {
      get { return _name; }
      set
      {
        var name = value;

        if (!string.IsNullOrWhiteSpace(value))
        {
          string[] keyElements = value.Split('#');

          EnumShare.SelectedObjItemType itemType;
          // Only a value with exactly one '#' whose first part converts to an item type is
          // rebuilt, with the enum's string form before the '#'; any other value, blank ones
          // included, is stored as given.
          if (keyElements.Length == 2 && ControlSettingsHelper.ConvertToObjItemType(keyElements[0], out itemType))
          {
            name = string.Format("{0}{1}{2}", itemType, '#', keyElements[1]);
          }
        }
        _name = name;
      }
    }

    public ExpandersDictionary Expanders { get; set; }

    #endregion

    #region Methoden

    public override string ToString()
    {
      // Expanders must be set before this is called, because its ToString is called directly.
      return string.Format("Name=\"{0}\", Expanders=[{1}]", Name, Expanders.ToString());
    }

    #endregion
  }
}
