/*
 * Edits the article XML attribute records and the visibility record stored for one name and option
 * pair, shown as a flat property group. Attribute definitions, fetched by type and value type,
 * decide which fields appear. Each field is bound to an entry in a merged index, which holds the
 * stored attribute records plus new records seeded with each missing definition's default value.
 * The constructor builds the grid at once, and SetTypes rebuilds the index and the grid when the
 * type pair changes. SaveData calls the delete routines for the name and option, then inserts only
 * the records whose value is non-empty.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WPFFramework.Services;
using WPFFramework.HelperClassen;
using imos.Data;
using imos.Data.Model.ArticleXml;
using imos.Data.Services.Data;
using imos.Data.Services.Data.Mem.Constraints;
using imos.MVVMHelper;
using imos.Base;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class ArticleXmlGroupPropertyViewModel : FlatGroupPropertyViewModel
  {
    ISQLConnect _sqlConnect;
    public ISQLConnect SqlConnect
    {
      get
      {
        // Resolved from the service locator on first use and cached for the life of this view
        // model.
        return _sqlConnect ?? (_sqlConnect = ServiceLocator.Resolve<ISQLConnect>());
      }
    }

    DataTrackerService _dataTracker;
    public DataTrackerService DataTracker
    {
      get
      {
        // Records taken from Vis and the index are registered here as NONE (already stored) or
        // INSERT (new), but SaveData in this class calls Insert directly and does not consult
        // these operations.
        return _dataTracker ?? (_dataTracker = new DataTrackerService());
      }
    }

    IArticleXmlAttrNamesDataMem _articleXmlAttrNamesDataMem;
    public IArticleXmlAttrNamesDataMem ArticleXmlAttrNamesDataMem
    {
      get
      {
        // The constructor stores the passed instance, so the locator is used only when null was
        // passed.
        return _articleXmlAttrNamesDataMem ?? (_articleXmlAttrNamesDataMem = ServiceLocator.Resolve<IArticleXmlAttrNamesDataMem>());
      }
    }

    ArticleXmlElementsData.TYPE _type;
    public ArticleXmlElementsData.TYPE Type
    {
      get
      {
        return _type;
      }
    }

    ArticleXmlElementsData.VALUE_TYPE _valueType;
    public ArticleXmlElementsData.VALUE_TYPE ValueType
    {
      get
      {
        return _valueType;
      }
    }

    string _name;
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        _name = value;
      }
    }

    string _opt;
    public string Opt
    {
      get
      {
        return _opt;
      }
      // Pushes the new option to Vis and to the stored records in Attrs; records that the index
      // created for missing definitions are not in Attrs and get the option only when SaveData
      // assigns it.
      set
      {
        _opt = value;
        // Reading Vis here may create and track a new blank record if none is stored for the
        // current name and option.
        Vis.Opt = value;

        foreach (IArticleXmlAttr articleXmlItemAttr in Attrs)
        {
          articleXmlItemAttr.Opt = value;
        }
      }
    }

    IEnumerable<IArticleXmlVis> _visList;
    public IEnumerable<IArticleXmlVis> VisList
    {
      get
      {
        // Loaded once; later changes to Name or Opt do not reload it.
        return _visList ?? (_visList = new ArticleXmlVisData().GetList(Name, Opt));
      }
    }

    IArticleXmlVis _vis;
    public IArticleXmlVis Vis
    {
      get
      {
        // Uses the first stored record; if there is none, it makes a blank record carrying the
        // current Name and Opt and tracks it as an insert.
        if (_vis == null)
        {
          if (VisList.Count() > 0)
          {
            _vis = VisList.First();
            DataTracker.Track(_vis, DataTrackerService.SAVE_OP.NONE);
          }
          else
          {
            ArticleXmlVis newData = new ArticleXmlVis(SqlConnect);

            newData.ReadEmptyFields();
            newData.Name = Name;
            newData.Opt = Opt;

            _vis = newData;
            DataTracker.Track(_vis, DataTrackerService.SAVE_OP.INSERT);
          }
        }

        return _vis;
      }
    }

    IEnumerable<IArticleXmlAttrNames> _attrNames;
    public IEnumerable<IArticleXmlAttrNames> AttrNames
    {
      get
      {
        // SetTypes clears this cache so that the next read fetches the definitions for the new
        // type pair.
        return _attrNames ?? (_attrNames = ArticleXmlAttrNamesDataMem.GetList(Type, ValueType));
      }
    }

    IEnumerable<IArticleXmlAttr> _attrs;
    public IEnumerable<IArticleXmlAttr> Attrs
    {
      get
      {
        // Cached like VisList, so renaming does not reload the stored records.
        return _attrs ?? (_attrs = new ArticleXmlAttrData().GetList(Name, Opt));
      }
    }

    Dictionary<string, IArticleXmlAttr> _articleXmlAttrIdx;
    public Dictionary<string, IArticleXmlAttr> ArticleXmlAttrIdx
    {
      get
      {
        return _articleXmlAttrIdx ?? (_articleXmlAttrIdx = CreateArticleXmlAttrIdx());
      }
    }

    BasePropertyViewModel _xmlRelevanzProperty;
    public BasePropertyViewModel XmlRelevanzProperty
    {
      get
      {
        if (_xmlRelevanzProperty == null)
        {
          ArticleXmlAttrDataTypeFieldGenerator generator = new ArticleXmlAttrDataTypeFieldGenerator();
          // Built once and bound to the "Value" property of Vis, so it stays tied to the Vis
          // object that existed at its first build.
          _xmlRelevanzProperty = generator.GenerateFieldBool(Translate(26022, "In XML einfügen"), Vis, "Value");
        }

        return _xmlRelevanzProperty;
      }
    }

    /// <summary>
    /// Maps the variable type to the element type and value type pair before constructing.
    /// </summary>
    public static ArticleXmlGroupPropertyViewModel Create(string name, string opt, IMOSVARIABLELIST_TYPE varType, IArticleXmlAttrNamesDataMem articleXmlAttrNamesDataMem)
    {
      var tuple = GetTypes(varType);

      return new ArticleXmlGroupPropertyViewModel(name, opt, tuple.Item1, tuple.Item2, articleXmlAttrNamesDataMem);
    }

    public ArticleXmlGroupPropertyViewModel(string name, string opt, 
      ArticleXmlElementsData.TYPE type, 
      ArticleXmlElementsData.VALUE_TYPE valueType, 
      IArticleXmlAttrNamesDataMem articleXmlAttrNamesDataMem)
    {
      _name = name;
      _opt = opt;
      _type = type;
      _valueType = valueType;
      _articleXmlAttrNamesDataMem = articleXmlAttrNamesDataMem;
      Label = Translate(26024, "Article XML");
      Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
      IsExpanded = true;

      // Building the grid reads AttrNames, the index and Vis, so the data loads happen during
      // construction.
      CreatePropertyGrid();
    }

    /// <summary>
    /// Builds the index in two steps: stored records first, then a new record for each definition
    /// whose attribute is not stored yet. For example, stored A and B with definitions B and C give
    /// A and B as stored records (NONE) and C as a new record with C's default value (INSERT). If
    /// two stored records share an attribute, the later one wins.
    /// </summary>
    Dictionary<string, IArticleXmlAttr> CreateArticleXmlAttrIdx()
    {
      Dictionary<string, IArticleXmlAttr> articleXmlAttrIdx = new Dictionary<string, IArticleXmlAttr>();

      foreach (ArticleXmlAttr attr in Attrs)
      {
        DataTracker.Track(attr , DataTrackerService.SAVE_OP.NONE);
        articleXmlAttrIdx[attr.Attribute] = attr;
      }

      foreach (ArticleXmlAttrNames attr in AttrNames)
      {
        if (!articleXmlAttrIdx.ContainsKey(attr.Attribute))
        {
          ArticleXmlAttr newAttr = new ArticleXmlAttr(SqlConnect);

          newAttr.ReadEmptyFields();
          newAttr.Name = Name;
          newAttr.Opt = Opt;
          newAttr.Attribute = attr.Attribute;
          newAttr.AttrValue = attr.DefaultValue;

          DataTracker.Track(newAttr, DataTrackerService.SAVE_OP.INSERT);
          articleXmlAttrIdx[attr.Attribute] = newAttr;
        }
      }

      // When an index already exists (a rebuild from SetTypes), values already in it are copied
      // onto entries with the same attribute key, so edits survive a type change.
      if (_articleXmlAttrIdx != null)
      {
        foreach (var item in articleXmlAttrIdx)
        {
          if (_articleXmlAttrIdx.ContainsKey(item.Key))
          {
            item.Value.AttrValue = _articleXmlAttrIdx[item.Key].AttrValue;
          }
        }
      }

      return articleXmlAttrIdx;
    }

    public static Tuple<ArticleXmlElementsData.TYPE, ArticleXmlElementsData.VALUE_TYPE> GetTypes(IMOSVARIABLELIST_TYPE varType)
    {
      return WPFFramework.Dialogs.ArticleXmlGen.Services.ArticleXmlData.GetTypes(varType);
    }

    public void SetTypes(IMOSVARIABLELIST_TYPE varType)
    {
      var tuple = GetTypes(varType);
      SetTypes(tuple.Item1, tuple.Item2);
    }

    public void SetTypes(ArticleXmlElementsData.TYPE type, ArticleXmlElementsData.VALUE_TYPE valueType)
    {
      // Only a real change to the pair triggers a rebuild, but the definition cache is cleared
      // either way.
      bool renew = (_type != type || _valueType != valueType);
      _type = type;
      _valueType = valueType;
      _attrNames = null;

      if (renew)
      {
        // Assigned directly rather than cleared, because CreateArticleXmlAttrIdx reads the old
        // index to carry values over before it is replaced.
        _articleXmlAttrIdx = CreateArticleXmlAttrIdx();
        CreatePropertyGrid();
      }
    }

    public void CreatePropertyGrid()
    {
      try
      {
        // The new list is built before DestroyProperties, so the old properties are torn down only
        // after their replacement exists; on an exception the old grid stays.
        ObservableCollection<BasePropertyViewModel> properties = CreatePropertyGridTask();
        
        DestroyProperties(true);

        Properties = properties;
        OnPropertyChanged(() => Properties);
      }
      catch (Exception e)
      {
        imosLogging.Log(CoderE.ARTICLEXML, e, "sth. went wrong in ArticleXmlGroupPropertyViewModel.CreatePropertyGridTask()");
      }
    }

    public ObservableCollection<BasePropertyViewModel> CreatePropertyGridTask()
    {
      ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

      try
      {
        imosLogging.Log(CoderE.ARTICLEXML, SeverityE.VERBOSE_3, "ArticleXmlGroupPropertyViewModel.CreatePropertyGrid(): Start");
        BasePropertyViewModel v = null;
        ArticleXmlAttrDataTypeFieldGenerator genVC = new ArticleXmlAttrDataTypeFieldGenerator();

        // The relevance checkbox always comes first, ahead of the attribute fields.
        properties.Add(XmlRelevanzProperty);

        foreach (IArticleXmlAttrNames attr in AttrNames)
        {
          // Only definitions with Show above zero get a field, so the visibility set below is
          // always true.
          if (attr.Show > 0)
          {
            // The index holds a key for every definition because it is built from the same
            // AttrNames; a missing key would throw, and the catch would return only the fields
            // added so far.
            v = genVC.GenerateField(
              Translate(attr.MsgNum, attr.Attribute),
              attr.DataType,
              ArticleXmlAttrIdx[attr.Attribute],
              "AttrValue");
            v.IsVisible = attr.Show > 0;
            properties.Add(v);
          }
        }
      }
      catch (Exception e)
      {
        imosLogging.Log(CoderE.ARTICLEXML, e, "sth. went wrong in ArticleXmlGroupPropertyViewModel.CreatePropertyGridTask()");
      }

      return properties;
    }

    /// <summary>
    /// Name and Opt are written onto every record before insert so that SaveAs stores them under
    /// the new name. The visibility record is inserted only when its value is non-empty.
    /// </summary>
    public void SaveData()
    {
      new ArticleXmlVisData().Delete(Name, Opt);
      new ArticleXmlAttrData().Delete(Name, Opt);

      foreach (KeyValuePair<string, IArticleXmlAttr> item in ArticleXmlAttrIdx)
      {
        if (!string.IsNullOrEmpty(item.Value.AttrValue))
        {
          item.Value.Name = Name;
          item.Value.Opt = Opt;
          item.Value.Insert();
        }
      }

      if (!string.IsNullOrEmpty(Vis.Value))
      {
        Vis.Name = Name;
        Vis.Opt = Opt;
        Vis.Insert();
      }
    }

    /// <summary>
    /// Changes only Name; the cached lists and index keep their loaded records, which SaveData then
    /// writes under the new name.
    /// </summary>
    public void SaveAs(string newName)
    {
      Name = newName;
      SaveData();
    }

    protected override void Deinitialize()
    {
      base.Deinitialize();
    }
  }
}
