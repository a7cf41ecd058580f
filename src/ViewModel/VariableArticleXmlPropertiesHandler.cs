/*
 * Loads, edits and saves the article-XML settings of one entry, identified by Name plus Opt, as
 * property-grid rows. A visualisation record and the attribute records are fetched lazily on first
 * access. Each is registered with one DataTrackerService, as UPDATE when it came from the database
 * or as INSERT when it was created with defaults. The attribute names are looked up by Type, which
 * stays at its default until SetTypes or the setter changes it. FillProperties binds the rows to
 * the tracked objects, and SaveData writes them back through the tracker.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
using imos.Data;
using imos.Data.Model.ArticleXml;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using imos.Translation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using static imos.Data.Services.Data.ArticleXmlElementsData;

namespace ElementManagerControl.ViewModel
{
    public class VariableArticleXmlPropertiesHandler : IPropertiesHandler
    {
        private IMSGFile _msgFile;
        public IMSGFile MsgFile
        {
            get
            {
                // Resolved from the ServiceLocator on first use and then cached; SqlConnect works
                // the same way.
                return _msgFile ?? (_msgFile = ServiceLocator.Resolve<IMSGFile>());
            }
        }

        private ISQLConnect _sqlConnect;
        public ISQLConnect SqlConnect
        {
            get
            {
                return _sqlConnect ?? (_sqlConnect = ServiceLocator.Resolve<ISQLConnect>());
            }
        }

        private DataTrackerService _dataTracker;
        public DataTrackerService DataTracker
        {
            get
            {
                // One tracker per handler. Every record loaded or created below is registered
                // here, and SaveData relies on those registrations.
                return _dataTracker ?? (_dataTracker = new DataTrackerService());
            }
        }

        private TYPE _type;
        public TYPE Type
        {
            get
            {
                return _type;
            }
            // Setting Type directly does not clear the cached AttrNames or the attribute index;
            // only SetTypes does that.
            set
            {
                _type = value;
            }
        }

        private VALUE_TYPE _valueType;
        public VALUE_TYPE ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                _valueType = value;
            }
        }

        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }
            // Changing Name or Opt after first use does not reload VisList, Vis, Attrs or the
            // index, which keep the data loaded for the earlier pair.
            set
            {
                _name = value;
            }
        }

        private string _opt;
        public string Opt
        {
            get
            {
                return _opt;
            }
            set
            {
                _opt = value;
            }
        }

        private IEnumerable<IArticleXmlVis> _visList;
        public IEnumerable<IArticleXmlVis> VisList
        {
            get
            {
                return _visList ?? (_visList = new ArticleXmlVisData().GetList(Name, Opt));
            }
        }

        private IArticleXmlVis _vis;
        public IArticleXmlVis Vis
        {
            get
            {
                // Built on first read. The first stored record is reused and tracked for UPDATE;
                // if none is stored, a fresh record with empty fields and this Name and Opt is
                // tracked for INSERT.
                if (_vis == null)
                {
                    if (VisList.Count() > 0)
                    {
                        _vis = VisList.First();
                        DataTracker.Track(_vis, DataTrackerService.SAVE_OP.UPDATE);
                    }
                    else
                    {
                        var tmpVis = new ArticleXmlVis(SqlConnect);
                        tmpVis.ReadEmptyFields();
                        tmpVis.Name = Name;
                        tmpVis.Opt = Opt;
                        _vis = tmpVis;
                        DataTracker.Track(_vis, DataTrackerService.SAVE_OP.INSERT);
                    }
                }
                return _vis;
            }
        }

        private IEnumerable<IArticleXmlAttrNames> _attrNames;
        public IEnumerable<IArticleXmlAttrNames> AttrNames
        {
            get
            {
                return _attrNames ?? (_attrNames = new ArticleXmlAttrNamesData().GetList(Type));
            }
        }

        private IEnumerable<IArticleXmlAttr> _attrs;
        public IEnumerable<IArticleXmlAttr> Attrs
        {
            get
            {
                return _attrs ?? (_attrs = new ArticleXmlAttrData().GetList(Name, Opt));

            }
        }

        private Dictionary<string, IArticleXmlAttr> _articleXmlAttrIdx;
        public Dictionary<string, IArticleXmlAttr> ArticleXmlAttrIdx
        {
            get
            {
                return _articleXmlAttrIdx ?? (_articleXmlAttrIdx = CreateArticleXmlAttrIdx());
            }
        }

        public VariableArticleXmlPropertiesHandler(string name, string opt = "")
        {
            _name = name;
            _opt = opt;
        }

        /// <summary>
        /// Keys are attribute names. Stored attributes are added first and tracked for UPDATE, and
        /// a later duplicate name overwrites an earlier one. Every name from AttrNames that is
        /// still missing then gets a new record holding its DefaultValue, tracked for INSERT.
        /// Example: stored A and B with names A, B and C gives three entries, and only C is new.
        /// </summary>
        private Dictionary<string, IArticleXmlAttr> CreateArticleXmlAttrIdx(Dictionary<string, IArticleXmlAttr> oldIdx = null)
        {
            var tmp = new Dictionary<string, IArticleXmlAttr>();

            // The foreach casts each element to ArticleXmlAttr.
            foreach (ArticleXmlAttr item in Attrs)
            {
                DataTracker.Track(item, DataTrackerService.SAVE_OP.UPDATE);
                tmp[item.Attribute] = item;
            }

            foreach (var item in AttrNames)
            {
                var attrNames = item as ArticleXmlAttrNames;
                if (!tmp.ContainsKey(attrNames.Attribute))
                {
                    var articlexmlAttr = new ArticleXmlAttr(SqlConnect);
                    articlexmlAttr.ReadEmptyFields();
                    articlexmlAttr.Name = Name;
                    articlexmlAttr.Opt = Opt;
                    articlexmlAttr.Attribute = attrNames.Attribute;
                    articlexmlAttr.AttrValue = attrNames.DefaultValue;
                    DataTracker.Track(articlexmlAttr, DataTrackerService.SAVE_OP.INSERT);
                    tmp[attrNames.Attribute] = articlexmlAttr;
                }
            }

            return tmp;
        }

        public void SetTypes(TYPE type, VALUE_TYPE valueType)
        {
            // Caches are dropped only on a real change, so a second call with the same pair keeps
            // them. Attrs and Vis depend only on Name and Opt, so they are kept in either case.
            if (_type != type || _valueType != valueType)
            {
                _attrNames = null;
                _articleXmlAttrIdx = null;
            }
            _type = type;
            _valueType = valueType;

        }

        public void FillProperties(ObservableCollection<BasePropertyViewModel> properties)
        {
            BasePropertyViewModel item = null;
            var generator = new ArticleXmlAttrDataTypeFieldGenerator();

            // The first row is the "in XML" flag bound to Vis.Value; reading Vis here loads or
            // creates that record and tracks it.
            item = generator.GenerateFieldBool(MsgFile.Translate(26022, "In XML einfügen"), Vis, "Value");
            properties.Add(item);

            foreach (var i in AttrNames)
            {
                // The index is built from the same AttrNames, so each name has an entry, and each
                // row binds to the AttrValue of that record.
                item = generator.GenerateField(MsgFile.Translate(i.MsgNum, i.Attribute), i.DataType, ArticleXmlAttrIdx[i.Attribute], "AttrValue");
                // Rows whose Show is 0 or less are still added, but hidden.
                item.IsVisible = (i.Show > 0);
                properties.Add(item);
            }
        }

        private void FillProperties_Attr()
        {
        }

        public void SaveData()
        {
            // If FillProperties never ran, reading the index here builds it, so missing attributes
            // are created with default values and passed to the tracker as well.
            foreach (var item in ArticleXmlAttrIdx)
            {
                DataTracker.Save(item.Value);
            }
            DataTracker.Save(Vis);
        }
    }
}
