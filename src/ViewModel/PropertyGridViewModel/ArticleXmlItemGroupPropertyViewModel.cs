/*
 * Edits the article XML attribute records and the visibility record for one variable type and
 * name, shown as an expandable property group. The definitions always use the fixed type pair
 * TML_XML_TID and TXT. Each field is bound to an entry in an index that merges the stored records
 * with new records seeded from the definition defaults. The visibility record is saved through the
 * data tracker. The tracker's recorded operation decides whether that record is saved or deleted,
 * while attribute records are deleted and re-inserted.
 */
using ElementManagerControl.HelperClassen.FieldGenerators;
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
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
  public class ArticleXmlItemGroupPropertyViewModel : GroupPropertyViewModel
  {
    private ISQLConnect _sqlConnect;
    public ISQLConnect SqlConnect
    {
      get
      {
        // Resolved from the service locator on first use and cached.
        return _sqlConnect ?? (_sqlConnect = ServiceLocator.Resolve<ISQLConnect>());
      }
    }

    private DataTrackerService _dataTracker;
    public DataTrackerService DataTracker
    {
      get
      {
        // Keeps the NONE or INSERT operation for each record; SaveData asks it for the visibility
        // record's operation and uses it to save.
        return _dataTracker ?? (_dataTracker = new DataTrackerService());
      }
    }

    private IArticleXmlAttrNamesDataMem _articleXmlAttrNamesDataMem;
    public IArticleXmlAttrNamesDataMem ArticleXmlAttrNamesDataMem
    {
      get
      {
        // No constructor argument sets this, so it is always resolved from the locator.
        return _articleXmlAttrNamesDataMem ?? (_articleXmlAttrNamesDataMem = ServiceLocator.Resolve<IArticleXmlAttrNamesDataMem>());
      }
    }

    /// <summary>
    /// Cast to int wherever it is used as part of a record key.
    /// </summary>
    private IMOSVARIABLELIST_TYPE _vTyp;
    public IMOSVARIABLELIST_TYPE VTyp
    {
      get
      {
        return _vTyp;
      }
      set
      {
        _vTyp = value;
      }
    }

    private string _name;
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

    private IEnumerable<IArticleXmlItemVis> _visList;
    public IEnumerable<IArticleXmlItemVis> VisList
    {
      get
      {
        // Loaded once for the type and name present at first read; renaming does not reload it.
        return _visList ?? (_visList = new ArticleXmlItemVisData().GetList((int)VTyp, Name));
      }
    }

    private IArticleXmlItemVis _vis;
    public IArticleXmlItemVis Vis
    {
      get
      {
        // Uses the first stored record; if there is none, it creates a blank record with the
        // current type and name and tracks it as an insert.
        if (_vis == null)
        {
          if (VisList.Count() > 0)
          {
            _vis = VisList.First();
            DataTracker.Track(_vis, DataTrackerService.SAVE_OP.NONE);
          }
          else
          {
            ArticleXmlItemVis newData = new ArticleXmlItemVis(SqlConnect);

            newData.ReadEmptyFields();
            newData.VTyp = (int)VTyp;
            newData.Name = Name;

            _vis = newData;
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
        // The definition set is the same for every instance, whatever VTyp is.
        return _attrNames ?? (_attrNames = ArticleXmlAttrNamesDataMem.GetList(ArticleXmlElementsData.TYPE.TML_XML_TID, ArticleXmlElementsData.VALUE_TYPE.TXT));
      }
    }

    private IEnumerable<IArticleXmlItemAttr> _attrs;
    public IEnumerable<IArticleXmlItemAttr> Attrs
    {
      get
      {
        // Cached like VisList, keyed by the type and name present at first read.
        return _attrs ?? (_attrs = new ArticleXmlItemAttrData().GetList((int)VTyp, Name));
      }
    }

    private Dictionary<string, IArticleXmlItemAttr> _articleXmlAttrIdx;
    public Dictionary<string, IArticleXmlItemAttr> ArticleXmlAttrIdx
    {
      get
      {
        return _articleXmlAttrIdx ?? (_articleXmlAttrIdx = CreateArticleXmlAttrIdx());
      }
    }

    private BasePropertyViewModel _xmlRelevanzProperty;
    public BasePropertyViewModel XmlRelevanzProperty
    {
      get
      {
        if (_xmlRelevanzProperty == null)
        {
          ArticleXmlAttrDataTypeFieldGenerator generator = new ArticleXmlAttrDataTypeFieldGenerator();
          // Bound to the "Value" property of Vis; creating it forces Vis to load or be created.
          _xmlRelevanzProperty = generator.GenerateFieldBool(Translate(26022, "In XML einfügen"), Vis, "Value");
          _xmlRelevanzProperty.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML_RELEVANT);
        }

        return _xmlRelevanzProperty;
      }
    }

    public ArticleXmlItemGroupPropertyViewModel(IMOSVARIABLELIST_TYPE vTyp, string name)
    {
      _vTyp = vTyp;
      _name = name;
      Label = Translate(99999, "Article XML");
      Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML);
      Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_ARTICLEXML);

      // Reads the definitions, the index and Vis during construction.
      CreatePropertyGrid();
    }

    /// <summary>
    /// Puts stored records in first, then adds a new record with the default value for each
    /// definition attribute that is not stored yet. For example, stored X and definitions X and Y
    /// give the stored X (NONE) and a new Y (INSERT).
    /// </summary>
    Dictionary<string, IArticleXmlItemAttr> CreateArticleXmlAttrIdx()
    {
      Dictionary<string, IArticleXmlItemAttr> articleXmlAttrIdx = new Dictionary<string, IArticleXmlItemAttr>();

      foreach (ArticleXmlItemAttr attr in Attrs)
      {
        DataTracker.Track(attr, DataTrackerService.SAVE_OP.NONE);
        articleXmlAttrIdx[attr.Attribute] = attr;
      }

      foreach (ArticleXmlAttrNames attr in AttrNames)
      {
        if (!articleXmlAttrIdx.ContainsKey(attr.Attribute))
        {
          ArticleXmlItemAttr newAttr = new ArticleXmlItemAttr(SqlConnect);

          newAttr.ReadEmptyFields();
          newAttr.VTyp = (int)VTyp;
          newAttr.Name = Name;
          newAttr.Attribute = attr.Attribute;
          newAttr.AttrValue = attr.DefaultValue;

          DataTracker.Track(newAttr, DataTrackerService.SAVE_OP.INSERT);
          articleXmlAttrIdx[attr.Attribute] = newAttr;
        }
      }

      // The lazy getter calls this only while the field is null, so the copying of earlier values
      // runs only if an index already exists.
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

    public void CreatePropertyGrid()
    {
      try
      {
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
        imosLogging.Log(CoderE.ARTICLEXML, SeverityE.VERBOSE_3, "ArticleXmlItemGroupPropertyViewModel.CreatePropertyGrid(): Start");
        BasePropertyViewModel v = null;
        ArticleXmlAttrDataTypeFieldGenerator genVC = new ArticleXmlAttrDataTypeFieldGenerator();

        // The relevance checkbox is always the first property.
        properties.Add(XmlRelevanzProperty);

        foreach (IArticleXmlAttrNames attr in AttrNames)
        {
          // Definitions with Show of zero or less get no field, so the IsVisible assignment is
          // always true.
          if (attr.Show > 0)
          {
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
        // On failure, the fields added before the exception are still returned.
        imosLogging.Log(CoderE.ARTICLEXML, e, "sth. went wrong in ArticleXmlGroupPropertyViewModel.CreatePropertyGridTask()");
      }

      return properties;
    }

    /// <summary>
    /// Attribute records are deleted by type and name and re-inserted only when their value is
    /// non-empty; type and name are reassigned first so that SaveAs writes them under the new name.
    /// </summary>
    public void SaveData()
    {
      new ArticleXmlItemAttrData().Delete((int)VTyp, Name);

      foreach (KeyValuePair<string, IArticleXmlItemAttr> item in ArticleXmlAttrIdx)
      {
        if (!string.IsNullOrEmpty(item.Value.AttrValue))
        {
          item.Value.VTyp = (int)VTyp;
          item.Value.Name = Name;
          item.Value.Insert();
        }
      }

      // A record read or created under another name is written as a new record under the current name.
      if (!string.Equals(Vis.Name, Name))
      {
        Vis.VTyp = (int)VTyp;
        Vis.Name = Name;
        DataTracker.Track(Vis, DataTrackerService.SAVE_OP.INSERT);
      }

      bool valueIsEmpty = string.IsNullOrEmpty(Vis.Value);
      DataTrackerService.SAVE_OP saveOp = DataTracker.GetSaveOp(Vis);

      // An empty value deletes the record only when the tracker sees it as already stored (UPDATE
      // or NONE); a new INSERT record with an empty value is just not written.
      if (valueIsEmpty)
      {
        if (saveOp == DataTrackerService.SAVE_OP.UPDATE || saveOp == DataTrackerService.SAVE_OP.NONE)
        {
          Vis.Delete();
        }
      }
      else
      {
        // A non-empty value is written according to the operation the tracker holds, for example
        // INSERT after a rename.
        DataTracker.Save(Vis);
      }
    }

    /// <summary>
    /// After renaming, SaveData finds the visibility record under the old name and re-tracks it as
    /// an insert under the new name.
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
