/*
 * Holds layout settings in a string-keyed dictionary that round-trips through XML: splitter
 * widths, pane flags, and grid row and column sizes. The constructor loads any stored XML and
 * registers the instance in the application settings under SPLITTER_VALUES. The static
 * GetSplitterValues later fetches it from there through the service locator. Each property reads
 * and writes one dictionary entry keyed by the property's own name, and returns a fixed default
 * when the key is absent. ToXmlString produces the text to store again.
 */
using System;
using System.Collections.Concurrent;
using imosLibrary.imos.Base;
using imos.MVVMHelper;
using System.Windows;

namespace ElementManagerControl.HelperClassen
{
    public class SplitterValuesDictionary : ISplitterValuesDictionary
    {
        /// <summary>
        /// The constructor registers the instance under this key and GetSplitterValues reads it
        /// back, so both rely on the same name.
        /// </summary>
        private static string _applicationSettingName = "SPLITTER_VALUES";

        /// <summary>
        /// Values are stored as object, so each getter casts back to the type its setter writes;
        /// any other type under a key makes that cast throw InvalidCastException.
        /// </summary>
        private SerializableDictionary<string, object> _dict;

        #region Static

        /// <summary>
        /// Statische Methode, die die gespeicherten Splitterpositionen aus den Anwendungseinstellungen liefert.
        /// </summary>
        public static ISplitterValuesDictionary GetSplitterValues()
        {
            ISplitterValuesDictionary result = null;
            IApplicationSettings applicationSettings;
            // Returns null when no IApplicationSettings service is registered, or when the stored
            // setting is not an ISplitterValuesDictionary.
            if (ServiceLocator.TryResolve(out applicationSettings))
            {
                result = applicationSettings.GetSetting(_applicationSettingName) as ISplitterValuesDictionary;
            }

            return result;
        }

        #endregion

        public SplitterValuesDictionary(string xmlString, IApplicationSettings applicationSettings)
        {
            _dict = new SerializableDictionary<string, object>();
            // Null, empty or whitespace XML leaves the dictionary empty, so every property then
            // returns its default.
            if (!String.IsNullOrWhiteSpace(xmlString))
            {
                _dict.FromXmlString(xmlString);
            }

            if (applicationSettings != null)
            {
                // With null settings the instance still works but is not registered here, so
                // GetSplitterValues cannot reach it through this constructor.
                applicationSettings.SetSetting(_applicationSettingName, this, true);
            }
        }


        public string ToXmlString()
        {
            // Serializes the current entries, including those written by setters after loading, so
            // later changes are only captured by a later call.
            return _dict.ToXmlString();
        }

        #region HierarchySplitContainerWidth

        public double HierarchySplitContainerWidth
        {
            get
            {
                // NaN rather than 0 marks an unset width; callers can test it with double.IsNaN.
                var result = double.NaN;
                if (_dict.ContainsKey("HierarchySplitContainerWidth"))
                {
                    result = (double)_dict["HierarchySplitContainerWidth"];
                }

                return result;
            }
            set
            {
                // Assigning NaN stores NaN, which then reads back exactly like a missing entry.
                _dict["HierarchySplitContainerWidth"] = value;
            }
        }

        #endregion

        #region PinnedStatus


        public bool PinnedStatus
        {
            get
            {
                // A missing key reads as false; FavHidden and VarHidden below use the same
                // default.
                var result = false;
                if (_dict.ContainsKey("PinnedStatus"))
                {
                    result = (bool)_dict["PinnedStatus"];
                }

                return result;
            }
            set
            {
                // The indexer adds the key on first write and replaces the value afterwards.
                _dict["PinnedStatus"] = value;
            }
        }

        #endregion

        #region FavHidden

        public bool FavHidden
        {
            get
            {
                var result = false;
                if (_dict.ContainsKey("FavHidden"))
                {
                    // The stored object is unboxed as bool, matching what the setter writes.
                    result = (bool)_dict["FavHidden"];
                }

                return result;
            }
            set
            {
                _dict["FavHidden"] = value;
            }
        }

        #endregion

        #region VarHidden

        public bool VarHidden
        {
            get
            {
                var result = false;
                if (_dict.ContainsKey("VarHidden"))
                {
                    // Same pattern as FavHidden: false when unset, the stored flag otherwise.
                    result = (bool)_dict["VarHidden"];
                }

                return result;
            }
            set
            {
                _dict["VarHidden"] = value;
            }
        }

        #endregion

        #region ContainerView_VariableContentHeight

        public string ContainerView_VariableContentHeight
        {
            get
            {
                // Starts empty so that both a missing key and a stored empty value reach the
                // fallback below.
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_VariableContentHeight"))
                {
                    result = (string)_dict["ContainerView_VariableContentHeight"];
                }

                // A stored null or empty string also falls back to "*", so assigning "" resets the
                // entry to its default on the next read.
                if (String.IsNullOrEmpty(result))
                {
                    result = "*";
                }

                return result;
            }
            set
            {
                _dict["ContainerView_VariableContentHeight"] = value;
            }
        }

        #endregion

        #region ContainerView_FavouriteContentHeight

        public string ContainerView_FavouriteContentHeight
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_FavouriteContentHeight"))
                {
                    result = (string)_dict["ContainerView_FavouriteContentHeight"];
                }

                if (String.IsNullOrEmpty(result))
                {
                    // Same fallback as the variable content height: unset, null or "" all read as
                    // "*".
                    result = "*";
                }

