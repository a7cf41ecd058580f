/*
 * Shows the connectors of one connector set as favourite combo fields, one per row of the
 * IConnSelTree collection passed in, and writes those rows back to the database. The collection is
 * shared and changed in place: AddNewVerbinder appends rows, SetStringValue sets a row's ChildID,
 * and Insert renames and renumbers rows before inserting each one. Update deletes the set's stored
 * rows by name and then inserts them again, while SaveAs only inserts under the new name. The
 * enabled state is read when each field is built, and SetEnabled pushes it to the fields that
 * already exist.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Connections;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    /// <summary>
    /// The connectors of a connector set (its CONNSELTREE rows, in ParentNum order): one favourite
    /// combo per connector, shown with the connector's photo from the connector folder. Saving
    /// rewrites the rows of the set.
    /// </summary>
    public class ZubehorVerbinderPropertyGridViewModel : BasePropertyGridViewModel
    {
        public enum FIELD_ID
        {
            VERBINDER
        }

        private readonly string _name;
        private readonly string _connImgPath;
        private readonly ObservableCollection<IConnSelTree> _connSelTree;
        private bool _enabled = true;

        public ZubehorVerbinderPropertyGridViewModel(string name, string connImgPath, ObservableCollection<IConnSelTree> connSelTree)
        {
            _name = name;
            _connImgPath = connImgPath;
            // A null collection becomes an empty one, so the grid starts without fields and the
            // first added connector gets number 1.
            _connSelTree = connSelTree ?? new ObservableCollection<IConnSelTree>();
            FillPropertyGrid(name);
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }

        public override void FillPropertyGrid(string name)
        {
            var properties = new ObservableCollection<BasePropertyViewModel>();
            // Fields follow ParentNum order, not collection order; rows numbered 3, 1, 2 give
            // fields for 1, 2, 3.
            foreach (var connector in _connSelTree.OrderBy(c => c.ParentNum))
            {
                properties.Add(CreateConnectorField(connector));
            }
            DestroyProperties();
            Properties = properties;
        }

        private BasePropertyViewModel CreateConnectorField(IConnSelTree connector)
        {
            var field = CreateGridFavoriteEditableComboBox(FIELD_ID.VERBINDER, connector, FavoriteListType.CONNECTOR);
            // Fields built after SetEnabled(false) start disabled too, since _enabled is read
            // here.
            field.Enabled = _enabled;
            return field;
        }

        /// <summary>
        /// Appends an empty connector with the next number.
        /// </summary>
        public void AddNewVerbinder()
        {
            var connector = new ConnSelTree(_sqlConnect);
            connector.ReadEmptyFields();
            connector.Name = _name;
            // The next number is one above the highest, not Count + 1, so gaps are kept: numbers
            // 1, 2, 5 give 6, and an empty set gives 1.
            connector.ParentNum = _connSelTree.Count == 0 ? 1 : _connSelTree.Max(c => c.ParentNum) + 1;
            _connSelTree.Add(connector);
            // The field is appended without re-sorting; the new number is the highest, so the
            // fields stay in ParentNum order.
            Properties.Add(CreateConnectorField(connector));
            DataChanged = true;
        }

        /// <summary>
        /// Deletes the set's rows and writes the connectors again, numbered 1..n in their order.
        /// </summary>
        public void Update()
        {
            // The stored rows of the set go first, so Insert replaces them instead of adding to
            // them.
            ConnSelTreeCollection.Delete(_sqlConnect, _name);
            Insert(_name);
            DataChanged = false;
        }

        public void SaveAs(string newname)
        {
            // Nothing stored under newname is deleted first; Insert sets every row's Name to
            // newname in memory, while _name keeps the old name.
            Insert(newname);
            DataChanged = false;
        }

        private void Insert(string name)
        {
            int number = 1;
            // OfType skips IConnSelTree rows that are no ConnSelTree, so they are neither
            // renumbered nor written. ToList fixes the order before ParentNum is rewritten in the
            // loop; numbers 1, 2, 5 become 1, 2, 3.
            foreach (var connector in _connSelTree.OrderBy(c => c.ParentNum).OfType<ConnSelTree>().ToList())
            {
                connector.Name = name;
                connector.ParentNum = number++;
                connector.Insert();
            }
        }

        public void SetEnabled(bool value)
        {
            _enabled = value;
            foreach (var property in Properties)
            {
                property.Enabled = value;
            }
            // Only Enabled is raised as changed; the fields' Enabled is set directly above.
            OnPropertyChanged(() => Enabled);
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            return null;
        }

        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // The combo shows the connector's ChildID, or null when the row is no IConnSelTree.
            return (fields as IConnSelTree)?.ChildID;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var connector = fields as IConnSelTree;
            // Choosing the value that is already set does not mark the grid as changed.
            if (connector != null && connector.ChildID != newValue)
            {
                connector.ChildID = newValue;
                DataChanged = true;
            }
        }

        protected override int GetStringLength<T>(IimosData fields, T type)
        {
            // The input length is capped by the size of the CHILDID column; the cast throws for
            // data that is no ImosDataBase.
            return ((ImosDataBase)fields).GetFieldInfo("CHILDID").ColumnSize;
        }

        /// <summary>
        /// The photo of the chosen connector (CONNDESC.PHOTO) from the connector folder; none when
        /// the connector, its photo or the file is missing.
        /// </summary>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            var connector = fields as IConnSelTree;
            if (connector == null || string.IsNullOrEmpty(connector.ChildID))
                return null;

            var connDesc = new ConnDesc(_sqlConnect);
            // The connector description is looked up by NAME equal to the chosen ChildID.
            connDesc.Read(new WhereTemplate { ID = "NAME", condition = WhereCondition.Equal, Value = connector.ChildID });
            // The path is a plain concatenation, so _connImgPath has to end with a directory
            // separator.
            string path = _connImgPath + connDesc.Photo;
            if (string.IsNullOrEmpty(connDesc.Photo) || !File.Exists(path))
                return null;

            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file during EndInit, so the file is not held open
                // afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(path);
                image.EndInit();
                return image;
            }
            catch (Exception ex)
            {
                // A file that fails to load is logged and shows no image, instead of throwing into
                // the grid.
                imosLogging.Log(CoderE.WPFFramework_C, ex, "ZubehorVerbinderPropertyGridViewModel.GetImage<T>(IimosData, T): ");
                return null;
            }
        }
    }
}
