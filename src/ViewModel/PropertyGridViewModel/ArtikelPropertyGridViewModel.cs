/*
 * Backs a property grid for editing one article record. The constructor takes services, the system
 * path and optional info labels from the service locator. FillPropertyGrid loads the named article
 * into the shared _article object, picks a preview image and builds two property groups. Each
 * generated property is keyed by a FIELD_ID value, and the base class routes reads and edits back
 * through the Get and Set overrides, which map that key onto an article property. SaveData and
 * SaveAs write _article back with Update, and the static DeleteData removes an article and its
 * related records by name.
 */
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WPFFramework.ViewModel;
using WPFFramework.Services;
using imos.Data.Model.Artikel;
using ElementManagerControl.Services.Message;
using imos.Data.Model.Basisdaten;
using WPFFramework.Services.Message;
using MVVMHelper = imos.MVVMHelper;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	/// <summary>
	/// Property grid view model for articles; all field access goes through the single _article
	/// instance, so the group builders only add fields once an article has been loaded or created.
	/// </summary>
	public class ArtikelPropertyGridViewModel : BasePropertyGridViewModel
	{
		private IimosFavoriteList _favouriteList = null;
		/// <summary>
		/// Resolved in the constructor; supplies the BOOL list used by the four yes/no combo boxes
		/// in the Details group.
		/// </summary>
		private IimosDataList _dataList = null;
		/// <summary>
		/// Rebuilt on each FillGroupProperty_Main; its visibility depends on the article type and
		/// on the kind of API interface.
		/// </summary>
		private ImportExportPropertyViewModel _importExportControl;


		/// <summary>
		/// Only resolved when IApplicationSettings resolves. If it stays null, the import/export
		/// control is hidden and CallModifyArticleDlg returns false.
		/// </summary>
		protected IimosAPIInterface _apiInterface;

		/// <summary>
		/// Single Articles instance shared by all methods. LoadArticlesData or GetMainDataBaseItem
		/// creates it lazily, and later loads reuse it instead of replacing it.
		/// </summary>
		protected Articles _article = null;

		/// <summary>
		/// Folder that ShowImage prefixes to picture values containing no backslash; the
		/// constructor builds it from the system path setting.
		/// </summary>
		protected string _articlepicpath = string.Empty;
		/// <summary>
		/// Replaces the &lt;SYS&gt; placeholder in picture paths and is the root of the fallback
		/// image lookup in FillPropertyGrid; empty when the setting is absent.
		/// </summary>
		protected string _imossyspath = string.Empty;

		/// <summary>
		/// Kept in fields so the category, article series and calculation principle combos stay
		/// reachable after the group is built. Their values are written through SetStringValue or
		/// SetComboBoxValue, which both handle these three keys.
		/// </summary>
		private FavoriteComboBoxPropertyViewModel _fcbCalcPrinciple;
		private FavoriteComboBoxPropertyViewModel _fcbWarengruppe;
		private FavoriteComboBoxPropertyViewModel _fcbArticleCategory;

		/// <summary>
		/// Picture field; SetStringValue calls its SetRelPath, so FillGroupProperty_Main must have
		/// created it before a PICTURE edit arrives.
		/// </summary>
		private TextBoxWithOpenFiledialogPropertyViewModel zeichnungsname;

		/// <summary>
		/// Optional custom labels for the nineteen info text boxes, filled from settings
		/// ARTIKELINFONAME_1 to ARTIKELINFONAME_19; an empty value keeps the default translated
		/// label.
		/// </summary>
		private string strNameArtikelInfo1 = string.Empty;
		private string strNameArtikelInfo2 = string.Empty;
		private string strNameArtikelInfo3 = string.Empty;
		private string strNameArtikelInfo4 = string.Empty;
		private string strNameArtikelInfo5 = string.Empty;
		private string strNameArtikelInfo6 = string.Empty;
		private string strNameArtikelInfo7 = string.Empty;
		private string strNameArtikelInfo8 = string.Empty;
		private string strNameArtikelInfo9 = string.Empty;
		private string strNameArtikelInfo10 = string.Empty;
		private string strNameArtikelInfo11 = string.Empty;
		private string strNameArtikelInfo12 = string.Empty;
		private string strNameArtikelInfo13 = string.Empty;
		private string strNameArtikelInfo14 = string.Empty;
		private string strNameArtikelInfo15 = string.Empty;
		private string strNameArtikelInfo16 = string.Empty;
		private string strNameArtikelInfo17 = string.Empty;
		private string strNameArtikelInfo18 = string.Empty;
		private string strNameArtikelInfo19 = string.Empty;


		/// <summary>
		/// Resolves the data list, favourite list, settings and API interface. A TryResolve that
		/// fails leaves its field null instead of throwing.
		/// </summary>
		public ArtikelPropertyGridViewModel()
			: base()
		{
			MVVMHelper.ServiceLocator.TryResolve<IimosDataList>(out _dataList);
			MVVMHelper.ServiceLocator.TryResolve<IimosFavoriteList>(out _favouriteList);
			IApplicationSettings settings;
			// The API interface and all path and label settings depend on the settings service.
			// Without it, both paths stay empty and every info box keeps its default label.
			if (MVVMHelper.ServiceLocator.TryResolve(out settings))
			{
				MVVMHelper.ServiceLocator.TryResolve<IimosAPIInterface>(out _apiInterface);
				object setting = settings.GetSetting("IMOSPATH_SYS");
				if (setting != null)
				{
					_imossyspath = setting.ToString();
					// The subfolder is appended without adding a separator, so the setting must
					// end in a backslash to form a folder: C:\imos\SYS\ gives
					// C:\imos\SYS\INFO\ANGOLO\.
					_articlepicpath = setting.ToString() + @"INFO\ANGOLO\";
				}			
				// Each label setting is copied only when present; a missing key leaves the empty
				// default, which FillGroupProperty_Info treats as "use the translated label".
				setting = settings.GetSetting("ARTIKELINFONAME_1");
				if (setting != null)
				{
					strNameArtikelInfo1 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_2");
				if (setting != null)
				{
					strNameArtikelInfo2 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_3");
				if (setting != null)
				{
					strNameArtikelInfo3 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_4");
				if (setting != null)
				{
					strNameArtikelInfo4 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_5");
				if (setting != null)
				{
					strNameArtikelInfo5 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_6");
				if (setting != null)
				{
					strNameArtikelInfo6 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_7");
				if (setting != null)
				{
					strNameArtikelInfo7 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_8");
				if (setting != null)
				{
					strNameArtikelInfo8 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_9");
				if (setting != null)
				{
					strNameArtikelInfo9 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_10");
				if (setting != null)
				{
					strNameArtikelInfo10 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_11");
				if (setting != null)
				{
					strNameArtikelInfo11 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_12");
				if (setting != null)
				{
					strNameArtikelInfo12 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_13");
				if (setting != null)
				{
					strNameArtikelInfo13 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_14");
				if (setting != null)
				{
					strNameArtikelInfo14 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_15");
				if (setting != null)
				{
					strNameArtikelInfo15 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_16");
				if (setting != null)
				{
					strNameArtikelInfo16 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_17");
				if (setting != null)
				{
					strNameArtikelInfo17 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_18");
				if (setting != null)
				{
					strNameArtikelInfo18 = setting.ToString();
				}
				setting = settings.GetSetting("ARTIKELINFONAME_19");
				if (setting != null)
				{
					strNameArtikelInfo19 = setting.ToString();
				}
			}
		}


		protected override void Initialize()
		{
			base.Initialize();
		}

		protected override void Deinitialize()
		{
			base.Deinitialize();
		}


		/// <summary>
		/// Returns DATA_WRITE_PROTECTED only for a loaded article whose Sys flag is set; with no
		/// article, or Sys false, it returns NONE.
		/// </summary>
		public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			ContentBaseItemViewModel.StatusFlags status = ContentBaseItemViewModel.StatusFlags.NONE;

			if (_article != null && _article.Sys)
				status |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;

			return status;
		}


		/// <summary>
		/// Update errors are logged and the save returns false.
		/// </summary>
		public bool SaveData()
		{
			// With no article loaded nothing is written, and the result stays true.
			bool retVal = true;
			try
			{
				if (_article != null)
				{
					_article.Update();
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.IMOS, SeverityE.ERROR, "ArtikelPropertyGridViewModel-> SaveData Error:" + ex.ToString());
				retVal = false;
			}

			return retVal;
		}


		/// <summary>
		/// Renames the current article in place and writes it with Update, after first setting its
		/// Type from GetSaveAsFixedType. It returns false only when an exception was logged, and
		/// true when no article is loaded.
		/// </summary>
		public bool SaveAs(string newname)
		{
			bool retVal = true;
			try
			{
				if (_article != null)
				{
					// Own articles are stored as ZUKAUF and each EDIS item type as the matching
					// article type. The template case and any unlisted value leave Type as loaded.
					switch (GetSaveAsFixedType())
					{
						case FolderItemType.ITEM_ARTICLE_OWN:
							_article.Type = (int)ArticleTypeE.ZUKAUF;
							break;
						case FolderItemType.ITEM_ARTICLE_EDIS_VARIO:
							_article.Type = (int)ArticleTypeE.EDIS_VARIO;
							break;
						case FolderItemType.ITEM_ARTICLE_EDIS_OWN:
							_article.Type = (int)ArticleTypeE.EDIS_OWN;
							break;
						case FolderItemType.ITEM_ARTICLE_EDIS_ADV:
							_article.Type = (int)ArticleTypeE.EDIS_ADV;
							break;
						case FolderItemType.ITEM_ARTICLE_TEMPLATE:
							break;
					}
					// Name and Main_Name both take the new name, so the two fields agree in the
					// written record.
					_article.Name = newname;
					_article.Main_Name = newname;
					_article.Update();
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.IMOS, SeverityE.ERROR, "ArtikelPropertyGridViewModel-> SaveAs Error:" + ex.ToString());
				retVal = false;
			}

			return retVal;
		}

		/// <summary>
		/// Removes the article, its favourite entry and the records of ten further data classes
		/// that share the same name, all through the given connection and temporary flag. A null or
		/// empty name does nothing. The steps run in order inside one try, so an exception stops
		/// the remaining deletes; it is only logged, and the caller gets no result.
		/// </summary>
		public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
		{
			try
			{
				if (!string.IsNullOrEmpty(name))
				{
					Articles.Delete(sqlConnect, name, temporary);
					IimosFavoriteList favObj = null;
					// The method is static, so it resolves the favourite list itself instead of
					// using the instance field. If the list does not resolve, the favourite entry
					// is left in place.
					if (MVVMHelper.ServiceLocator.TryResolve(out favObj))
					{
						favObj.RemoveFavourite(FavoriteListType.ARTICLES,name);
					}
					imos.Data.Model.Artikel.Anglclie.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglconi.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglconn.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglelem.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglelfr.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglellfor.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglgrtx.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglmach.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglprim.Delete(sqlConnect, name, temporary);
					imos.Data.Model.Artikel.Anglzone.Delete(sqlConnect, name, temporary);
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.IMOS, SeverityE.ERROR, "ArtikelPropertyGridViewModel-> DeleteData Error:" + ex.ToString());
			}
		}

		/// <summary>
		/// Reads the named record into _article. Exceptions are logged, not rethrown, so
		/// FillPropertyGrid carries on with whatever _article holds after the failed read.
		/// </summary>
		public virtual void LoadArticlesData(string Name)
		{
			try
			{
				if (_article == null)
				{
					// Created once with the connection inherited from the base class; later loads
					// read into this same object.
					_article = new Articles(_sqlConnect);
				}
				_article.Read(Name);
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.IMOS, SeverityE.ERROR, "ArtikelPropertyGridViewModel-> LoadArticlesData Error:" + ex.ToString());
			}
		}


		/// <summary>
		/// Gives the base class the record that bound fields read and write. When nothing is loaded
		/// yet, it creates one and fills it with ReadEmptyFields, so the result is never null.
		/// Later calls return the same instance.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_article == null)
			{
				_article = new Articles(_sqlConnect);
				_article.ReadEmptyFields();
			}
			return _article;
		}

		/// <summary>
		/// Turns a stored picture reference into a loaded bitmap. A leading &lt;SYS&gt; becomes the
		/// system path, and a bare file name is looked up in the article picture folder. For
		/// example, with system path C:\SYS\, "&lt;SYS&gt;\INFO\a.png" becomes C:\SYS\\INFO\a.png
		/// and, after collapsing, C:\SYS\INFO\a.png, while "a.png" becomes
		/// C:\SYS\INFO\ANGOLO\a.png. Blank input or a missing file returns null.
		/// </summary>
		public BitmapImage ShowImage(string pic)
		{
			//als PropertyGrid Image Vorbereiten
			BitmapImage bitmap1 = null;
			try
			{
				if (!string.IsNullOrWhiteSpace(pic))
				{
					if (pic.StartsWith("<SYS>"))
					{
						pic = pic.Replace("<SYS>", _imossyspath);
					}
					// Doubled backslashes, for example from "<SYS>" followed by a path that starts
					// with a backslash, are reduced to single ones; a leading network path prefix is kept.
					bool isNetworkPath = pic.StartsWith(@"\\");
					pic = pic.Replace(@"\\", @"\");
					if (isNetworkPath)
					{
						// Example: \\srv\pics\a.png collapses to \srv\pics\a.png, and the
						// prepended backslash restores \\srv\pics\a.png.
						pic = @"\" + pic;
					}
					string tmppic = string.Empty;

					// Any backslash marks the value as a path; only bare file names get the
					// picture folder prefix.
					if (pic.Contains(@"\"))
					{
						tmppic = pic;
					}
					else
					{
						tmppic = _articlepicpath + pic;
					}
					// A missing file is not an error; the method simply returns null.
					if (System.IO.File.Exists(tmppic))
					{
						bitmap1 = new BitmapImage();
						bitmap1.BeginInit();
						// OnLoad reads the whole image during EndInit, so the bitmap does not need
						// the file afterwards.
						bitmap1.CacheOption = BitmapCacheOption.OnLoad;
						bitmap1.CreateOptions = BitmapCreateOptions.DelayCreation; //otherwise the whole file is permanently locked
						// new Uri on an absolute path gives a file URI. A relative path here makes
						// the constructor throw, and the catch below logs it.
						bitmap1.UriSource = new Uri(tmppic);
						bitmap1.EndInit();
					}
				}

			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.IMOS, SeverityE.ERROR, "ArtikelPropertyGridViewModel-> ShowImage Error:" + ex.ToString());
			}
			return bitmap1;
		}

		/// <summary>
		/// Keys handed to the Create helpers and passed back by the base class into the Get and Set
		/// overrides, which switch on them. Values run from 0 upward in declaration order. Each
		/// override maps only part of the members. An unmapped key falls to that method's default:
		/// an empty string, null, -1, or no write.
		/// </summary>
		enum FIELD_ID
		{
			TYPE = 0,
			CATEGORIE,
			MAIN_NAME,
			DIRECTORY,
			DESCRIPT_1,
			DESCRIPT_2,
			SIZEX_REAL,
			SIZEX_PLAN,
			SIZEX_FIX,
			SIZEY_REAL,
			SIZEY_PLAN,
			SIZEY_FIX,
			SIZEZ_REAL,
			SIZEZ_PLAN,
			SIZE_Z_FIX,
			REFHEIGHT,
			MANUFACTUR,
			SET_,
			ART_NUMBER,
			PRICE_1,
			PRICE_2,
			PRICE_3,
			PRICE_4,
			PRICE_5,
			PRICE_6,
			PRICE_7,
			INFO_1,
			INFO_2,
			INFO_3,
			INFO_4,
			INFO_5,
			INFO_6,
			INFO_7,
			INFO_8,
			INFO_9,
			INFO_10,
			INFO_11,
			INFO_12,
			INFO_13,
			INFO_14,
			INFO_15,
			DATUM,
			VON_,
			CATALOG_ID,
			WORKPLAN_ID,
			Z_REF_NEW,
			Z_REF_OLD,
			HRASTERID,
			ATTBLOCK,
			DATE_LASTCHANGE,
			SWEIGHT,
			ARTICLECATEGORY_NAME,
			CALCPRINCIPLE,
			ARTICLESERIES,
			IS_OWN_POSITION,
			IN_DECO_CATALOG,
			IS_PURCHASED,
			IS_INSTALLATION,
			PICTURE,
			VAR_LIST
		}

		/// <summary>
		/// Loads the named article, chooses the preview for Image1, rebuilds the property groups
		/// and clears Image2. CreateProperties reads _article, so it must run after the load.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			LoadArticlesData(name);
			// Cleared first, so an article without a resolvable picture shows none instead of the
			// previous article's image.
			Image1 = null;

			if (_article != null)
			{
				Name = _article.Name;
				string filename = _article.Picture;
				// Without a stored picture, the article name is tried under the system path's
				// Info\Angolo folder with .png, then .jpg, then .bmp. The first existing file
				// wins, and if none exists the preview stays empty. Example: for an article named
				// KS1 with only KS1.jpg present, the .png check fails and the .jpg path is used.
				if (string.IsNullOrEmpty(filename))
				{
					// The format adds its own backslash. If the system path already ends in one,
					// ShowImage later collapses the doubled backslash.
					filename = string.Format(@"{0}\Info\Angolo\{1}.png", _imossyspath, Name);
					if (!File.Exists(filename))
					{
						filename = filename.Replace(".png", ".jpg");
						if (!File.Exists(filename))
						{
							filename = filename.Replace(".jpg", ".bmp");
							if (!File.Exists(filename))
							{
								filename = string.Empty;
							}
						}
					}
				}
				if (!string.IsNullOrEmpty(filename))
				{
					// A stored picture may be a bare name or carry <SYS>; ShowImage resolves both.
					Image1 = ShowImage(filename);
				}
			}

			CreateProperties();			
			Image2 = null;
		}

		/// <summary>
		/// Builds the Details and Article-Info groups into a fresh collection. DestroyProperties is
		/// called only after both groups exist, and then Properties is replaced. The two change
		/// notifications let bindings pick up the new list and its visibility.
		/// </summary>
		public void CreateProperties()
		{
			ObservableCollection<BasePropertyViewModel> newProperties = new ObservableCollection<BasePropertyViewModel>();

			var group1 = FillGroupProperty_Main();
			group1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMAPPING_16);
			newProperties.Add(group1);

			var group2 = FillGroupProperty_Info();
			group2.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPMAPPING_16);
			newProperties.Add(group2);

			DestroyProperties();
			Properties = newProperties;
			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => PropertyGridVisible);
		}
	


		/// <summary>
		/// Builds the Details group; with no article loaded it returns the labelled group with no
		/// properties. It also stores the import/export, picture and favourite combo view models in
		/// fields that later edits use.
		/// </summary>
		public GroupPropertyViewModel FillGroupProperty_Main()
		{
			GroupPropertyViewModel group = new GroupPropertyViewModel();
			group.Label = Translate(5164, "Details");
			group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_MAPPING);

			if (_article != null)
			{
				// CallModifyArticleDlg is the action behind the import/export control.
				_importExportControl = CreateArticleImportExportProperty(CallModifyArticleDlg);
				if (_importExportControl != null)
				{
					// The control is shown only for EDIS_OWN articles with an API interface that
					// is not an imosGenAPIInterface. Any other type, or a failed CheckBool because
					// the interface is missing, hides it.
					if (_article.Type == (int)ArticleTypeE.EDIS_OWN && imosLogging.CheckBool(_apiInterface != null, CoderE.PROGRAMMER, SeverityE.WARN, "ArtikelPropertyGridViewModel.FillGroupProperty_Main(): _apiInterface == null"))
					{
						// No changes using the IMOS GEN API.
						_importExportControl.IsVisible = !(_apiInterface is imosGenAPIInterface);
					}
					else
					{
						_importExportControl.IsVisible = false;
					}
					group.Properties.Add(_importExportControl);
				}
				group.Properties.Add(CreateTextBox(1220, "Beschreibung", FIELD_ID.DESCRIPT_1, _article));
				group.Properties.Add(CreateTextBox(18012, "Kurztext", FIELD_ID.DESCRIPT_2, _article));
				// Type is shown as translated text from HoleArtikelTyptext and has no case in
				// SetStringValue, so the box is disabled.
				TextBoxPropertyViewModel tb = CreateTextBox(5351, "Artikeltyp", FIELD_ID.TYPE, _article);
				tb.Enabled = false;
				group.Properties.Add(tb);
				_fcbArticleCategory = CreateFavoriteEditableComboBox(7524, "Artikelkategorie", FIELD_ID.ARTICLECATEGORY_NAME, _article, FavoriteListType.ARTICLE_CATEGORY);
				group.Properties.Add(_fcbArticleCategory);
				zeichnungsname = CreateTextBoxWithOpenFiledialog(5737, "Zeichnung", FIELD_ID.PICTURE, _article);
				// The <SYS> prefix in the start folders is the same placeholder ShowImage expands.
				zeichnungsname.InitialDir = @"<SYS>\INFO\ANGOLO\";
				// ZUKAUF articles cannot have their picture edited.
				if (_article.Type == (int)ArticleTypeE.ZUKAUF)
				{
					zeichnungsname.Enabled = false;
				}
				group.Properties.Add(zeichnungsname);
				TextBoxWithOpenFiledialogPropertyViewModel att = CreateTextBoxWithOpenFiledialog(9559, "Attributblock", FIELD_ID.ATTBLOCK, _article);
				att.InitialDir = @"<SYS>\AttDWG\";
				group.Properties.Add(att);
				// Yes/no fields use the BOOL data list; GetComboBoxValue and SetComboBoxValue
				// exchange them as index 0 or 1.
				group.Properties.Add(CreateComboBox(19842, "In Dekokatalog", FIELD_ID.IN_DECO_CATALOG, _article, _dataList.GetList(IMOSDATALIST_TYPE.BOOL)));
				group.Properties.Add(CreateComboBox(19908, "Ist Kaufteil", FIELD_ID.IS_PURCHASED, _article, _dataList.GetList(IMOSDATALIST_TYPE.BOOL)));
				group.Properties.Add(CreateComboBox(20029, "Installationsobjekt", FIELD_ID.IS_INSTALLATION, _article, _dataList.GetList(IMOSDATALIST_TYPE.BOOL)));
				group.Properties.Add(CreateComboBox(19909, "Eigenständige Artikelposition", FIELD_ID.IS_OWN_POSITION, _article, _dataList.GetList(IMOSDATALIST_TYPE.BOOL)));

				// The variable list combo appears only when an IDevLevel service resolves and
				// reports a level of 1002 or higher.
				if (MVVMHelper.ServiceLocator.TryResolve(out IDevLevel devLevel) && devLevel.IsDevLevelBiggerOrEqual(1002))
				{
					group.Properties.Add(CreateComboBox(16622, "Variablen Liste", FIELD_ID.VAR_LIST, _article, GetVarList()));
				}

				_fcbWarengruppe = CreateFavoriteEditableComboBox(24127, "Warengruppe", FIELD_ID.ARTICLESERIES, _article, FavoriteListType.ARTICLESERIES);
				group.Properties.Add(_fcbWarengruppe);

				_fcbCalcPrinciple = CreateFavoriteEditableComboBox(19026, "Kalkulationsprinzip", FIELD_ID.CALCPRINCIPLE, _article, FavoriteListType.CALCPRINCIPLE);
				group.Properties.Add(_fcbCalcPrinciple);

				// damit die Textboxen und der obere Editor links und rechts aneinander anschliessen
				group.Properties.Add(new EmptyPropertyViewModel());
			}
			return group;
		}

		/// <summary>
		/// Returns the variable list names with an empty DataListElement inserted first, so the
		/// combo offers a blank choice whose Key SetComboBoxValue writes to Var_List. The cast
		/// throws if the names are not an ObservableCollection.
		/// </summary>
		private ObservableCollection<DataListElement> GetVarList()
		{
			VariablesListPrincipleCollection vars = new VariablesListPrincipleCollection(_sqlConnect);
			ObservableCollection<DataListElement> ret = (ObservableCollection<DataListElement>)vars.GetVariablesListPrincipleNames();
			ret.Insert(0, new DataListElement());
			return ret;
		}


		/// <summary>
		/// Builds nineteen text boxes. Each takes its label from the matching ARTIKELINFONAME
		/// setting when that is non-empty, and otherwise from the translated default. Boxes 1 to 15
		/// bind INFO_1 to INFO_15.
		/// </summary>
		public GroupPropertyViewModel FillGroupProperty_Info()
		{
			GroupPropertyViewModel group = new GroupPropertyViewModel();
			group.Label = Translate(10150, "Artikel-Info");
			group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_FARB_MAPPING);
			if (_article != null)
			{
				var txtInfo1 = CreateTextBox(1901, "Info 1", FIELD_ID.INFO_1, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo1))
				{
					txtInfo1.Label = strNameArtikelInfo1;
				}
				group.Properties.Add(txtInfo1);

				var txtInfo2 = CreateTextBox(1902, "Info 2", FIELD_ID.INFO_2, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo2))
				{
					txtInfo2.Label = strNameArtikelInfo2;
				}
				group.Properties.Add(txtInfo2);

				var txtInfo3 = CreateTextBox(1903, "Info 3", FIELD_ID.INFO_3, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo3))
				{
					txtInfo3.Label = strNameArtikelInfo3;
				}
				group.Properties.Add(txtInfo3);

				var txtInfo4 = CreateTextBox(1904, "Info 4", FIELD_ID.INFO_4, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo4))
				{
					txtInfo4.Label = strNameArtikelInfo4;
				}
				group.Properties.Add(txtInfo4);

				var txtInfo5 = CreateTextBox(1905, "Info 5", FIELD_ID.INFO_5, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo5))
				{
					txtInfo5.Label = strNameArtikelInfo5;
				}
				group.Properties.Add(txtInfo5);

				var txtInfo6 = CreateTextBox(1906, "Info 6", FIELD_ID.INFO_6, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo6))
				{
					txtInfo6.Label = strNameArtikelInfo6;
				}
				group.Properties.Add(txtInfo6);

				var txtInfo7 = CreateTextBox(1907, "Info 7", FIELD_ID.INFO_7, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo7))
				{
					txtInfo7.Label = strNameArtikelInfo7;
				}
				group.Properties.Add(txtInfo7);

				var txtInfo8 = CreateTextBox(1908, "Info 8", FIELD_ID.INFO_8, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo8))
				{
					txtInfo8.Label = strNameArtikelInfo8;
				}
				group.Properties.Add(txtInfo8);

				var txtInfo9 = CreateTextBox(1909, "Info 9", FIELD_ID.INFO_9, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo9))
				{
					txtInfo9.Label = strNameArtikelInfo9;
				}
				group.Properties.Add(txtInfo9);

				var txtInfo10 = CreateTextBox(1910, "Info 10", FIELD_ID.INFO_10, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo10))
				{
					txtInfo10.Label = strNameArtikelInfo10;
				}
				group.Properties.Add(txtInfo10);

				var txtInfo11 = CreateTextBox(1911, "Info 11", FIELD_ID.INFO_11, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo11))
				{
					txtInfo11.Label = strNameArtikelInfo11;
				}
				group.Properties.Add(txtInfo11);

				var txtInfo12 = CreateTextBox(1912, "Info 12", FIELD_ID.INFO_12, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo12))
				{
					txtInfo12.Label = strNameArtikelInfo12;
				}
				group.Properties.Add(txtInfo12);

				var txtInfo13 = CreateTextBox(1913, "Info 13", FIELD_ID.INFO_13, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo13))
				{
					txtInfo13.Label = strNameArtikelInfo13;
				}
				group.Properties.Add(txtInfo13);

				var txtInfo14 = CreateTextBox(1914, "Info 14", FIELD_ID.INFO_14, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo14))
				{
					txtInfo14.Label = strNameArtikelInfo14;
				}
				group.Properties.Add(txtInfo14);

				var txtInfo15 = CreateTextBox(1915, "Info 15", FIELD_ID.INFO_15, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo15))
				{
					txtInfo15.Label = strNameArtikelInfo15;
				}
				group.Properties.Add(txtInfo15);

				// From here the info boxes edit fields outside INFO_*: box 16 binds ART_NUMBER,
				// then MANUFACTUR, SET_ and PRICE_1, in that order.
				var txtInfo16 = CreateTextBox(24181, "Info 16", FIELD_ID.ART_NUMBER, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo16))
				{
					txtInfo16.Label = strNameArtikelInfo16;
				}
				group.Properties.Add(txtInfo16);

				var txtInfo17 = CreateTextBox(24182, "Info 17", FIELD_ID.MANUFACTUR, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo17))
				{
					txtInfo17.Label = strNameArtikelInfo17;
				}
				group.Properties.Add(txtInfo17);

				var txtInfo18 = CreateTextBox(24183, "Info 18", FIELD_ID.SET_, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo18))
				{
					txtInfo18.Label = strNameArtikelInfo18;
				}
				group.Properties.Add(txtInfo18);

				var txtInfo19 = CreateTextBox(24184, "Info 19", FIELD_ID.PRICE_1, _article);
				if (!string.IsNullOrEmpty(strNameArtikelInfo19))
				{
					txtInfo19.Label = strNameArtikelInfo19;
				}
				group.Properties.Add(txtInfo19);

			}


			return group;
		}

		/// <summary>
		/// Opens the item behind a favourite combo box. The favourite type is mapped to a folder
		/// item type, and a NavigateItemMessage is sent with the combo as its callback handler. The
		/// method does nothing if the sender is not a FavoriteComboBoxPropertyViewModel, the type
		/// has no mapping, or there is no broker.
		/// </summary>
		protected override void comboBoxPropertyViewModel_OnButtonClick(object sender, EventArgs e)
		{
			FavoriteComboBoxPropertyViewModel ccb = sender as FavoriteComboBoxPropertyViewModel;
			SelectedObjItemType? folderItemType = ccb != null ? HistoryTranslation.GetRight(ccb.FavoriteType) : null;
			if (ccb != null && folderItemType != null && _messageBroker != null)
			{
				// With nothing selected, the message carries an empty item name.
				string itemName = string.Empty;
				if (ccb.SelectedItem != null)
				{
					itemName = ccb.SelectedItem.Name;
				}

				NavigateItemMessage msg = new NavigateItemMessage
				{
					HistoryTreeCallbackHandler = ccb,
					CurrentType = folderItemType.Value,
					FieldId = ccb.FieldId,
					FolderItem = itemName,
					NewOne = true,
				};
				_messageBroker.TryReceive<INavigateItemMessage>(msg);
			}
		}

		/// <summary>
		/// Turns the numeric article type into its translated display text. Two extra raw codes
		/// share the labels of EDIS_OWN and EDIS_VARIO, and any other value gives an empty string.
		/// </summary>
		private string HoleArtikelTyptext(int iType)
		{
			string TypText = string.Empty;
			switch (iType)
			{
				case (int)ArticleTypeE.ZUKAUF:
					TypText = Translation.Translate(9195, "Zukaufteil");
					break;
				case (int)ArticleTypeE.EDIS_OWN:
				case 460:
					TypText = Translation.Translate(5995, "Artikel Designer");
					break;
				case (int)ArticleTypeE.EDIS_VARIO:
				case 450:
					TypText = Translation.Translate(9197, "VARIO");
					break;
				case (int)ArticleTypeE.EDIS_ADV:
					TypText = Translation.Translate(7856, "Objekt Designer");
					break;
				
				default:
					TypText = string.Empty;
					break;
			}
			return TypText;
		}


		/// <summary>
		/// Reads a text field for the grid. T must be FIELD_ID and fields an IArticles, or
		/// NotSupportedException is thrown. Keys without a case, including those listed as giving
		/// no output, return an empty string.
		/// </summary>
		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			string result = string.Empty;

			// as FIELD_ID? on the generic T gives null for any T that is not FIELD_ID, which leads
			// to the exception below.
			FIELD_ID? fieldEnum = type as FIELD_ID?;
			if (fieldEnum == null || !(fields is IArticles))
				throw new NotSupportedException();

			IArticles fd = (IArticles)fields;

			switch (fieldEnum.Value)
			{

				case FIELD_ID.TYPE:
					// TYPE yields display text rather than the stored number.
					result = HoleArtikelTyptext(fd.Type);
					break;
				case FIELD_ID.CATEGORIE:
					result = fd.Categorie;
					break;
				case FIELD_ID.MAIN_NAME:
					result = fd.Main_Name;
					break;
				case FIELD_ID.DESCRIPT_1:
					result = fd.Descript_1;
					break;
				case FIELD_ID.DESCRIPT_2:
					result = fd.Descript_2;
					break;
				case FIELD_ID.ART_NUMBER:
					result = fd.Art_Number;
					break;
				case FIELD_ID.MANUFACTUR:
					result = fd.Manufactur;
					break;
				case FIELD_ID.SET_:
					result = fd.Set_;
					break;
				case FIELD_ID.PRICE_1:
					result = fd.Price_1;
					break;
				case FIELD_ID.INFO_1:
					result = fd.Info_1;
					break;
				case FIELD_ID.INFO_2:
					result = fd.Info_2;
					break;
				case FIELD_ID.INFO_3:
					result = fd.Info_3;
					break;
				case FIELD_ID.INFO_4:
					result = fd.Info_4;
					break;
				case FIELD_ID.INFO_5:
					result = fd.Info_5;
					break;
				case FIELD_ID.INFO_6:
					result = fd.Info_6;
					break;
				case FIELD_ID.INFO_7:
					result = fd.Info_7;
					break;
				case FIELD_ID.INFO_8:
					result = fd.Info_8;
					break;
				case FIELD_ID.INFO_9:
					result = fd.Info_9;
					break;
				case FIELD_ID.INFO_10:
					result = fd.Info_10;
					break;
				case FIELD_ID.INFO_11:
					result = fd.Info_11;
					break;
				case FIELD_ID.INFO_12:
					result = fd.Info_12;
					break;
				case FIELD_ID.INFO_13:
					result = fd.Info_13;
					break;
				case FIELD_ID.INFO_14:
					result = fd.Info_14;
					break;
				case FIELD_ID.INFO_15:
					result = fd.Info_15;
					break;
				case FIELD_ID.PICTURE:
					result = fd.Picture;
					break;
				case FIELD_ID.ATTBLOCK:
					result = fd.AttBlock;
					break;
				// keine Ausgabe in diesem Feldern
				case FIELD_ID.DIRECTORY:
				case FIELD_ID.SIZEX_REAL:
				case FIELD_ID.SIZEX_PLAN:
				case FIELD_ID.SIZEX_FIX:
				case FIELD_ID.SIZEY_REAL:
				case FIELD_ID.SIZEY_PLAN:
				case FIELD_ID.SIZEY_FIX:
				case FIELD_ID.SIZEZ_REAL:
				case FIELD_ID.SIZEZ_PLAN:
				case FIELD_ID.SIZE_Z_FIX:
				case FIELD_ID.REFHEIGHT:
				case FIELD_ID.PRICE_2:
				case FIELD_ID.PRICE_3:
				case FIELD_ID.PRICE_4:
				case FIELD_ID.PRICE_5:
				case FIELD_ID.PRICE_6:
				case FIELD_ID.PRICE_7:
				case FIELD_ID.DATUM:
				case FIELD_ID.VON_:
				case FIELD_ID.CATALOG_ID:
				case FIELD_ID.WORKPLAN_ID:
				case FIELD_ID.Z_REF_NEW:
				case FIELD_ID.Z_REF_OLD:
				case FIELD_ID.HRASTERID:
					break;

			}
			return result;
		}

		/// <summary>
		/// Combo values are read from _article after the same type checks as the other overrides.
		/// The three favourite combos return the stored name. The four yes/no fields return 1 for
		/// true and 0 for false, matching the BOOL list index. VAR_LIST returns its key, and any
		/// other key gives null.
		/// </summary>
		protected override object GetComboBoxValue<T>(IimosData fields, T type)
		{
			object result = null;

			FIELD_ID? fieldEnum = type as FIELD_ID?;
			if (fieldEnum == null || !(fields is IArticles))
				throw new NotSupportedException();

			IArticles fd = (IArticles)fields;

			switch (fieldEnum.Value)
			{


				case FIELD_ID.CALCPRINCIPLE:
					result = _article.CalculationPrinciple;

					break;
				case FIELD_ID.ARTICLESERIES:
					result = _article.Articleseries;

					break;
				case FIELD_ID.ARTICLECATEGORY_NAME:
					result = _article.Articlecategory_Name;

					break;
				case FIELD_ID.IS_OWN_POSITION:
					if (_article.IsOwnPosition)
					{
						result = 1;
					}
					else
					{
						result = 0;
					}

					break;
				case FIELD_ID.IN_DECO_CATALOG:
					if (_article.InDecoCatalog)
					{
						result = 1;
					}
					else
					{
						result = 0;
					}
					break;
				case FIELD_ID.IS_PURCHASED:
					if (_article.IsPurchased)
					{
						result = 1;
					}
					else
					{
						result = 0;
					}
					break;
				case FIELD_ID.IS_INSTALLATION:
					if (_article.IsInstallation)
					{
						result = 1;
					}
					else
					{
						result = 0;
					}
					break;
				case FIELD_ID.VAR_LIST:
						result = _article.Var_List;
						break;
			}
			return result;
		}

		/// <summary>
		/// Returns the NO_IMAGE resource for the text fields: category, main name, both
		/// descriptions, ART_NUMBER to PRICE_1 and INFO_1 to INFO_15. All other keys give null.
		/// </summary>
		protected override ImageSource GetImage<T>(IimosData fields, T type)
		{
			ImageSource result = null;
			FIELD_ID? fieldEnum = type as FIELD_ID?;
			if (fieldEnum == null || !(fields is IArticles))
				throw new NotSupportedException();

			switch (fieldEnum.Value)
			{
				case FIELD_ID.CATEGORIE:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.MAIN_NAME:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.DESCRIPT_1:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.DESCRIPT_2:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ART_NUMBER:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.MANUFACTUR:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.SET_:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.PRICE_1:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_1:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_2:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_3:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_4:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_5:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_6:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_7:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_8:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_9:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_10:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_11:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_12:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_13:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_14:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.INFO_15:
					result = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
			}
			return result;
		}

		/// <summary>
		/// Gives the maximum input length as the column size from the field info of the named
		/// column. Keys without a case return -1.
		/// </summary>
		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			FIELD_ID? fieldEnum = type as FIELD_ID?;
			if (fieldEnum == null || !(fields is IArticles))
				throw new NotSupportedException();

			IimosData typedFields = fields;
			int columnSize = -1;
			switch (fieldEnum.Value)
			{
				case FIELD_ID.CATEGORIE:
					columnSize = typedFields.GetFieldInfo("Categorie").ColumnSize;
					break;
				case FIELD_ID.MAIN_NAME:
					columnSize = typedFields.GetFieldInfo("Main_Name").ColumnSize;
					break;
				case FIELD_ID.DESCRIPT_1:
					columnSize = typedFields.GetFieldInfo("Descript_1").ColumnSize;
					break;
				case FIELD_ID.DESCRIPT_2:
					columnSize = typedFields.GetFieldInfo("Descript_2").ColumnSize;
					break;
				case FIELD_ID.ART_NUMBER:
					columnSize = typedFields.GetFieldInfo("Art_Number").ColumnSize;
					break;
				case FIELD_ID.MANUFACTUR:
					columnSize = typedFields.GetFieldInfo("MANUFACTUR").ColumnSize;
					break;
				case FIELD_ID.SET_:
					columnSize = typedFields.GetFieldInfo("SET_").ColumnSize;
					break;
				case FIELD_ID.PRICE_1:
					columnSize = typedFields.GetFieldInfo("PRICE_1").ColumnSize;
					break;
				case FIELD_ID.INFO_1:
					columnSize = typedFields.GetFieldInfo("INFO_1").ColumnSize;
					break;
				case FIELD_ID.INFO_2:
					columnSize = typedFields.GetFieldInfo("INFO_2").ColumnSize;
					break;
				case FIELD_ID.INFO_3:
					columnSize = typedFields.GetFieldInfo("INFO_3").ColumnSize;
					break;
				case FIELD_ID.INFO_4:
					columnSize = typedFields.GetFieldInfo("INFO_4").ColumnSize;
					break;
				case FIELD_ID.INFO_5:
					columnSize = typedFields.GetFieldInfo("INFO_5").ColumnSize;
					break;
				case FIELD_ID.INFO_6:
					columnSize = typedFields.GetFieldInfo("INFO_6").ColumnSize;
					break;
				case FIELD_ID.INFO_7:
					columnSize = typedFields.GetFieldInfo("INFO_7").ColumnSize;
					break;
				case FIELD_ID.INFO_8:
					columnSize = typedFields.GetFieldInfo("INFO_8").ColumnSize;
					break;
				case FIELD_ID.INFO_9:
					columnSize = typedFields.GetFieldInfo("INFO_9").ColumnSize;
					break;
				case FIELD_ID.INFO_10:
					columnSize = typedFields.GetFieldInfo("INFO_10").ColumnSize;
					break;
				case FIELD_ID.INFO_11:
					columnSize = typedFields.GetFieldInfo("INFO_11").ColumnSize;
					break;
				case FIELD_ID.INFO_12:
					columnSize = typedFields.GetFieldInfo("INFO_12").ColumnSize;
					break;
				case FIELD_ID.INFO_13:
					columnSize = typedFields.GetFieldInfo("INFO_13").ColumnSize;
					break;
				case FIELD_ID.INFO_14:
					columnSize = typedFields.GetFieldInfo("INFO_14").ColumnSize;
					break;
				case FIELD_ID.INFO_15:
					columnSize = typedFields.GetFieldInfo("INFO_15").ColumnSize;
					break;
				case FIELD_ID.PICTURE:
					columnSize = typedFields.GetFieldInfo("PICTURE").ColumnSize;
					break;
				case FIELD_ID.ATTBLOCK:
					columnSize = typedFields.GetFieldInfo("ATTBLOCK").ColumnSize;
					break;
				// keine Ausgabe in diesem Felder
				case FIELD_ID.DIRECTORY:
				case FIELD_ID.SIZEX_REAL:
				case FIELD_ID.SIZEX_PLAN:
				case FIELD_ID.SIZEX_FIX:
				case FIELD_ID.SIZEY_REAL:
				case FIELD_ID.SIZEY_PLAN:
				case FIELD_ID.SIZEY_FIX:
				case FIELD_ID.SIZEZ_REAL:
				case FIELD_ID.SIZEZ_PLAN:
				case FIELD_ID.SIZE_Z_FIX:
				case FIELD_ID.REFHEIGHT:
				case FIELD_ID.PRICE_2:
				case FIELD_ID.PRICE_3:
				case FIELD_ID.PRICE_4:
				case FIELD_ID.PRICE_5:
				case FIELD_ID.PRICE_6:
				case FIELD_ID.PRICE_7:
					break;
			}
			return columnSize;
		}

		/// <summary>
		/// Writes an edited text back. Most keys go to the IArticles argument. The favourite combo
		/// fields, PICTURE and ATTBLOCK go to _article. TYPE and every key without a case are
		/// ignored.
		/// </summary>
		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			FIELD_ID? fieldEnum = type as FIELD_ID?;
			if (fieldEnum == null || !(fields is IArticles))
				throw new NotSupportedException();

			IArticles fd = (IArticles)fields;
			switch (fieldEnum.Value)
			{

				case FIELD_ID.CATEGORIE:
					fd.Categorie = newValue;
					break;
				case FIELD_ID.MAIN_NAME:
					fd.Main_Name = newValue;
					break;
				case FIELD_ID.DESCRIPT_1:
					fd.Descript_1 = newValue;
					break;
				case FIELD_ID.DESCRIPT_2:
					fd.Descript_2 = newValue;
					break;
				case FIELD_ID.ART_NUMBER:
					fd.Art_Number = newValue;
					break;
				case FIELD_ID.MANUFACTUR:
					fd.Manufactur = newValue;
					break;
				case FIELD_ID.SET_:
					fd.Set_ = newValue;
					break;
				case FIELD_ID.PRICE_1:
					fd.Price_1 = newValue;
					break;
				case FIELD_ID.INFO_1:
					fd.Info_1 = newValue;
					break;
				case FIELD_ID.INFO_2:
					fd.Info_2 = newValue;
					break;
				case FIELD_ID.INFO_3:
					fd.Info_3 = newValue;
					break;
				case FIELD_ID.INFO_4:
					fd.Info_4 = newValue;
					break;
				case FIELD_ID.INFO_5:
					fd.Info_5 = newValue;
					break;
				case FIELD_ID.INFO_6:
					fd.Info_6 = newValue;
					break;
				case FIELD_ID.INFO_7:
					fd.Info_7 = newValue;
					break;
				case FIELD_ID.INFO_8:
					fd.Info_8 = newValue;
					break;
				case FIELD_ID.INFO_9:
					fd.Info_9 = newValue;
					break;
				case FIELD_ID.INFO_10:
					fd.Info_10 = newValue;
					break;
				case FIELD_ID.INFO_11:
					fd.Info_11 = newValue;
					break;
				case FIELD_ID.INFO_12:
					fd.Info_12 = newValue;
					break;
				case FIELD_ID.INFO_13:
					fd.Info_13 = newValue;
					break;
				case FIELD_ID.INFO_14:
					fd.Info_14 = newValue;
					break;
				case FIELD_ID.INFO_15:
					fd.Info_15 = newValue;
					break;
				case FIELD_ID.CALCPRINCIPLE:
					_article.CalculationPrinciple = newValue;
					break;
				case FIELD_ID.ARTICLESERIES:
					_article.Articleseries = newValue;
					break;
				case FIELD_ID.ARTICLECATEGORY_NAME:
					_article.Articlecategory_Name = newValue;
					break;
				case FIELD_ID.PICTURE:
					// The stored value is made relative through the picture property's SetRelPath,
					// while the preview loads from the full path just entered.
					_article.Picture = zeichnungsname.SetRelPath(newValue);
					Image1 = ShowImage(newValue);
					break;
				case FIELD_ID.ATTBLOCK:
					_article.AttBlock = newValue;
					break;
				// keine Ausgabe in diesem Felder
				case FIELD_ID.DIRECTORY:
				case FIELD_ID.SIZEX_REAL:
				case FIELD_ID.SIZEX_PLAN:
				case FIELD_ID.SIZEX_FIX:
				case FIELD_ID.SIZEY_REAL:
				case FIELD_ID.SIZEY_PLAN:
				case FIELD_ID.SIZEY_FIX:
				case FIELD_ID.SIZEZ_REAL:
				case FIELD_ID.SIZEZ_PLAN:
				case FIELD_ID.SIZE_Z_FIX:
				case FIELD_ID.REFHEIGHT:
				case FIELD_ID.PRICE_2:
				case FIELD_ID.PRICE_3:
				case FIELD_ID.PRICE_4:
				case FIELD_ID.PRICE_5:
				case FIELD_ID.PRICE_6:
				case FIELD_ID.PRICE_7:
				case FIELD_ID.DATUM:
				case FIELD_ID.VON_:
				case FIELD_ID.CATALOG_ID:
				case FIELD_ID.WORKPLAN_ID:
				case FIELD_ID.Z_REF_NEW:
				case FIELD_ID.Z_REF_OLD:
				case FIELD_ID.HRASTERID:
				case FIELD_ID.DATE_LASTCHANGE:
				case FIELD_ID.SWEIGHT:
					break;
			}
		}

		/// <summary>
		/// Writes a combo choice to _article. The favourite and variable list fields take the
		/// element Key. The yes/no fields become true only for Index 1, so any other index, 0
		/// included, stores false. Keys without a case are ignored.
		/// </summary>
		protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
		{
			FIELD_ID? fieldEnum = type as FIELD_ID?;
			if (fieldEnum == null || !(fields is IArticles))
				throw new NotSupportedException();

			IArticles fd = (IArticles)fields;
			switch (fieldEnum.Value)
			{
				case FIELD_ID.CALCPRINCIPLE:
					_article.CalculationPrinciple = newValue.Key;
					break;
				case FIELD_ID.ARTICLESERIES:
					_article.Articleseries = newValue.Key;
					break;
				case FIELD_ID.ARTICLECATEGORY_NAME:
					_article.Articlecategory_Name = newValue.Key;
					break;
				case FIELD_ID.IS_OWN_POSITION:
					if (newValue.Index == 1)
					{
						_article.IsOwnPosition = true;
					}
					else
					{
						_article.IsOwnPosition = false;
					}
					break;
				case FIELD_ID.IN_DECO_CATALOG:
					if (newValue.Index == 1)
					{
						_article.InDecoCatalog = true;
					}
					else
					{
						_article.InDecoCatalog = false;
					}
					break;
				case FIELD_ID.IS_PURCHASED:
					if (newValue.Index == 1)
					{
						_article.IsPurchased = true;
					}
					else
					{
						_article.IsPurchased = false;
					}
					break;
				case FIELD_ID.IS_INSTALLATION:
					if (newValue.Index == 1)
					{
						_article.IsInstallation = true;
					}
					else
					{
						_article.IsInstallation = false;
					}
					break;
				case FIELD_ID.VAR_LIST:
					_article.Var_List = newValue.Key;
					break;
			}
		}


		/// <summary>
		/// Opens the API's modify-article dialog for the current article name over the given
		/// window. It returns false when no article or API interface is present or the call returns
		/// -1. Any other return counts as success and sends a folder tree refresh through the
		/// message broker.
		/// </summary>
		private bool CallModifyArticleDlg(IntPtr windowHandle)
		{
			bool result = false;

			if (_article != null && _apiInterface != null)
			{
				// we need this to prevent blocking the disposal of the article.
				// we also ignore the return value in case of a dialog wont be loaded for an article in template state.
				result = _apiInterface.CallModifyArticleDialog(_article.Name, windowHandle) != -1;
				if (result)
				{
					// refresh in case of the dialog has deleted an existing article which not in template state
					FolderTreeViewRefreshMessage msg = new FolderTreeViewRefreshMessage();
					_messageBroker.TryReceive<IFolderTreeViewRefreshMessage>(msg);
				}
			}
			return result;
		}
	}
}