                return result;
            }
            set
            {
                _dict["ContainerView_FavouriteContentHeight"] = value;
            }
        }

        #endregion

        #region ContainerView_VarFavContentColumn

        public string ContainerView_VarFavContentColumn
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_VarFavContentColumn"))
                {
                    result = (string)_dict["ContainerView_VarFavContentColumn"];
                }

                if (String.IsNullOrEmpty(result))
                {
                    // Defaults to "*" like the content heights above.
                    result = "*";
                }

                return result;
            }
            set
            {
                _dict["ContainerView_VarFavContentColumn"] = value;
            }
        }

        #endregion

        #region ContainerView_TreeViewContentColum

        public string ContainerView_TreeViewContentColum
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_TreeViewContentColum"))
                {
                    result = (string)_dict["ContainerView_TreeViewContentColum"];
                }

                if (String.IsNullOrEmpty(result))
                {
                    // Defaults to "*"; its key is spelled "ContainerView_TreeViewContentColum"
                    // exactly as the property name, and stored XML must match it.
                    result = "*";
                }

                return result;
            }
            set
            {
                _dict["ContainerView_TreeViewContentColum"] = value;
            }
        }

        #endregion

        #region ContainerView_TreeContentColumn

        public string ContainerView_TreeContentColumn
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_TreeContentColumn"))
                {
                    result = (string)_dict["ContainerView_TreeContentColumn"];
                }

                if (String.IsNullOrEmpty(result))
                {
                    // Also defaults to "*", under its own key separate from
                    // ContainerView_TreeViewContentColum.
                    result = "*";
                }

                return result;
            }
            set
            {
                _dict["ContainerView_TreeContentColumn"] = value;
            }
        }

        #endregion

        #region ContainerView_ContentColumn

        public string ContainerView_ContentColumn
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_ContentColumn"))
                {
                    result = (string)_dict["ContainerView_ContentColumn"];
                }

                if (String.IsNullOrEmpty(result))
                {
                    // Unlike the other container sizes, this one defaults to "3*", e.g. a missing
                    // or empty entry reads as "3*".
                    result = "3*";
                }

                return result;
            }
            set
            {
                _dict["ContainerView_ContentColumn"] = value;
            }
        }

        #endregion

        #region ContainerView_VariableRowHeight

        public string ContainerView_VariableRowHeight
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_VariableRowHeight"))
                {
                    result = (string)_dict["ContainerView_VariableRowHeight"];
                }

                // No fallback here: a missing entry reads as an empty string, and a stored null
                // comes back as null.
                return result;
            }
            set
            {
                _dict["ContainerView_VariableRowHeight"] = value;
            }
        }

        #endregion

        #region ContainerView_TreeRowHeight

        public string ContainerView_TreeRowHeight
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_TreeRowHeight"))
                {
                    result = (string)_dict["ContainerView_TreeRowHeight"];
                }

                // Like the variable row height, unset reads as an empty string with no star
                // default.
                return result;
            }
            set
            {
                _dict["ContainerView_TreeRowHeight"] = value;
            }
        }

        #endregion

        #region ContainerView_FavoritenRowHeight

        public string ContainerView_FavoritenRowHeight
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContainerView_FavoritenRowHeight"))
                {
                    result = (string)_dict["ContainerView_FavoritenRowHeight"];
                }

                // Same rule: empty string when unset, the stored value, even null, otherwise.
                return result;
            }
            set
            {
                _dict["ContainerView_FavoritenRowHeight"] = value;
            }
        }

        #endregion

        #region ContentView_ContainerColumnWidth

        public string ContentView_ContainerColumnWidth
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("ContentView_ContainerColumnWidth"))
                {
                    result = (string)_dict["ContentView_ContainerColumnWidth"];
                }

                // Returns an empty string when unset; callers must supply their own default.
                return result;
            }
            set
            {
                _dict["ContentView_ContainerColumnWidth"] = value;
            }
        }

        #endregion

        #region PropertyGridView_PropertyGridColumnWidth

        public string PropertyGridView_PropertyGridColumnWidth
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("PropertyGridView_PropertyGridColumnWidth"))
                {
                    result = (string)_dict["PropertyGridView_PropertyGridColumnWidth"];
                }

                // No default is applied; a missing entry yields an empty string.
                return result;
            }
            set
            {
                _dict["PropertyGridView_PropertyGridColumnWidth"] = value;
            }
        }

        #endregion

        #region PropertyGridView_ImagesColumnWidth

        public string PropertyGridView_ImagesColumnWidth
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("PropertyGridView_ImagesColumnWidth"))
                {
                    result = (string)_dict["PropertyGridView_ImagesColumnWidth"];
                }

                // Empty string when unset, like the other PropertyGridView widths.
                return result;
            }
            set
            {
                _dict["PropertyGridView_ImagesColumnWidth"] = value;
            }
        }

        #endregion

        #region PropertyGridView_NameColumnWidth

        public string PropertyGridView_NameColumnWidth
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("PropertyGridView_NameColumnWidth"))
                {
                    result = (string)_dict["PropertyGridView_NameColumnWidth"];
                }

                // Empty string when unset; the stored string is returned unchanged otherwise.
                return result;
            }
            set
            {
                _dict["PropertyGridView_NameColumnWidth"] = value;
            }
        }

        #endregion

        #region PropertyGridView_ValueColumnWidth

        public string PropertyGridView_ValueColumnWidth
        {
            get
            {
                var result = String.Empty;
                if (_dict.ContainsKey("PropertyGridView_ValueColumnWidth"))
                {
                    result = (string)_dict["PropertyGridView_ValueColumnWidth"];
                }

                // Empty string when unset, so all four PropertyGridView widths behave alike.
                return result;
            }
            set
            {
                _dict["PropertyGridView_ValueColumnWidth"] = value;
            }
        }

        #endregion
    }
}
