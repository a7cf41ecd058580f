/*
 * Builds and edits the property grid for one user group. Loading a group by name reads its record
 * and its stored attribute rows into boolean fields, while the list of licensed dongle features is
 * built once at construction. FillPropertyGrid must run before any editing or saving, because it
 * sets the group, the attribute collection and the ignore-feature array that the checkbox and save
 * methods read. The base class calls the Get/Set overrides with either a FIELD_ID, for group
 * fields, or a HardlockFeatureId, for module checkboxes. Saving writes the group record, replaces
 * its attribute rows, mirrors the flags into GUI_ application settings and hands the group Id to
 * the iXplorer sub-view-models.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Organizer;
using imos.MVVMHelper;
using Newtonsoft.Json;
using Telerik.Windows.Controls;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using WPFFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
	public class UserGrouprightsPropertyGridViewModel : BasePropertyGridViewModel
	{
		#region Variables

		/// <summary>
		/// Keyed by the feature's index in the dongle license list and valued by its display name.
		/// FillFeatureList keeps only features with a positive count and an expiry check that
		/// returns false. SortedList keeps the keys ascending, so the module checkboxes appear in
		/// index order.
		/// </summary>
		SortedList<int, string> _featurelist = new SortedList<int, string>();
		IimosDataList _dataList;

		/// <summary>
		/// Passed as the generic type argument when checkboxes and text boxes are created, so the
		/// Get/Set overrides can switch on it. COMMENT and ENABLE_CATALOG map to string fields of
		/// the group record, and the visibility entries map to the _attr_ booleans.
		/// </summary>
		private enum FIELD_ID
		{
			NAME,
			COMMENT,
			SOURCE,
			PRODUCER,
			EM_PRICE,
			EM_CALC,
			ORGANIZER_CALCTAB,
			ORGANIZER_REPORTS_BOM,
			ORGANIZER_REPORTS_CALC,
			ORGANIZER_REPORTS_QUOTATION,
			ORGANIZER_GRID_COST,
			HARDLOCK_FEATURE,
			ORGANIZER_INSPIRATION,
			ELEMENTMANAGER_INSPIRATION,
			ENABLE_CATALOG,
			ELEMENTMANAGER_WORKFLOWCENTER,
			SHOW_ALL_ORDERS,
		}

		/// <summary>
		/// Each group is rebuilt on every CreateProperies call.
		/// </summary>
		private GroupPropertyViewModel _groupPrinciple, _groupCatalog, _groupvisibility, _groupDongle;

		/// <summary>
		/// Stay null until FillManagerProperties runs; SaveAttributes skips whichever one is still
		/// null.
		/// </summary>
		private UserGrouprightsManagerPropertiesViewModel _managerProperties;
		private UserGrouprightsManagerMethodsViewModel _managerMethods;

		protected UsersGroupPrinciple _usergroup;
		/// <summary>
		/// Feature numbers, held as decimal strings, that are split from the group's Ignore_Feature
		/// text. It is null until FillIgnoreFeatureArray runs with a loaded group, so
		/// IsIgnoreFeature and SetIgnoreFeatureString depend on FillPropertyGrid having run first.
		/// </summary>
		private string[] arrayFeatureProperty;

		ObservableCollection<IUsersGroupAttribute> _attributeList = new ObservableCollection<IUsersGroupAttribute>();
		private UsersGroupAttributeCollection _userAttributeCollection = null;

		/// <summary>
		/// In-memory copies of the group's attribute rows, edited by the visibility checkboxes and
		/// written back by SaveAttributes. They start false, except the last two, which start true;
		/// LoadAttributeData overwrites each one for which a row exists.
		/// </summary>
		bool _attr_emprice;
		bool _attr_emcalc;
		bool _attr_organizertab;
		bool _attr_organizerbom;
		bool _attr_organizercalc;
		bool _attr_organizerquotation;
		bool _attr_organizerGridcost;
		bool _attr_organizerInspiration;
		bool _attr_elementmangerInspiration;
		bool _attr_elementmanagerWorkflowcenter = true;
		bool _attr_showallordersintree = true;

		/// <summary>
		/// Set once from an uncached dongle check. It decides whether the SHOW_ALL_ORDERS checkbox
		/// is shown and whether the GUI_SHOW_ALL_ORDERS setting is written.
		/// </summary>
		bool bMultiTendancyIsAvailable;

		#endregion Variables





		#region Konstruktoren

		/// <summary>
		/// Resolves the data list when that service is registered, checks the multitenancy feature
		/// and builds _featurelist, all before any group is loaded.
		/// </summary>
		public UserGrouprightsPropertyGridViewModel() : base()
		{
			IimosDataList dataList;
			if (ServiceLocator.TryResolve<IimosDataList>(out dataList))
				_dataList = dataList;

			bMultiTendancyIsAvailable = DongleHelperClass.FeatureIdExistsWithoutCache(HardlockFeatureId.FEATURE_IMOSWEB_MULTITENANCY);

			FillFeatureList();
		}

		#endregion Konstruktoren


		/// <summary>
		/// Returns NONE when no group is loaded or the group is not a system group, and
		/// DATA_WRITE_PROTECTED when its Sys flag is set.
		/// </summary>
		public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			ContentBaseItemViewModel.StatusFlags retVal = ContentBaseItemViewModel.StatusFlags.NONE;
			if (_usergroup != null)
			{
				if (_usergroup.Sys)
				{
					retVal |= ContentBaseItemViewModel.StatusFlags.DATA_WRITE_PROTECTED;
				}
			}

			return (retVal);
		}

		/// <summary>
		/// A negative result from Read is treated as not found, and ReadEmptyFields then supplies a
		/// blank record, so callers get an object rather than null in both cases.
		/// </summary>
		public virtual UsersGroupPrinciple LoadData(string Name)
		{
			UsersGroupPrinciple usergroupPrinciple = new UsersGroupPrinciple(_sqlConnect);
			if (usergroupPrinciple.Read(Name) < 0)
				usergroupPrinciple.ReadEmptyFields();

			return (usergroupPrinciple);
		}

		/// <summary>
		/// Needs _usergroup to be set, because the collection is filtered by its Id. Each row is
		/// matched by exact attribute name, the same names SaveAttributes writes, and when two rows
		/// share a name the later one wins. Convert.ToBoolean reads the "True"/"False" text that
		/// bool.ToString produced.
		/// </summary>
		private void LoadAttributeData()
		{
			// The collection is created anew for each group loaded, so it is tied to that group's Id.
			_userAttributeCollection = new UsersGroupAttributeCollection(_sqlConnect, _usergroup.Id);

			foreach (var attributeItem in _userAttributeCollection.GetimosDataCollection())
			{
				UsersGroupAttribute attribute = (UsersGroupAttribute)attributeItem;

				if (attribute.Attribute == "EM_PRICE")
					_attr_emprice = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "EM_CALC")
					_attr_emcalc = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ORGANIZER_CALCTAB")
					_attr_organizertab = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ORGANIZER_REPORTS_BOM")
					_attr_organizerbom = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ORGANIZER_REPORTS_CALC")
					_attr_organizercalc = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ORGANIZER_REPORTS_QUOTATION")
					_attr_organizerquotation = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ORGANIZER_GRID_COST")
					_attr_organizerGridcost = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ORGANIZER_INSPIRATION")
					_attr_organizerInspiration = Convert.ToBoolean(attribute.AttributeValue);

				if (attribute.Attribute == "ELEMENTMANAGER_INSPIRATION")
					_attr_elementmangerInspiration = Convert.ToBoolean(attribute.AttributeValue);
				if (attribute.Attribute == "ELEMENTMANAGER_WORKFLOWCENTER")
					_attr_elementmanagerWorkflowcenter = Convert.ToBoolean(attribute.AttributeValue);
				if (attribute.Attribute == "SHOW_ALL_ORDERS")
					_attr_showallordersintree = Convert.ToBoolean(attribute.AttributeValue);

			}
		}


		#region Logic

		/// <summary>
		/// The group's existing attribute rows are deleted before SaveAttributes inserts one fresh
		/// row per flag. Reversing that order would delete the rows just written. After a
		/// successful save the store therefore holds a single row for each attribute name.
		/// </summary>
		public void SaveData()
		{
			if (_usergroup != null)
			{
				_usergroup.Update();
			}

			if (_userAttributeCollection != null)
			{
				_userAttributeCollection.DeleteAll();
			}

			SaveAttributes();

			//Besonderheit hier: wenn das der login-Benutzer ist oder seiner Gruppe angehört, dann müssen die Änderungen umgehend wirken und nicht erst nach einem Neustart
			UsersOrUserGrouprightsSaved();
		}

		/// <summary>
		/// One UsersGroupAttribute object is reused: Parent stays fixed, while Attribute and
		/// AttributeValue change before each Insert, so each Insert adds a separate row for the
		/// same group. Eleven rows are written in all, and the values are the "True"/"False"
		/// strings from bool.ToString.
		/// </summary>
		private void SaveAttributes()
		{
			UsersGroupAttribute item = new UsersGroupAttribute(_sqlConnect);
			item.ReadEmptyFields();

			item.Parent = _usergroup.Id;

			item.Attribute = "EM_PRICE";
			item.AttributeValue = _attr_emprice.ToString();
			item.Insert();

			item.Attribute = "EM_CALC";
			item.AttributeValue = _attr_emcalc.ToString();
			item.Insert();

			item.Attribute = "ORGANIZER_CALCTAB";
			item.AttributeValue = _attr_organizertab.ToString();
			item.Insert();

			item.Attribute = "ORGANIZER_REPORTS_BOM";
			item.AttributeValue = _attr_organizerbom.ToString();
			item.Insert();

			item.Attribute = "ORGANIZER_REPORTS_CALC";
			item.AttributeValue = _attr_organizercalc.ToString();
			item.Insert();

			item.Attribute = "ORGANIZER_REPORTS_QUOTATION";
			item.AttributeValue = _attr_organizerquotation.ToString();
			item.Insert();

			item.Attribute = "ORGANIZER_GRID_COST";
			item.AttributeValue = _attr_organizerGridcost.ToString();
			item.Insert();

			item.Attribute = "ORGANIZER_INSPIRATION";
			item.AttributeValue = _attr_organizerInspiration.ToString();
			item.Insert();
	
			item.Attribute = "ELEMENTMANAGER_INSPIRATION";
			item.AttributeValue = _attr_elementmangerInspiration.ToString();
			item.Insert();

			item.Attribute = "ELEMENTMANAGER_WORKFLOWCENTER";
			item.AttributeValue = _attr_elementmanagerWorkflowcenter.ToString();
			item.Insert();

			item.Attribute = "SHOW_ALL_ORDERS";
			item.AttributeValue = _attr_showallordersintree.ToString();
			item.Insert();

			// Mirrors the same flags into application settings under GUI_-prefixed keys, with the
			// ELEMENTMANAGER names shortened to EM. The settings are skipped when no
			// IApplicationSettings service is registered, but the attribute rows above have
			// already been written by then.
			IApplicationSettings settings;
			if (ServiceLocator.TryResolve<IApplicationSettings>(out settings))
			{
				settings.SetSetting("GUI_EM_PRICE", _attr_emprice.ToString(), true);
				settings.SetSetting("GUI_EM_CALC", _attr_emcalc.ToString(), true);

				settings.SetSetting("GUI_ORGANIZER_CALCTAB", _attr_organizertab.ToString(), true);
				settings.SetSetting("GUI_ORGANIZER_REPORTS_BOM", _attr_organizerbom.ToString(), true);
				settings.SetSetting("GUI_ORGANIZER_REPORTS_CALC", _attr_organizercalc.ToString(), true);
				settings.SetSetting("GUI_ORGANIZER_REPORTS_QUOTATION", _attr_organizerquotation.ToString(), true);
				settings.SetSetting("GUI_ORGANIZER_GRID_COST", _attr_organizerGridcost.ToString(), true);
				settings.SetSetting("GUI_ORGANIZER_INSPIRATION", _attr_organizerInspiration.ToString(), true);
				settings.SetSetting("GUI_EM_INSPIRATION", _attr_elementmangerInspiration.ToString(), true);
				settings.SetSetting("GUI_EM_WORKFLOWCENTER", _attr_elementmanagerWorkflowcenter.ToString(), true);
				// The SHOW_ALL_ORDERS attribute row is inserted regardless of the dongle, but the
				// matching setting is overwritten only when multitenancy is licensed.
				if (bMultiTendancyIsAvailable) // Dongle option (nur dann Properties überschreiben...)
					settings.SetSetting("GUI_SHOW_ALL_ORDERS", _attr_showallordersintree.ToString(), true);
			}

			// Save: iXplorer
			if (_managerProperties != null)
				_managerProperties.SaveData(_usergroup.Id);
			if (_managerMethods != null)
				_managerMethods.SaveData(_usergroup.Id);
		}

		/// <summary>
		/// Turns the in-memory group into a new record by assigning the Id from GetMaxId and the
		/// new name, then calling IdentityInsert so that explicit Id is written. A negative maxid
		/// makes the call do nothing. The attribute rows are then inserted under the new Id without
		/// a DeleteAll, so the source group's rows stay as they were, and _usergroup now refers to
		/// the copy.
		/// </summary>
		public void SaveAs(string newname)
		{
			if (_usergroup != null)
			{
				int maxid = _usergroup.GetMaxId();
				if (maxid >= 0)
				{
					_usergroup.Id = maxid;
					_usergroup.Name = newname;
					_usergroup.IdentityInsert();

					SaveAttributes();

					//Besonderheit hier: wenn das der login-Benutzer ist oder seiner Gruppe angehört, dann müssen die Änderungen umgehend wirken und nicht erst nach einem Neustart
					UsersOrUserGrouprightsSaved();
				}
			}
		}

		/// <summary>
		/// Deletes the group row whose ID column matches the loaded group, then every row in the
		/// attribute collection loaded for it. Nothing is deleted when no group is loaded.
		/// </summary>
		public void DeleteData()
		{
			if (_usergroup != null)
			{
				WhereTemplate param = new WhereTemplate()
				{
					ID = "ID",
					Value = _usergroup.Id
				};

				_usergroup.Delete(param);

				if (_userAttributeCollection != null)
				{
					_userAttributeCollection.DeleteAll();
				}
			}
		}
		#endregion Logic

		/// <summary>
		/// Creates a blank group record on first access, so the base class gets a non-null item
		/// even before FillPropertyGrid has run.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_usergroup == null)
			{
				_usergroup = new UsersGroupPrinciple(_sqlConnect);
				_usergroup.ReadEmptyFields();
			}

			return (_usergroup);
		}

		/// <summary>
		/// Holds the Id of the group last loaded by FillPropertyGrid; GetCurrentID returns it.
		/// </summary>
		int _CurrentPrincipleID;
		public int GetCurrentID()
		{
			return (_CurrentPrincipleID);
		}

		/// <summary>
		/// The order matters here. The group is loaded first, because the attributes are read by
		/// its Id, and the ignore-feature array must be filled before CreateProperies, because the
		/// module checkboxes read it through IsIgnoreFeature. NameMaxLength comes from the NAME
		/// column size.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			Image1 = null;
			Image2 = null;

			_usergroup = LoadData(name);
			_CurrentPrincipleID = _usergroup.Id;

			LoadAttributeData();

			if (_usergroup != null)
			{
				Name = _usergroup.Name;
				NameMaxLength = _usergroup.GetFieldInfo("NAME").ColumnSize;
			}
			FillIgnoreFeatureArray();

			CreateProperies();
		}

		#region Property
		/// <summary>
		/// Builds the five groups in display order: rights, catalogs, visibility, modules and
		/// iXplorer. The new groups are complete before DestroyProperties releases the old set, and
		/// only then are Properties replaced and the change notifications raised.
		/// </summary>
		public void CreateProperies()
		{

			ObservableCollection<BasePropertyViewModel> propVMs = new ObservableCollection<BasePropertyViewModel>();

			GroupPropertyViewModel group1 = FillRightsProperties();
			group1.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			propVMs.Add(group1);


			GroupPropertyViewModel group2 = FillCatalogProperties();
			group2.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			propVMs.Add(group2);


			GroupPropertyViewModel group3 = FillVisibilityProperties();
			group3.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			propVMs.Add(group3);


			GroupPropertyViewModel group4 = FillUserDongleProperties();
			group4.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			propVMs.Add(group4);

			GroupPropertyViewModel group5 = FillManagerProperties();    // iXplorer 
			group5.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			propVMs.Add(group5);


			DestroyProperties();

			Properties = propVMs;
			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => this.PropertyGridVisible);

			IsImageVisibility = false;
		}


		/// <summary>
		/// Holds a single comment text box bound to FIELD_ID.COMMENT, followed by an empty spacer
		/// entry.
		/// </summary>
		private GroupPropertyViewModel FillRightsProperties()
		{
			_groupPrinciple = new GroupPropertyViewModel();
			_groupPrinciple.Label = Translate(19480, "Gruppenberechtigungen");
			_groupPrinciple.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

			if (_groupPrinciple != null)
			{
				_groupPrinciple.Properties.Add(CreateCommentTextBox<FIELD_ID>(9362, "Kommentar", FIELD_ID.COMMENT, _usergroup));
				_groupPrinciple.Properties.Add(new EmptyPropertyViewModel());
			}

			_groupPrinciple.IsExpanded = true;

			return (_groupPrinciple);
		}

		/// <summary>
		/// ENABLE_CATALOG is edited as free text; its value passes through Get/SetStringValue to
		/// Enable_Catalog, and its length limit comes from the ENABLE_CATALOG column.
		/// </summary>
		private GroupPropertyViewModel FillCatalogProperties()
		{
			_groupCatalog = new GroupPropertyViewModel();
			_groupCatalog.Label = Translate(19901, "Kataloge");
			_groupCatalog.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			if (_groupCatalog != null)
			{
				_groupCatalog.Properties.Add(CreateCommentTextBox<FIELD_ID>(24148, "Verfügbare Kataloge", FIELD_ID.ENABLE_CATALOG, _usergroup));
				_groupCatalog.Properties.Add(new EmptyPropertyViewModel());
			}
			_groupCatalog.IsExpanded = true;

			return (_groupCatalog);
		}

		/// <summary>
		/// Each checkbox's FIELD_ID routes to the matching _attr_ field through GetCheckBoxValue
		/// and SetCheckBoxValue. The group record itself is not changed by these checkboxes; they
		/// take effect only when SaveData writes the attribute rows.
		/// </summary>
		private GroupPropertyViewModel FillVisibilityProperties()
		{
			_groupvisibility = new GroupPropertyViewModel();
			_groupvisibility.Label = Translate(4427, "Sichtbarkeit");
			_groupvisibility.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);



			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19483, "Element Manager Preise", FIELD_ID.EM_PRICE, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19484, "Element Manager Kalkulationseinstellungen", FIELD_ID.EM_CALC, _usergroup));

			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19485, "Organizer Kalkulationsprinzip", FIELD_ID.ORGANIZER_CALCTAB, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19486, "Stücklistenausgabe", FIELD_ID.ORGANIZER_REPORTS_BOM, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19487, "Kalkulationslisten", FIELD_ID.ORGANIZER_REPORTS_CALC, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19488, "Angebotslisten", FIELD_ID.ORGANIZER_REPORTS_QUOTATION, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19489, "Kosten im Auftragsgrid", FIELD_ID.ORGANIZER_GRID_COST, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19829, "Inspirationsaufträge <ORGANIZER>", FIELD_ID.ORGANIZER_INSPIRATION, _usergroup));

			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(19830, "Inspirationsaufträge Element Manager", FIELD_ID.ELEMENTMANAGER_INSPIRATION, _usergroup));
			_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(17499, "Workflow Center", FIELD_ID.ELEMENTMANAGER_WORKFLOWCENTER, _usergroup));

			// Appears only when the multitenancy feature was found at construction.
			if (bMultiTendancyIsAvailable) // Dongle option 
				_groupvisibility.Properties.Add(CreateCheckBox<FIELD_ID>(24219, "Zeige alle Aufträge (nicht nur gruppenspezifische)", FIELD_ID.SHOW_ALL_ORDERS, _usergroup));


			_groupvisibility.Properties.Add(new EmptyPropertyViewModel());
			_groupvisibility.IsExpanded = true;

			return (_groupvisibility);
		}


		/// <summary>
		/// Splitting on ';' with RemoveEmptyEntries drops the trailing separator and any empty
		/// slots, so "3;17;" gives ["3","17"] and an empty string gives an empty array.
		/// </summary>
		private void FillIgnoreFeatureArray()
		{
			if (_usergroup != null)
			{
				string ignoreFeature = _usergroup.Ignore_Feature;
				char[] splitChar = new char[1];
				splitChar[0] = ';';
				arrayFeatureProperty = ignoreFeature.Split(splitChar, StringSplitOptions.RemoveEmptyEntries);
			}
		}

		/// <summary>
		/// The position n in the license list serves as the feature number. For example, counts
		/// [0,2,1] make indexes 1 and 2 candidates, and each is added only when
		/// GetFeatureExpireDate returns false for it.
		/// </summary>
		private void FillFeatureList()
		{
			_featurelist.Clear();
			IimosAPIInterface iInterface = null;
			if (ServiceLocator.TryResolve<IimosAPIInterface>(out iInterface))
			{
				if (iInterface != null)
				{
					List<int> featureslist = iInterface.Dongle_GetAllLicense();
					int nFeatures = featureslist.Count;
					if (nFeatures > 0)
					{
						for (int n = 0; n < nFeatures; n++)
						{
							int anzvalue = featureslist[n];

							DateTime expiredate = DateTime.Now;
							string expirestring = String.Empty;

							string szFeatureName = DongleHelperClass.GetFeatureName(n);

							bool bInvalidexpireDate = DongleHelperClass.GetFeatureExpireDate(n, out expiredate);

							if (anzvalue > 0 && bInvalidexpireDate == false)
							{
								_featurelist.Add(n, szFeatureName);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Checked (true) means the module is available, so its number is removed from the ignore
		/// array; unchecked adds the number if it is not already present. The array is then sorted
		/// as strings and joined with a trailing ';'. For example, ["17","3"] with feature 5
		/// unchecked becomes "17;3;5;", since "17" sorts before "3" as text. The feature must have
		/// a value, because .Value is read unconditionally.
		/// </summary>
		private void SetIgnoreFeatureString(HardlockFeatureId? _feature, bool value)
		{
			if (_usergroup != null)
			{
				int _featurenum = (int)_feature.Value;
				string sznum = _featurenum.ToString();


				if (value == true)
				{
					int indexOf = Array.IndexOf(arrayFeatureProperty, sznum);
					if (indexOf >= 0)
						arrayFeatureProperty = arrayFeatureProperty.Where((source, index) => index != indexOf).ToArray();
				}
				else
				{
					if (Array.IndexOf(arrayFeatureProperty, sznum) < 0)
					{
						int _dim = (int)arrayFeatureProperty.Length + 1;

						string[] arrayFeatureProperty2 = new string[_dim];
						for (int n = 0; n < arrayFeatureProperty.Length; n++)
							arrayFeatureProperty2[n] = arrayFeatureProperty[n];

						arrayFeatureProperty2[_dim - 1] = sznum;
						arrayFeatureProperty = arrayFeatureProperty2;
					}
				}


				// sort ascending
				Array.Sort(arrayFeatureProperty, StringComparer.InvariantCulture);      

				// rearrange to one long string separated by ";"
				string szString = string.Empty;
				foreach (string item in arrayFeatureProperty)
				{
					if (!string.IsNullOrEmpty(item))
					{
						szString += item;
						szString += ";";
					}
				}


				_usergroup.Ignore_Feature = szString;
			}
		}
		/// <summary>
		/// Returns true when the feature number is absent from the ignore array, which becomes the
		/// checked state of the module checkbox. For example, with ignore list ["3"], feature 3
		/// gives false and feature 4 gives true.
		/// </summary>
		private bool IsIgnoreFeature(HardlockFeatureId? _feature)
		{
			bool retvalue = true;

			int _featurenum = (int)_feature.Value;
			string sznum = _featurenum.ToString();

			if (arrayFeatureProperty.Contains(sznum))
				retvalue = false;

			return (retvalue);
		}


		/// <summary>
		/// Creates one checkbox per licensed feature. The UsersGroupHardlockPrinciple only carries
		/// the key and name, and its type is what steers the base class calls into the
		/// ignore-feature branches. IsChanged is reset after the initial value is assigned, so
		/// loading does not count as an edit. The 0 passed here means the description is used
		/// directly as the label.
		/// </summary>
		private GroupPropertyViewModel FillUserDongleProperties()
		{
			_groupDongle = new GroupPropertyViewModel();
			_groupDongle.Label = Translate(19707, "Verfügbare Module");
			_groupDongle.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

			if (_usergroup != null)
			{
				foreach (KeyValuePair<int, string> item in _featurelist)
				{
					string Description = item.Value;
					// Enum.ToObject converts any index, even one that matches no named member.
					HardlockFeatureId eFeatureId = (HardlockFeatureId)Enum.ToObject(typeof(HardlockFeatureId), item.Key);

					UsersGroupHardlockPrinciple unghFeature = new UsersGroupHardlockPrinciple(_sqlConnect);
					unghFeature.Id = item.Key;
					unghFeature.Name = Description;

					CheckBoxPropertyViewModel cb1 = CreateCheckBox<HardlockFeatureId>(0, Description, eFeatureId, unghFeature);

					cb1.Value = IsIgnoreFeature(eFeatureId);
					cb1.IsChanged = false;

					_groupDongle.Properties.Add(cb1);
				}
			}

			_groupDongle.IsExpanded = true;

			return (_groupDongle);
		}

		/// <summary>
		/// Each listed FIELD_ID returns the NO_IMAGE resource, and any other value returns null.
		/// </summary>
		private ImageSource GetImage(IUsersGroupPrinciple _group, FIELD_ID type)
		{
			ImageSource value = null;
			switch (type)
			{
				case FIELD_ID.NAME:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.COMMENT:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.SOURCE:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.PRODUCER:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;

				case FIELD_ID.EM_PRICE:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.EM_CALC:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;

				case FIELD_ID.ORGANIZER_CALCTAB:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ORGANIZER_REPORTS_BOM:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ORGANIZER_REPORTS_CALC:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ORGANIZER_REPORTS_QUOTATION:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ORGANIZER_GRID_COST:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ORGANIZER_INSPIRATION:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;

				case FIELD_ID.ELEMENTMANAGER_INSPIRATION:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ENABLE_CATALOG:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.ELEMENTMANAGER_WORKFLOWCENTER:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				case FIELD_ID.SHOW_ALL_ORDERS:
					value = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
					break;
				
			}
			return (value);
		}



		/// <summary>
		/// Accepts only a FIELD_ID paired with an IUsersGroupPrinciple record and throws
		/// NotSupportedException otherwise. The as-cast to FIELD_ID? works on the generic T because
		/// the value is boxed.
		/// </summary>
		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			FIELD_ID? fieldType = type as FIELD_ID?;
			if (!fieldType.HasValue || !(fields is IUsersGroupPrinciple))
				throw new NotSupportedException();

			return (GetStringLength((IUsersGroupPrinciple)fields, fieldType.Value));
		}

		/// <summary>
		/// Maximum lengths are the database column sizes. Any other field is logged as not
		/// implemented and returns 0.
		/// </summary>
		private int GetStringLength(IUsersGroupPrinciple _group, FIELD_ID type)
		{
			int res;

			switch (type)
			{
				case FIELD_ID.NAME:
					res = _group.GetFieldInfo("NAME").ColumnSize;
					break;

				case FIELD_ID.COMMENT:
					res = _group.GetFieldInfo("COMMENT").ColumnSize;
					break;

				case FIELD_ID.ENABLE_CATALOG:
					res = _group.GetFieldInfo("ENABLE_CATALOG").ColumnSize;
					break;
		

				default:
					imosLogging.Log(CoderE.NOT_IMPLEMENTED, SeverityE.INFO, String.Format("{0}.{1}(IUsersGroupPrinciple, FIELD_ID): type {2} not implemented, res == 0", "UserGrouprightsPropertyGridViewModel", "GetStringLength", type));
					res = 0;
					break;
			}
			return (res);
		}

		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			FIELD_ID? fieldType = type as FIELD_ID?;
			if (!fieldType.HasValue || !(fields is IUsersGroupPrinciple))
				throw new NotSupportedException();

			SetStringValue((IUsersGroupPrinciple)fields, fieldType.Value, newValue);
		}

		/// <summary>
		/// Only COMMENT and ENABLE_CATALOG are written to the record, and other fields are ignored
		/// without error.
		/// </summary>
		private void SetStringValue(IUsersGroupPrinciple _item, FIELD_ID type, string newValue)
		{
			switch (type)
			{
				case FIELD_ID.COMMENT:
					_item.Comment = newValue;
					break;
				case FIELD_ID.ENABLE_CATALOG:
					_item.Enable_Catalog = newValue;
					break;
		
			}
		}

		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			FIELD_ID? fieldType = type as FIELD_ID?;
			if (!fieldType.HasValue || !(fields is IUsersGroupPrinciple))
				throw new NotSupportedException();

			return (GetStringValue((IUsersGroupPrinciple)fields, fieldType.Value));
		}

		/// <summary>
		/// Fields other than COMMENT and ENABLE_CATALOG return an empty string.
		/// </summary>
		private string GetStringValue(IUsersGroupPrinciple _item, FIELD_ID type)
		{
			string value = String.Empty;

			switch (type)
			{
				case FIELD_ID.COMMENT:
					value = _item.Comment;
					break;
				case FIELD_ID.ENABLE_CATALOG:
					value = _item.Enable_Catalog;
					break;
	
			}
			return (value);
		}


		/// <summary>
		/// Serves two kinds of checkbox. If the call is not a FIELD_ID paired with a group record,
		/// the record must be a UsersGroupHardlockPrinciple, and the value is then taken from the
		/// ignore array, not from that marker object.
		/// </summary>
		protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
		{
			FIELD_ID? fieldType = type as FIELD_ID?;

			if (!fieldType.HasValue || !(fields is IUsersGroupPrinciple))
			{
				if (!(fields is UsersGroupHardlockPrinciple))
					throw new NotSupportedException();

				HardlockFeatureId? _feature = type as HardlockFeatureId?;
				return (IsIgnoreFeature(_feature));
			}
			else
				return (GetCheckBoxValue((IUsersGroupPrinciple)fields, fieldType.Value));
		}

		/// <summary>
		/// Returns the in-memory flag for the field, and false for any FIELD_ID without a case.
		/// </summary>
		private bool GetCheckBoxValue(IUsersGroupPrinciple _group, FIELD_ID type)
		{
			bool value = false;

			switch (type)
			{
				case FIELD_ID.EM_PRICE:
					value = _attr_emprice;
					break;
				case FIELD_ID.EM_CALC:
					value = _attr_emcalc;
					break;

				case FIELD_ID.ORGANIZER_CALCTAB:
					value = _attr_organizertab;
					break;
				case FIELD_ID.ORGANIZER_REPORTS_BOM:
					value = _attr_organizerbom;
					break;
				case FIELD_ID.ORGANIZER_REPORTS_CALC:
					value = _attr_organizercalc;
					break;
				case FIELD_ID.ORGANIZER_REPORTS_QUOTATION:
					value = _attr_organizerquotation;
					break;
				case FIELD_ID.ORGANIZER_GRID_COST:
					value = _attr_organizerGridcost;
					break;
				case FIELD_ID.ORGANIZER_INSPIRATION:
					value = _attr_organizerInspiration;
					break;

				case FIELD_ID.ELEMENTMANAGER_INSPIRATION:
					value = _attr_elementmangerInspiration;
					break;
				case FIELD_ID.ELEMENTMANAGER_WORKFLOWCENTER:
					value = _attr_elementmanagerWorkflowcenter;
					break;
				case FIELD_ID.SHOW_ALL_ORDERS:
					value = _attr_showallordersintree;
					break;
			}
			return (value);
		}

		/// <summary>
		/// Mirrors GetCheckBoxValue. Module checkboxes rewrite _usergroup.Ignore_Feature at once,
		/// while visibility checkboxes change only the _attr_ flags until SaveData runs.
		/// </summary>
		protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
		{
			FIELD_ID? fieldType = type as FIELD_ID?;
			if (!fieldType.HasValue || !(fields is IUsersGroupPrinciple))
			{
				if (!(fields is UsersGroupHardlockPrinciple))
					throw new NotSupportedException();

				HardlockFeatureId? _feature = type as HardlockFeatureId?;
				SetIgnoreFeatureString(_feature, newValue);
			}
			else
				SetCheckBoxValue((IUsersGroupPrinciple)fields, fieldType.Value, newValue);
		}

		private void SetCheckBoxValue(IUsersGroupPrinciple _group, FIELD_ID type, bool newValue)
		{
			switch (type)
			{
				case FIELD_ID.EM_PRICE:
					_attr_emprice = newValue;
					break;
				case FIELD_ID.EM_CALC:
					_attr_emcalc = newValue;
					break;

				case FIELD_ID.ORGANIZER_CALCTAB:
					_attr_organizertab = newValue;
					break;
				case FIELD_ID.ORGANIZER_REPORTS_BOM:
					_attr_organizerbom = newValue;
					break;
				case FIELD_ID.ORGANIZER_REPORTS_CALC:
					_attr_organizercalc = newValue;
					break;
				case FIELD_ID.ORGANIZER_REPORTS_QUOTATION:
					_attr_organizerquotation = newValue;
					break;
				case FIELD_ID.ORGANIZER_GRID_COST:
					_attr_organizerGridcost = newValue;
					break;
				case FIELD_ID.ORGANIZER_INSPIRATION:
					_attr_organizerInspiration = newValue;
					break;

				case FIELD_ID.ELEMENTMANAGER_INSPIRATION:
					_attr_elementmangerInspiration = newValue;
					break;
				case FIELD_ID.ELEMENTMANAGER_WORKFLOWCENTER:
					_attr_elementmanagerWorkflowcenter = newValue;
					break;


				case FIELD_ID.SHOW_ALL_ORDERS:
					_attr_showallordersintree = newValue;
					break;

			}
		}


		/// <summary>
		/// Each call creates new manager view-models for the current _usergroup and stores them in
		/// the fields that SaveAttributes later saves. The reset handler is attached to the new
		/// group object.
		/// </summary>
		private GroupPropertyViewModel FillManagerProperties()
		{
			UserGrouprightsManagerVisibilityGroupPropertyViewModel _group = new UserGrouprightsManagerVisibilityGroupPropertyViewModel();

			_group.Label = Translate(4427, "Sichtbarkeit") + " iXplorer";

			_group.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_group.ResetButtonClickEvent += GroupManagerProperties_ResetButtonClickEvent;

			if (_group != null)
			{
				_managerProperties = new UserGrouprightsManagerPropertiesViewModel(_usergroup);
				_group.Properties.Add(_managerProperties);

				_managerMethods = new UserGrouprightsManagerMethodsViewModel(_usergroup);
				_group.Properties.Add(_managerMethods);
			}

			_group.IsExpanded = true;
			return (_group);
		}




		/// <summary>
		/// Asks for confirmation and does nothing unless the answer is Yes. Otherwise each
		/// sub-view-model that exists is reset and then reloaded.
		/// </summary>
		private void GroupManagerProperties_ResetButtonClickEvent(object sender, EventArgs e)
		{
			string szCaption = _msgFile.Translate(4143, "Reset to default");
			string szMsg = szCaption + "?";

			MessageBoxHelper _messag = new MessageBoxHelper(szCaption, szMsg, MessageBoxImage.Question);
			var res = _messag.ShowYesNoBox();

			if (res == MessageBoxResult.Yes)
			{
				if (_managerProperties != null)
				{
					_managerProperties.ResetAllProperties();
					_managerProperties.ReloadProperties();
				}

				if (_managerMethods != null)
				{
					_managerMethods.ResetAllMethods();
					_managerMethods.ReloadMethods();
				}
			}
		}

		#endregion Property
	}
}
