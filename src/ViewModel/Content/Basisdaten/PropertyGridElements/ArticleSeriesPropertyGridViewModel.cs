/*
 * Property grid for an article series record. It reads the record by name, shows one
 * default-settings group with a description text box, and maps that box to the record's Text field
 * through the base class's typed get, set and image callbacks. GetStatus marks system records
 * write-protected, SaveData updates the loaded record, and SaveAs renames it and inserts it as a
 * new one. The record object is kept in _articleseriesdef and reused across loads, and
 * GetMainDataBaseItem creates an empty one when nothing has been loaded yet.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.Properties;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Artikel;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Basisdaten.PropertyGridElements
{
    public class ArticleSeriesPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Resolved from the service locator if registered; it stays null otherwise.
        /// </summary>
        private  IimosFavoriteList _favouriteList;

        protected ArticleSeries _articleseriesdef;

        public ArticleSeriesPropertyGridViewModel()
        {
            ServiceLocator.TryResolve(out _favouriteList);
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        protected override void Deinitialize()
        {
            base.Deinitialize();
        }

        public override void FillPropertyGrid(string name)
        {
            // Clears both preview images before the next record is read.
            Image1 = null;
            Image2 = null;

            LoadArticleSeriesDefData(name); // laden der Daten
            if (_articleseriesdef != null)
            {
                Name = _articleseriesdef.Name;
                CreateProperties();
            }
        }

        public void CreateProperties()
        {
            // The new collection is built before DestroyProperties releases the old entries, then
            // swapped in and announced so bindings on Properties and PropertyGridVisible refresh.
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
            GroupPropertyViewModel dataGrid = FillDefaultSettings();
            dataGrid.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_HEADDATA);
            properties.Add(dataGrid);

            DestroyProperties();

            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Grundeinstellungen
        /// </summary>
        public GroupPropertyViewModel FillDefaultSettings()
        {
            // The text box is tied to the loaded record with key FIELD_ID.COMMENT, the only key
            // the string, length and image overrides below handle.
            GroupPropertyViewModel dataTyp = new GroupPropertyViewModel
            {
                Label = this.Translate(19713, "Grundeinstellungen"),
                Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS),
                Properties =
                    {
                        CreateCommentTextBox(1220, "Beschreibung", FIELD_ID.COMMENT,  _articleseriesdef),
                        new EmptyPropertyViewModel(),
                    }
            };
            return dataTyp;
        }

        public ContentBaseItemViewModel.StatusFlags GetStatus()
        {
            ContentBaseItemViewModel.StatusFlags result = ContentBaseItemViewModel.StatusFlags.NONE;
            // A record flagged Sys gets DATA_WRITE_PROTECTED; for example Sys true yields NONE |
            // DATA_WRITE_PROTECTED, and Sys false yields NONE.
            if ((_articleseriesdef != null) && _articleseriesdef.Sys)
            {
                result |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
            }
            return result;
        }

        protected override bool GetDataChanged()
        {
            bool result = false;
            // Stops at the first property that reports a change; an empty Properties collection
            // gives false.
            foreach (BasePropertyViewModel item in this.Properties)
            {
                if (item.DataChanged)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        public void SaveData()
        {
            if (_articleseriesdef != null)
            {
                _articleseriesdef.Update();
            }
        }

        /// <summary>
        /// Renames the loaded record in place and inserts it, so afterwards the object holds the
        /// new name.
        /// </summary>
        public void SaveAs(string newname)
        {
            if (_articleseriesdef != null)
            {
                _articleseriesdef.Name = newname;
                _articleseriesdef.Insert();
            }
        }

        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary = false)
        {
            // A null or empty name does nothing; the temporary flag is not read.
            if (!String.IsNullOrEmpty(name))
            {
                ArticleSeries.Delete(sqlConnect, name);
            }
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            if (_articleseriesdef == null)
            {
                _articleseriesdef = new ArticleSeries(_sqlConnect);
                // Reads empty fields so a fresh record has its columns before anything is shown.
                _articleseriesdef.ReadEmptyFields();
            }
            return _articleseriesdef;
        }

        public virtual ArticleSeries LoadArticleSeriesDefData(string name) // parametrisiert
        {
            // The instance is created once and then reread for each name.
            if (_articleseriesdef == null)
            {
                _articleseriesdef = new ArticleSeries(_sqlConnect);
            }
            _articleseriesdef.Read(name);
            return _articleseriesdef;
        }

        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // A key that is not FIELD_ID, or a record that is not IArticleSeries, raises
            // NotSupportedException; keys without a case return an empty string.
            if ((type as FIELD_ID?) == null || fields as IArticleSeries == null)
            {
                throw new NotSupportedException();
            }
            IArticleSeries item = fields as IArticleSeries;
            string result = string.Empty;
            switch ((type as FIELD_ID?).Value)
            {
                case FIELD_ID.COMMENT:
                    result = item.Text;
                    break;
            }
            return result;
        }

        protected override System.Windows.Media.ImageSource GetImage<T>(IimosData fields, T type)
        {
            if ((type as FIELD_ID?) == null || fields as IArticleSeries == null)
            {
                throw new NotSupportedException();
            }
            ImageSource result = null;
            switch ((type as FIELD_ID?).Value)
            {
                case FIELD_ID.COMMENT:
                    result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ACADTABLE_BESCHREIBUNGSTEXT);
                    break;
            }
            return result;
        }

        private int GetStringLength(IimosData fields, FIELD_ID type)
        {
            // Stays -1 for keys with no case; COMMENT takes the column size of the COMMENT field.
            int result = -1;

            FIELD_ID? dummy = type as FIELD_ID?;

            if (dummy == null || fields as IArticleSeries == null)
            {
                throw new NotSupportedException();
            }

            IArticleSeries item = fields as IArticleSeries;

            switch (type)
            {
                case FIELD_ID.COMMENT:
                    result = item.GetFieldInfo("COMMENT").ColumnSize;
                    break;
            }
            return result;
        }

        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            if ((type as FIELD_ID?) == null || fields as IArticleSeries == null)
            {
                throw new NotSupportedException();
            }
            else
            {
                switch (type as FIELD_ID?)
                {
                    case FIELD_ID.COMMENT:
                        // The value is written to _articleseriesdef, the record the text box was
                        // built on.
                        _articleseriesdef.Text = newValue;
                        break;
                }
            }
        }

        private enum FIELD_ID
        {
            COMMENT,
        }
    }
}
