// Stand-in for WPFFramework.ViewSettings.RadTreeListViewSettings: keeps the column widths and order of a tree list under a key; this stand-in keeps them for the running process.
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace WPFFramework.ViewSettings
{
    public class RadTreeListViewSettings
    {
        private static readonly Dictionary<string, Dictionary<int, (DataGridLength Width, int DisplayIndex)>> _layouts = new Dictionary<string, Dictionary<int, (DataGridLength, int)>>();
        private readonly RadTreeListView _grid;
        private readonly string _key;

        public RadTreeListViewSettings(RadTreeListView grid, string key, ApplicationSettingsBase settings)
        {
            _grid = grid;
            _key = key;
        }

        /// <summary>Gives the columns the layout kept under the key; the layout is kept again when the control unloads.</summary>
        public void Attach(FrameworkElement control)
        {
            if (_layouts.TryGetValue(_key, out var layout))
            {
                var columns = ((DataGrid)_grid).Columns;
                foreach (var pair in layout.Where(p => p.Key < columns.Count))
                {
                    columns[pair.Key].Width = pair.Value.Width;
                    columns[pair.Key].DisplayIndex = pair.Value.DisplayIndex;
                }
            }
            control.Unloaded += (sender, e) => _layouts[_key] = ((DataGrid)_grid).Columns.Select((c, i) => (i, c)).ToDictionary(p => p.i, p => (p.c.Width, p.c.DisplayIndex));
        }
    }
}
