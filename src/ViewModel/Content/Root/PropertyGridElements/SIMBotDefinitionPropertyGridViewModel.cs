/*
 * Backs a property grid that edits one bot definition whose values sit in this view model's own
 * public properties, not in a database item. Each public FillPropertyBot*Grid call sets the name
 * and has a private builder create one expanded group of FIELD_ID-keyed controls. It then swaps
 * that group in for the previous property collection and disables it while bots run. The controls
 * read and write through the overridden Get/Set methods, which map FIELD_ID keys to properties,
 * parse numbers from text and turn 0/1 flags into check states. Editability is fixed in the
 * constructor from GUI_USER_RIGHTS.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ViewModel;
using System;
using System.Collections.ObjectModel;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System.Windows;
using ElementManagerControl.HelperClassen;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
	/// <summary>
	/// The caller first loads the public value properties and then calls the FillPropertyBot*Grid
	/// method for the bot type. Order matters because the builders read those values at build time:
	/// CADRunningMode, BOM_Flag and DWG_Flag set control visibility, and the stored folders seed
	/// the dialogs' InitialDir. After that, the base class reads and writes values through the
	/// Get/Set overrides at the bottom.
	/// </summary>
	public class SIMBotDefinitionPropertyGridViewModel : BasePropertyGridViewModel
	{
		#region defines
		/// <summary>
		/// These keys are passed to the Create* helpers and switched on in every Get/Set override.
		/// One key can carry a different meaning per bot type: SIM_PID holds the archive status id
		/// in the archive collector grid and the ODBC source in the PCS read grid. A new field
		/// therefore needs a case in each override that should handle it.
		/// </summary>
		private enum FIELD_ID
		{
			/// <summary>
			/// GetStringValue returns an empty string for this key, and none of the builders here
			/// creates a control with it.
			/// </summary>
			BOT_TYPE,
			BOT_POLLTIME,
			SIM_URL,
			SIM_USER,
			SIM_PASSWORD,
			SIM_INBOX,
			SIM_OUTBOX,
			SIM_ERRORBOX,
			LAST_PROTOCOL,
			ACAD_PATH,
			ACAD_WORKDIR,
			ACAD_PARAMETER,
			/// <summary>
			/// Only the data generator grid binds this key. The batch output grid shows an order
			/// count with the same label but stores it under MAXFILEREQUEST.
			/// </summary>
			SELECTORDERCOUNT,
			MAXFILEREQUEST,
			/// <summary>
			/// Read and written as text, with a reported length of 80, but none of the builders
			/// here creates a control for it.
			/// </summary>
			SIM_SFLAGS,
			SIM_BOM_FLAG,
			SIM_DWG_FLAG,
			SIM_CNC_FLAG,
			SIM_VISUAL_FLAG,
			SIM_PID,
			SIM_USERCONTENT,
			/// <summary>
			/// Holds the retry count in the order status and output status grids, and the
			/// orders-per-call count in the output order status grid; it is parsed as an integer in
			/// every case.
			/// </summary>
			MAXPENDINGCOUNT,
			SETNETSTATE,
			CSV_INBOX,
			CSV_OUTBOX,
			XSL_DEFINITION,
			CREATEORDERSUBDIR,
			CSV_ERRORBOX,
			SIM_DOWNLOAD,
			BOT_AUTOSTART,
			SQLWHERECONDITION,
			/// <summary>
			/// The only combo box key. GetComboBoxValue and SetComboBoxValue handle no other key,
			/// so any further combo box needs new cases in both.
			/// </summary>
			CAD_SELECTMODE,
			IMOSGEN_PARAMETER,
			COMMENT,
			GROUPNAME,
			/// <summary>
			/// Every builder except FillGeneralProperties shows this as a disabled text box at the
			/// top of its group. It is the only field whose Enabled value does not come from
			/// EnableTheFields.
			/// </summary>
			TYPEDEFSTRING,
			/// <summary>
			/// Only the batch output grid shows this check box. Its state is kept in
			/// MustStopAfterError as 1 or 0.
			/// </summary>
			BOT_ERRORSTOP,
		};
		#endregion

		#region propertys
		IimosDataList _dataList;
		/// <summary>
		/// Holds the group built by the most recent Fill* builder. Each builder replaces it, so
		/// ResetDataChanged clears flags only on the controls of the grid built last.
		/// </summary>
		GroupPropertyViewModel _groupBot;
		ComboBoxPropertyViewModel _comboAusfuehrungCAD;
		/// <summary>
		/// Data generator controls whose visibility follows CADRunningMode. Only
		/// FillDataGeneratorBotProperties assigns them, and SetComboBoxValue uses them without null
		/// checks, so the combo setter relies on that builder having run first.
		/// </summary>
		TextBoxPropertyViewModel acadparam;
		TextBoxPropertyViewModel imosgenparam;
		/// <summary>
		/// Path and work-folder pickers for CAD mode. The other builders declare local variables
		/// named workdir that hide this field, so only FillDataGeneratorBotProperties sets it, and
		/// SetComboBoxValue always reaches that builder's instance.
		/// </summary>
		TextBoxWithOpenFiledialogPropertyViewModel acad;
		TextBoxWithOpenFiledialogPropertyViewModel workdir;
		/// <summary>
		/// Folder pickers of the import grid that SetCheckBoxValue shows or hides. The three
		/// process-data pickers follow SIM_BOM_FLAG and the three main-data pickers follow
		/// SIM_DWG_FLAG. They stay null until FillImportBotProperties runs, and afterwards keep
		/// that grid's instances even when a different grid is built.
		/// </summary>
		TextBoxWithOpenFiledialogPropertyViewModel inboxProcessData;
		TextBoxWithOpenFiledialogPropertyViewModel outboxProcessData;
		TextBoxWithOpenFiledialogPropertyViewModel errboxProcessData;
		TextBoxWithOpenFiledialogPropertyViewModel inboxMainData;
		TextBoxWithOpenFiledialogPropertyViewModel outboxMainData;
		TextBoxWithOpenFiledialogPropertyViewModel errboxMainData;
		/// <summary>
		/// Sub-folder check box of the import grid. It is shown or hidden together with the
		/// process-data folders whenever SIM_BOM_FLAG changes.
		/// </summary>
		CheckBoxPropertyViewModel createfolder;
		/// <summary>
		/// Values the grid edits. GetStringValue formats the numeric ones with ToString, and
		/// SetStringValue parses them from text; input that fails to parse leaves the previous
		/// number in place.
		/// </summary>
		public int SelectedOrder_Count { get; set; }
		public int Polltime { get; set; }
		public string ACAD_PATH { get; set; }
		public string ACAD_WORKDIR { get; set; }
		public string ACAD_PARAMETER { get; set; }
		public string IMOSGEN_PARAMETER { get; set; }
		/// <summary>
		/// Index of the chosen data generation mode. At build time 0 shows the CAD path, work
		/// folder and CAD parameter, and 1 shows only the batch parameter. Any other value, for
		/// example 2, hides all four controls.
		/// </summary>
		public int CADRunningMode { get; set; }
		public int MaxFileRequest { get; set; }
		public string SIM_Inbox { get; set; }
		public string SIM_Outbox { get; set; }
		public string SIM_Errorbox { get; set; }
		public string SIM_Downloadbox { get; set; }
		public string SIM_SFlags { get; set; }
		/// <summary>
		/// The int flags that back check boxes count any nonzero value as checked. SetCheckBoxValue
		/// writes exactly 1 or 0, while SetStringValue can store any parsed integer, for example 2
		/// from the text "2".
		/// </summary>
		public int BOM_Flag { get; set; }
		public int DWG_Flag { get; set; }
		public int CNC_Flag { get; set; }
		/// <summary>
		/// Unlike the other *_Flag values, this number is edited through a text box
		/// (SIM_VISUAL_FLAG) rather than a check box, and its reported length is 5.
		/// </summary>
		public int Visual_Flag { get; set; }
		public string SIM_Url { get; set; }
		public string SIM_User { get; set; }
		public string SIM_Password { get; set; }
		public string SIM_PID { get; set; }
		public string SIM_UserContent { get; set; }
		public int MaxPendingCount { get; set; }
		/// <summary>
		/// Backs the SETNETSTATE check box, which appears in the download and order status grids.
		/// </summary>
		public int NetStatus_Flag { get; set; }
		public string CSV_Inbox { get; set; }
		public string CSV_Outbox { get; set; }
		public string CSV_Errorbox { get; set; }
		public string XSL_Definition { get; set; }
		/// <summary>
		/// Backs CREATEORDERSUBDIR. The download grid's sub-folder box and the import grid's
		/// create-folder box both read and write this one value.
		/// </summary>
		public int CreateOrderDir_Flag { get; set; }
		/// <summary>
		/// Set from the GUI_USER_RIGHTS setting in the constructor. Only the value 0 makes the
		/// fields editable.
		/// </summary>
		int _GlobalUserRight { get; set; }
		/// <summary>
		/// Computed once in the constructor. The builders copy it into the Enabled state of their
		/// editable controls, so a change to it shows only on the next Fill* call.
		/// </summary>
		bool EnableTheFields { get; set; }
		/// <summary>
		/// Backs the autostart check box that every bot-type builder adds; the stored value is 1 or
		/// 0 after a check box change.
		/// </summary>
		public int BOT_Autostart { get; set; }
		public string SQL_WhereCondition { get; set; }
		public string Comment { get; set; }
		/// <summary>
		/// Backs GROUPNAME. GetStringLength reports 255 for it, the same length as the comment and
		/// the folder paths.
		/// </summary>
		public string BotGroupname { get; set; }
		/// <summary>
		/// Backs TYPEDEFSTRING. The grid shows it read-only, GetStringLength reports 150 for it,
		/// and SetStringValue still accepts new text for it.
		/// </summary>
		public string BotTypeDefinition { get; set; }
		/// <summary>
		/// Backs BOT_ERRORSTOP, which only the batch output grid shows.
		/// </summary>
		public int MustStopAfterError { get; set; }
		#endregion
		#region constructors
		/// <summary>
		/// Resolves the data list and settings services, derives the editing right, and makes the
		/// name editable with a limit of 30 characters. If IApplicationSettings cannot be resolved,
		/// _GlobalUserRight keeps its default of 0 and the fields become editable. If the settings
		/// resolve but GUI_USER_RIGHTS is missing, 2 is used and the fields are read-only.
		/// </summary>
		public SIMBotDefinitionPropertyGridViewModel()
			: base()
		{
			// The result of TryResolve is not checked. _dataList holds whatever the call writes to
			// its out parameter.
			ServiceLocator.TryResolve<IimosDataList>(out _dataList);

			IApplicationSettings setting = null;
			if (ServiceLocator.TryResolve<IApplicationSettings>(out setting))
			{
				// GetSetting returns an object. Convert.ToInt32 accepts a numeric value or a
				// numeric string, so "0" gives 0, and it throws FormatException for a non-numeric
				// string.
				object globalUserRight = setting.GetSetting("GUI_USER_RIGHTS");
				if (globalUserRight != null)
				{
					_GlobalUserRight = Convert.ToInt32(globalUserRight);
				}
				else
				{
					// Fallback for a missing setting. Because 2 is nonzero, EnableTheFields
					// becomes false and every builder creates read-only controls.
					_GlobalUserRight = 2;
				}
			}

			// The name stays editable, up to 30 characters, until FillPropertyBotGeneralGrid turns
			// it off. The other Fill* methods leave NameEnabled as it is.
			this.NameEnabled = true;
			this.NameMaxLength = 30;
			// Editing depends on an exact match with 0: a right of 1 or 2 makes EnableTheFields
			// false.
			if (_GlobalUserRight == 0) { EnableTheFields = true; }
			else { EnableTheFields = false; }
		}
		#endregion
		#region functions
		/// <summary>
		/// No database record backs this grid; its values are the public properties above, reached
		/// through the Get/Set overrides. For the same reason, none of those overrides uses its
		/// fields parameter.
		/// </summary>
		public override imos.Data.ImosDataBase GetMainDataBaseItem()
		{
			return null;
		}

		/// <summary>
		/// Sets only the name and clears both images. Unlike the FillPropertyBot*Grid methods, it
		/// builds no controls and leaves the current property collection in place.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			this.Image1 = null;
			this.Image2 = null;
			this.Name = name;
		}

		/// <summary>
		/// Clears the view model's own change flag and then the flags of the controls in the
		/// current group.
		/// </summary>
		public  void ResetDataChanged()
		{
			DataChanged = false;

			if (_groupBot != null)
			{
				// Walks only _groupBot, the group from the latest builder. Controls from groups
				// built earlier keep their DataChanged state.
				foreach (WPFFramework.ViewModel.BasePropertyViewModel prop in _groupBot.Properties)
				{
					(prop as ViewModelBase).DataChanged = false;
				}
			}
		}

	
		/// <summary>
		/// Builds the general grid: the three shared folders for new, processed and faulty files.
		/// Unlike the bot-specific Fill* methods, it also locks the name. The steps that follow are
		/// the same in every FillPropertyBot*Grid method: build the group, set its icon, destroy
		/// the old properties, assign the new collection, optionally disable it, then notify.
		/// </summary>
		public void FillPropertyBotGeneralGrid(string name, bool botsrunning)
		{
			Name = name;

			this.NameEnabled = false;
		
			// The grid holds a single top-level entry, the group returned by the builder.
			ObservableCollection< BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillGeneralProperties();
			// The builder sets only the group's Image, so the Icon is assigned here after the
			// group is returned.
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			// DestroyProperties runs while Properties still refers to the previous collection,
			// before the next line replaces it.
			DestroyProperties();
			Properties = properties;
			// Disabling happens only after Properties holds the new collection. When no bots are
			// running, the controls keep the Enabled values the builder took from EnableTheFields.
			if (botsrunning)
			{
				DisableTheProperties();
			}
			// Both notifications come after the swap and the optional disabling, so bindings read
			// the finished collection.
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			// Hides the image area. Image1 and Image2 are not cleared here, unlike in
			// FillPropertyGrid.
			this.IsImageVisibility = false;

		}

		/// <summary>
		/// Shows the download bot layout: the common header, the inbox and dependent-files folders
		/// with the sub-folder option, the connection fields (URL, user, password, PID, user
		/// content) and the net status flag. NameEnabled is left unchanged.
		/// </summary>
		public void FillPropertyBotDownloadGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillDownloadBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}

		/// <summary>
		/// Shows the XML reader layout: the common header, files per call, the three folders, the
		/// BOM, DWG and CNC check boxes, and a numeric visualization field.
		/// </summary>
		public void FillPropertyBotXMLReaderGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillXMLReaderBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}

		/// <summary>
		/// Shows the data generator layout. imosgenAvailable decides whether the combo offers entry
		/// 1 besides entry 0. The parameter boxes are still shown or hidden from the stored
		/// CADRunningMode, even when entry 1 is not offered.
		/// </summary>
		public void FillPropertyBotDataGeneratorGrid(string name, bool botsrunning, bool imosgenAvailable)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillDataGeneratorBotProperties(imosgenAvailable);
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}

		/// <summary>
		/// Shows the order status layout: the common header with a retry count and the net status
		/// flag, followed by the three SIM folders.
		/// </summary>
		public void FillPropertyBotOrderStatusGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillDataOrderStatusBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the net order status report layout: the common header followed by the URL, user,
		/// password, PID and user content connection fields.
		/// </summary>
		public void FillPropertyBotNetStatusReportGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillDataNetOrderStatusReportBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the XSL converter layout: files per call, the XSL file, the CSV inbox, outbox and
		/// error folders, and the folder for converted files stored under SIM_INBOX.
		/// </summary>
		public void FillPropertyBotXSLConverterGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillDataXSLConverterBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}

		/// <summary>
		/// Shows the SQL order import layout, which has only the common header fields: type,
		/// comment, poll interval, autostart and group name.
		/// </summary>
		public void FillPropertyBotOrderImportSQLGrid(string name, bool botsrunning)
		{
			Name = name;
			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillOrderImportSQLBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}

		/// <summary>
		/// Shows the plan link download layout: the common header, one folder, the server URL
		/// stored in SIM_URL and the API key stored in SIM_USERCONTENT.
		/// </summary>
		public void FillPropertyBotPlanLinkDownloadGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillPlanLinkDownloadBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the import layout. It has two optional folder sections whose visibility follows
		/// BOM_Flag and DWG_Flag, both at build time and whenever those check boxes change.
		/// </summary>
		public void FillPropertyBotImportGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillImportBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the archive collector layout: the common header, a multi-line SQL condition, and a
		/// status identifier stored in SIM_PID.
		/// </summary>
		public void FillPropertyBotArchiveCollectorGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillArchiveCollectorBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the batch output layout: the common header extended by the error-stop check box,
		/// and an order count stored in MAXFILEREQUEST.
		/// </summary>
		public void FillPropertyBotBatchOutputGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillBatchOutputBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the XML output collector layout: the common header, files per call and the three
		/// folders.
		/// </summary>
		public void FillPropertyBotOutputXMLCollectorGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillOutputXMLCollectorBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the output status layout: the common header with a retry count, followed by the
		/// three SIM folders.
		/// </summary>
		public void FillPropertyBotOutputStatusGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillOutputStatusBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the output order status layout: the common header, an order count stored in
		/// MAXPENDINGCOUNT and a batch count stored in SIM_PID.
		/// </summary>
		public void FillPropertyBotOutputOrderStatusGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillOutputStatusOrderBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the PCS create order layout: the common header, files per call and one folder.
		/// </summary>
		public void FillPropertyBotPCSCreateOrderGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillPCSCreateOrderBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the PCS read order layout: the common header, files per call, one folder, and the
		/// ODBC source, user and password fields.
		/// </summary>
		public void FillPropertyBotPCSReadOrderGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillPCSReadOrderBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		/// <summary>
		/// Shows the PCS status layout: the common header, the batch count, the three folders, and
		/// the ODBC source, user and password fields.
		/// </summary>
		public void FillPropertyBotPCSStatusGrid(string name, bool botsrunning)
		{
			Name = name;

			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
			GroupPropertyViewModel group = FillPCSStatusBotProperties();
			group.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			properties.Add(group);

			DestroyProperties();
			Properties = properties;
			if (botsrunning)
			{
				DisableTheProperties();
			}
			this.OnPropertyChanged(() => this.Properties);
			this.OnPropertyChanged(() => this.PropertyGridVisible);
			this.IsImageVisibility = false;

		}
		#endregion

		#region private functions
		public void CreateProperies()
		{
			ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();
		}
		/// <summary>
		/// Creates the group for the general grid: three folder pickers bound to SIM_INBOX,
		/// SIM_OUTBOX and SIM_ERRORBOX, followed by two spacers. It has no type, comment, poll
		/// interval or autostart entries, and stores the group in _groupBot before returning it.
		/// </summary>
		private GroupPropertyViewModel FillGeneralProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19713, "Grundeinstellungen");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;

			// InitialDir is taken from the stored value when the grid is built. Nothing in this
			// class refreshes it when the text changes later, so a dialog reflects the value from
			// the last Fill* call.
			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = SIM_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			workdir.InitialDir = SIM_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errorbox.InitialDir = SIM_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);
			// EmptyPropertyViewModel entries have no FIELD_ID, so the Get/Set overrides never see
			// them.
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			
			return _groupBot;
		}

		/// <summary>
		/// Creates the download bot group. It starts with the header that every bot-type builder
		/// shares: disabled type text, spacer, comment, poll interval, autostart, group name,
		/// spacer. The download-specific fields follow, separated into sections by spacers.
		/// </summary>
		private GroupPropertyViewModel FillDownloadBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();

			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			// The type text is created from TYPEDEFSTRING like any other field, but Enabled is
			// forced off regardless of EnableTheFields.
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled=false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            // Poll interval text. SetStringValue parses it into Polltime, and GetStringLength
            // reports 5 for this key.
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            // Autostart check box. Its state is read from BOT_Autostart as nonzero-means-checked
            // and written back as 1 or 0.
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = SIM_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);
			
			// The dependent-files folder is stored under SIM_DOWNLOAD (SIM_Downloadbox), and the
			// dialog starts there.
			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19943, "Verzeichnis für abhängige Dateien", FIELD_ID.SIM_DOWNLOAD);
			workdir.InitialDir = SIM_Downloadbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
            // Shares CREATEORDERSUBDIR with the import grid's create-folder box, so both read and
            // write CreateOrderDir_Flag.
            CheckBoxPropertyViewModel createSubdir = CreateCheckBox<FIELD_ID>(19937, "Unterverzeichnis im Downloadordner erstellen", FIELD_ID.CREATEORDERSUBDIR);
			createSubdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(createSubdir);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // The connection fields are plain text boxes. Their reported lengths are 255 for the
            // URL and 80 for user, password, PID and user content.
            TextBoxPropertyViewModel imosnetURL = CreateTextBox<FIELD_ID>(19850, "imos Net Kontext URL", FIELD_ID.SIM_URL);
			imosnetURL.Enabled = EnableTheFields;
			_groupBot.Properties.Add(imosnetURL);
            TextBoxPropertyViewModel imosnetUsrnm = CreateTextBox<FIELD_ID>(19851, "imos Net Benutzername", FIELD_ID.SIM_USER);
			imosnetUsrnm.Enabled = EnableTheFields;
			_groupBot.Properties.Add(imosnetUsrnm);
            TextBoxPropertyViewModel imosnetPWD = CreateTextBox<FIELD_ID>(19852, "imos Net Passwort", FIELD_ID.SIM_PASSWORD);
			imosnetPWD.Enabled = EnableTheFields;
			_groupBot.Properties.Add(imosnetPWD);
            TextBoxPropertyViewModel pid = CreateTextBox<FIELD_ID>(19853, "PID", FIELD_ID.SIM_PID);
			pid.Enabled = EnableTheFields;
			_groupBot.Properties.Add(pid);
            TextBoxPropertyViewModel userContent = CreateTextBox<FIELD_ID>(19854, "User Content", FIELD_ID.SIM_USERCONTENT);
			userContent.Enabled = EnableTheFields;
			_groupBot.Properties.Add(userContent);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());
            // Check box for SETNETSTATE, stored in NetStatus_Flag as 1 or 0 when toggled.
            CheckBoxPropertyViewModel setnetstatus = CreateCheckBox<FIELD_ID>(19905, "<PRODUCTNAME_2> Net Status setzen", FIELD_ID.SETNETSTATE);
			setnetstatus.Enabled = EnableTheFields;
			_groupBot.Properties.Add(setnetstatus);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			return _groupBot;
		}

		/// <summary>
		/// Creates the XML reader group: the shared header, files per call, the three folder
		/// pickers bound to the SIM_* keys, the BOM, DWG and CNC check boxes, and the visualization
		/// number.
		/// </summary>
		private GroupPropertyViewModel FillXMLReaderBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();

			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // Files per call is parsed into MaxFileRequest. Text that TryParseInvariantCulture
            // rejects leaves the previous number unchanged.
            TextBoxPropertyViewModel maxFiles = CreateTextBox<FIELD_ID>(19855, "Anzahl Dateien pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			maxFiles.Enabled = EnableTheFields;
			_groupBot.Properties.Add(maxFiles);

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = CSV_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			workdir.InitialDir = CSV_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errorbox.InitialDir = SIM_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // Toggling the BOM or DWG box here also runs the import-grid visibility code in
            // SetCheckBoxValue. That code does nothing while those controls are still null.
            CheckBoxPropertyViewModel createBOM = CreateCheckBox<FIELD_ID>(19384, "Stückliste erzeugen", FIELD_ID.SIM_BOM_FLAG);
			createBOM.Enabled = EnableTheFields;
			_groupBot.Properties.Add(createBOM);
            CheckBoxPropertyViewModel createDWG = CreateCheckBox<FIELD_ID>(19385, "DWG erzeugen", FIELD_ID.SIM_DWG_FLAG);
			createDWG.Enabled = EnableTheFields;
			_groupBot.Properties.Add(createDWG);
            CheckBoxPropertyViewModel createCNC = CreateCheckBox<FIELD_ID>(19386, "CNC erzeugen", FIELD_ID.SIM_CNC_FLAG);
			createCNC.Enabled = EnableTheFields;
			_groupBot.Properties.Add(createCNC);
            // The visualization value is typed as text, parsed into Visual_Flag and reported with
            // length 5.
            TextBoxPropertyViewModel visualization = CreateTextBox<FIELD_ID>(7235, "Visualisierungsgrad", FIELD_ID.SIM_VISUAL_FLAG);
			visualization.Enabled = EnableTheFields;
			_groupBot.Properties.Add(visualization);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			return _groupBot;
		}

		/// <summary>
		/// Creates the data generator group. Unlike the other builders, it assigns the class fields
		/// acad, workdir, acadparam, imosgenparam and _comboAusfuehrungCAD. SetComboBoxValue later
		/// flips their visibility, so this builder must have run before a combo value is set.
		/// </summary>
		private GroupPropertyViewModel FillDataGeneratorBotProperties(bool imosgenAvailable)
		{
			acad = new TextBoxWithOpenFiledialogPropertyViewModel();
			workdir = new TextBoxWithOpenFiledialogPropertyViewModel();

			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // Orders per call is parsed into SelectedOrder_Count; this is the only builder that
            // uses SELECTORDERCOUNT.
            TextBoxPropertyViewModel selOrderCount = CreateTextBox<FIELD_ID>(19856, "Anzahl Aufträge pro Aufruf", FIELD_ID.SELECTORDERCOUNT);
			selOrderCount.Enabled = EnableTheFields;
			_groupBot.Properties.Add(selOrderCount);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			// Each entry's Index is what SetComboBoxValue copies into CADRunningMode. Entry 0 is
			// always present, and entry 1 is added only when imosgenAvailable is true.
			ObservableCollection<DataListElement> dlCADMode = new ObservableCollection<DataListElement>();
            dlCADMode.Add(new DataListElement { Index = 0, Name = this.Translate(24078, "<PRODUCTNAME> CAD") });
			if (imosgenAvailable)
			{
                dlCADMode.Add(new DataListElement { Index = 1, Name = this.Translate(24079, "<PRODUCTNAME> Batch(Gen)") });
			}

            _comboAusfuehrungCAD = CreateComboBox<FIELD_ID>(24077, "Datengenerierung mit", FIELD_ID.CAD_SELECTMODE, null, dlCADMode);
			_groupBot.Properties.Add(_comboAusfuehrungCAD);

			// Uses a file dialog instead of a folder dialog, and its InitialDir is seeded with the
			// stored ACAD_PATH.
			acad = CreateTextBoxWithOpenFiledialog<FIELD_ID>(19857, "Verzeichnis CAD", FIELD_ID.ACAD_PATH);
			acad.InitialDir = ACAD_PATH;
			acad.Enabled = EnableTheFields;

			// Together with the next two checks, this shows the CAD path, CAD work folder and CAD
			// parameter only when CADRunningMode is exactly 0.
			if (CADRunningMode == 0)
			{
				acad.IsVisible = true;
			}
			else
			{
				acad.IsVisible = false;
			}
			_groupBot.Properties.Add(acad);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19858, "Arbeitserzeichnis CAD", FIELD_ID.ACAD_WORKDIR);
			workdir.InitialDir = ACAD_WORKDIR;
			workdir.Enabled = EnableTheFields;
			if (CADRunningMode == 0)
			{
				workdir.IsVisible = true;
			}
			else
			{
				workdir.IsVisible = false;
			}
			_groupBot.Properties.Add(workdir);

			acadparam = CreateTextBox<FIELD_ID>(19859, "Aufrufparamter CAD", FIELD_ID.ACAD_PARAMETER);
			acadparam.Enabled = EnableTheFields;
			if (CADRunningMode == 0)
			{
				acadparam.IsVisible = true;
			}
			else
			{
				acadparam.IsVisible = false;
			}
			_groupBot.Properties.Add(acadparam);

			imosgenparam = CreateTextBox<FIELD_ID>(24080, "Aufrufparamter Batch(Gen)", FIELD_ID.IMOSGEN_PARAMETER);
			imosgenparam.Enabled = EnableTheFields;
			// The batch parameter is shown only when CADRunningMode is exactly 1, so mode 0 and
			// modes outside 0 and 1 both hide it.
			if (CADRunningMode == 1)
			{
				imosgenparam.IsVisible = true;
			}
			else
			{
				imosgenparam.IsVisible = false;
			}
			_groupBot.Properties.Add(imosgenparam);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			return _groupBot;
		}

		/// <summary>
		/// Creates the order status group: the shared header extended by a retry count and the net
		/// status flag, followed by the three SIM folders. There is no spacer at the end.
		/// </summary>
		private GroupPropertyViewModel FillDataOrderStatusBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            // Retry count, parsed into MaxPendingCount; GetStringLength reports 5 for it.
            TextBoxPropertyViewModel maxPendingCount = CreateTextBox<FIELD_ID>(19860, "Anzahl der Wiederholungen", FIELD_ID.MAXPENDINGCOUNT);
			maxPendingCount.Enabled = EnableTheFields;
			_groupBot.Properties.Add(maxPendingCount);

            CheckBoxPropertyViewModel setnetstatus = CreateCheckBox<FIELD_ID>(19905, "<PRODUCTNAME_2> Net Status setzen", FIELD_ID.SETNETSTATE);
			setnetstatus.Enabled = EnableTheFields;
			_groupBot.Properties.Add(setnetstatus);

            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = SIM_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);
			
			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			workdir.InitialDir = SIM_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
			
			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errorbox.InitialDir = SIM_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);
			return _groupBot;
		}

		/// <summary>
		/// Creates the net order status report group: the shared header, the URL, user, password,
		/// PID and user content connection fields, and a closing spacer.
		/// </summary>
		private GroupPropertyViewModel FillDataNetOrderStatusReportBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel imosnetURL = CreateTextBox<FIELD_ID>(19850, "imos Net Kontext URL", FIELD_ID.SIM_URL);
			imosnetURL.Enabled = EnableTheFields;
			_groupBot.Properties.Add(imosnetURL);
            TextBoxPropertyViewModel imosnetUsrnm = CreateTextBox<FIELD_ID>(19851, "imos Net Benutzername", FIELD_ID.SIM_USER);
			imosnetUsrnm.Enabled = EnableTheFields;
			_groupBot.Properties.Add(imosnetUsrnm);
            TextBoxPropertyViewModel imosnetPWD = CreateTextBox<FIELD_ID>(19852, "imos Net Passwort", FIELD_ID.SIM_PASSWORD);
			imosnetPWD.Enabled = EnableTheFields;
			_groupBot.Properties.Add(imosnetPWD);
            TextBoxPropertyViewModel pid = CreateTextBox<FIELD_ID>(19854, "SIM Interface PID", FIELD_ID.SIM_PID);
			pid.Enabled = EnableTheFields;
			_groupBot.Properties.Add(pid);
            TextBoxPropertyViewModel userContent = CreateTextBox<FIELD_ID>(19853, "User Content Pid", FIELD_ID.SIM_USERCONTENT);
			userContent.Enabled = EnableTheFields;
			_groupBot.Properties.Add(userContent);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			return _groupBot;
		}

		/// <summary>
		/// Creates the XSL converter group. Incoming and processed files go to the CSV_* folders,
		/// converted files to SIM_INBOX, and faulty files to CSV_ERRORBOX.
		/// </summary>
		private GroupPropertyViewModel FillDataXSLConverterBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel xslconfig = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir2 = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel maxFiles = CreateTextBox<FIELD_ID>(19855, "Anzahl Dateien pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			maxFiles.Enabled = EnableTheFields;
			_groupBot.Properties.Add(maxFiles);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			xslconfig = CreateTextBoxWithOpenFiledialog<FIELD_ID>(19925, "Pfad XSL Konfiguration", FIELD_ID.XSL_DEFINITION);
			// The dialog starts in the folder of the configured file when that file exists;
			// otherwise it starts at the stored value as written. For example, an existing
			// C:\cfg\conv.xsl gives C:\cfg, and a path that does not exist is passed through
			// unchanged.
			string initialdir = XSL_Definition;
			// File.Exists returns false for null, empty or missing paths, so none of them reaches
			// the FileInfo branch.
			if (System.IO.File.Exists(XSL_Definition))
			{
				System.IO.FileInfo fi = new System.IO.FileInfo(XSL_Definition);
				if (fi != null)
				{
					initialdir = fi.DirectoryName;
				}

			}
			xslconfig.InitialDir = initialdir;
			xslconfig.Enabled = EnableTheFields;
			_groupBot.Properties.Add(xslconfig);

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.CSV_INBOX);
			textBoxWithOpenFiledialog.InitialDir = CSV_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.CSV_OUTBOX);
			workdir.InitialDir = CSV_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);

            // The converted-files folder is bound to SIM_INBOX and starts in SIM_Inbox.
            workdir2 = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19926, "Verzeichnis für konvertierte Dateien", FIELD_ID.SIM_INBOX);
			workdir2.InitialDir = SIM_Inbox;
			workdir2.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir2);

			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.CSV_ERRORBOX);
			errorbox.InitialDir = CSV_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);
			return _groupBot;
		}

		/// <summary>
		/// Creates the SQL order import group, which has only the shared header fields and a
		/// closing spacer.
		/// </summary>
		private GroupPropertyViewModel FillOrderImportSQLBotProperties()
		{
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			return _groupBot;
		}

		/// <summary>
		/// Creates the plan link download group: the shared header, one folder picker on SIM_INBOX,
		/// the server URL in SIM_URL and the API key in SIM_USERCONTENT.
		/// </summary>
		private GroupPropertyViewModel FillPlanLinkDownloadBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			workdir.InitialDir = CSV_Inbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);

			TextBoxPropertyViewModel urlfield = CreateTextBox<FIELD_ID>(19973, "URL zum Webserver (Plan Link Server)", FIELD_ID.SIM_URL);
			urlfield.Enabled = EnableTheFields;
			_groupBot.Properties.Add(urlfield);
            // The API key uses the SIM_USERCONTENT key, so GetStringLength reports 80 for it.
            TextBoxPropertyViewModel apikeyfield = CreateTextBox<FIELD_ID>(19974, "API-Key (eindeutiger Kundenschlüssel)", FIELD_ID.SIM_USERCONTENT);
			apikeyfield.Enabled = EnableTheFields;
			_groupBot.Properties.Add(apikeyfield);

			return  _groupBot;
		}

		/// <summary>
		/// Creates the import group and stores its toggled controls in the class fields that
		/// SetCheckBoxValue uses. The process-data section (SIM_BOM_FLAG) holds the create-folder
		/// box and the inbox, outbox and error folders. The main-data section (SIM_DWG_FLAG) holds
		/// three folders stored under SIM_DOWNLOAD, ACAD_PATH and ACAD_WORKDIR.
		/// </summary>
		private GroupPropertyViewModel FillImportBotProperties()
		{
			inboxProcessData = new TextBoxWithOpenFiledialogPropertyViewModel();
			outboxProcessData = new TextBoxWithOpenFiledialogPropertyViewModel();
			errboxProcessData = new TextBoxWithOpenFiledialogPropertyViewModel();
			inboxMainData = new TextBoxWithOpenFiledialogPropertyViewModel();
			outboxMainData = new TextBoxWithOpenFiledialogPropertyViewModel();
			errboxMainData = new TextBoxWithOpenFiledialogPropertyViewModel();
			createfolder = new CheckBoxPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
            TextBoxPropertyViewModel maxfiles = CreateTextBox<FIELD_ID>(19855, "Anzahl Dateien pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			maxfiles.Enabled = EnableTheFields;
			_groupBot.Properties.Add(maxfiles);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // The process-data check box is bound to SIM_BOM_FLAG. Changing it shows or hides the
            // four controls that follow.
            CheckBoxPropertyViewModel processdata = CreateCheckBox<FIELD_ID>(19622, "Importiere Auftragsdaten", FIELD_ID.SIM_BOM_FLAG);
			processdata.Enabled = EnableTheFields;
			_groupBot.Properties.Add(processdata);

			createfolder = CreateCheckBox<FIELD_ID>(24224, "Ordnerverzeichnisse erstellen", FIELD_ID.CREATEORDERSUBDIR);
			createfolder.Enabled = EnableTheFields;
			// At build time, the process-data controls are shown only when BOM_Flag is exactly 1.
			// Later changes go through SetCheckBoxValue.
			if (BOM_Flag == 1)
			{
				createfolder.IsVisible = true;
			}
			else
			{
				createfolder.IsVisible = false;
			}
			_groupBot.Properties.Add(createfolder);
			inboxProcessData = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			inboxProcessData.InitialDir = SIM_Inbox;
			inboxProcessData.Enabled = EnableTheFields;
			if (BOM_Flag == 1)
			{
				inboxProcessData.IsVisible = true;
			}
			else
			{
				inboxProcessData.IsVisible = false;
			}
			_groupBot.Properties.Add(inboxProcessData);
			
			outboxProcessData = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			outboxProcessData.InitialDir = SIM_Outbox;
			outboxProcessData.Enabled = EnableTheFields;
			if (BOM_Flag == 1)
			{
				outboxProcessData.IsVisible = true;
			}
			else
			{
				outboxProcessData.IsVisible = false;
			}
			_groupBot.Properties.Add(outboxProcessData);
			errboxProcessData = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errboxProcessData.InitialDir = SIM_Errorbox;
			errboxProcessData.Enabled = EnableTheFields;
			if (BOM_Flag == 1)
			{
				errboxProcessData.IsVisible = true;
			}
			else
			{
				errboxProcessData.IsVisible = false;
			}
			_groupBot.Properties.Add(errboxProcessData);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // The main-data check box is bound to SIM_DWG_FLAG. Changing it shows or hides the
            // three main-data folders.
            CheckBoxPropertyViewModel createDWG = CreateCheckBox<FIELD_ID>(19621, "Importiere Stammdaten", FIELD_ID.SIM_DWG_FLAG);
			createDWG.Enabled = EnableTheFields;
			_groupBot.Properties.Add(createDWG);
			// The main-data folders reuse the SIM_DOWNLOAD, ACAD_PATH and ACAD_WORKDIR keys. Their
			// values therefore land in SIM_Downloadbox, ACAD_PATH and ACAD_WORKDIR.
			inboxMainData = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_DOWNLOAD);
			inboxMainData.InitialDir = SIM_Downloadbox;
			inboxMainData.Enabled = EnableTheFields;
			// At build time, the main-data folders are shown only when DWG_Flag is exactly 1.
			if (DWG_Flag == 1)
			{
				inboxMainData.IsVisible = true;
			}
			else
			{
				inboxMainData.IsVisible = false;
			}
			_groupBot.Properties.Add(inboxMainData);
			
			outboxMainData = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.ACAD_PATH);
			outboxMainData.InitialDir = ACAD_PATH;
			outboxMainData.Enabled = EnableTheFields;
			if (DWG_Flag == 1)
			{
				outboxMainData.IsVisible = true;
			}
			else
			{
				outboxMainData.IsVisible = false;
			}
			_groupBot.Properties.Add(outboxMainData);
			errboxMainData = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.ACAD_WORKDIR);
			errboxMainData.InitialDir = ACAD_WORKDIR;
			errboxMainData.Enabled = EnableTheFields;
			if (DWG_Flag == 1)
			{
				errboxMainData.IsVisible = true;
			}
			else
			{
				errboxMainData.IsVisible = false;
			}
			_groupBot.Properties.Add(errboxMainData);
			
			return _groupBot;
		}

		/// <summary>
		/// Creates the archive collector group: the shared header, a multi-line SQL condition, and
		/// an archive status identifier stored in SIM_PID.
		/// </summary>
		private GroupPropertyViewModel FillArchiveCollectorBotProperties()
		{
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            // The SQL condition is stored in SQL_WhereCondition. GetStringLength has no case for
            // it and returns -1.
            CommentTextBoxPropertyViewModel sqlsencondition = CreateCommentTextBox<FIELD_ID>(19976, "SQL Bedingung der zu archivierenden Aufträge", FIELD_ID.SQLWHERECONDITION);
			sqlsencondition.Enabled = EnableTheFields;
			_groupBot.Properties.Add(sqlsencondition);
            TextBoxPropertyViewModel statusArchiv = CreateTextBox<FIELD_ID>(19977, "Kennung Status Archivierung", FIELD_ID.SIM_PID);
			statusArchiv.Enabled = EnableTheFields;
			_groupBot.Properties.Add(statusArchiv);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			return _groupBot;
		}

		/// <summary>
		/// Creates the batch output group. It adds the error-stop check box to the shared header
		/// and an orders-per-call count stored under MAXFILEREQUEST.
		/// </summary>
		private GroupPropertyViewModel FillBatchOutputBotProperties()
		{
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            // This is the only place BOT_ERRORSTOP appears as a control; its state maps to
            // MustStopAfterError.
            CheckBoxPropertyViewModel errorstop = CreateCheckBox<FIELD_ID>(24174, "Prozess bei Fehler anhalten", FIELD_ID.BOT_ERRORSTOP);
			errorstop.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorstop);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel selectCount = CreateTextBox<FIELD_ID>(19856, "Anzahl Aufträge pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			selectCount.Enabled = EnableTheFields;
			_groupBot.Properties.Add(selectCount);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			return _groupBot;
		}

		/// <summary>
		/// Creates the XML output collector group: the shared header, files per call, the three
		/// folder pickers bound to SIM_* keys, and a closing spacer.
		/// </summary>
		private GroupPropertyViewModel FillOutputXMLCollectorBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
            TextBoxPropertyViewModel polltimeframe = CreateTextBox<FIELD_ID>(19855, "Anzahl Dateien pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			polltimeframe.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltimeframe);

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = CSV_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			workdir.InitialDir = CSV_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errorbox.InitialDir = SIM_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);
            
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			return _groupBot;
		}

		/// <summary>
		/// Creates the output status group: the shared header plus a retry count (MAXPENDINGCOUNT),
		/// followed by the SIM inbox, outbox and error folders.
		/// </summary>
		private GroupPropertyViewModel FillOutputStatusBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            TextBoxPropertyViewModel maxpendingfiles = CreateTextBox<FIELD_ID>(19860, "Anzahl der Wiederholungen", FIELD_ID.MAXPENDINGCOUNT);
			maxpendingfiles.Enabled = EnableTheFields;
			_groupBot.Properties.Add(maxpendingfiles);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = SIM_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			workdir.InitialDir = SIM_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errorbox.InitialDir = SIM_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);
			return _groupBot;
		}

		/// <summary>
		/// Creates the output order status group. Its order count is stored under MAXPENDINGCOUNT
		/// and its output batch count under SIM_PID, which keeps the batch count as text.
		/// </summary>
		private GroupPropertyViewModel FillOutputStatusOrderBotProperties()
		{
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());
            TextBoxPropertyViewModel fileCount = CreateTextBox<FIELD_ID>(19856, "Anzahl Aufträge pro Aufruf", FIELD_ID.MAXPENDINGCOUNT);
			fileCount.Enabled = EnableTheFields;
			_groupBot.Properties.Add(fileCount);
            TextBoxPropertyViewModel batchCount = CreateTextBox<FIELD_ID>(24089, "Ausgabebatches", FIELD_ID.SIM_PID);
			batchCount.Enabled = EnableTheFields;
			_groupBot.Properties.Add(batchCount);

			return _groupBot;
		}

		/// <summary>
		/// Creates the PCS create order group: the shared header, files per call, and one folder
		/// picker bound to SIM_INBOX.
		/// </summary>
		private GroupPropertyViewModel FillPCSCreateOrderBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel polltimeframe = CreateTextBox<FIELD_ID>(19855, "Anzahl Dateien pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			polltimeframe.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltimeframe);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = CSV_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			return _groupBot;
		}

		/// <summary>
		/// Creates the PCS read order group: the shared header, files per call and a folder, then
		/// the ODBC source in SIM_PID and the credentials in SIM_USER and SIM_PASSWORD.
		/// </summary>
		private GroupPropertyViewModel FillPCSReadOrderBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel polltimeframe = CreateTextBox<FIELD_ID>(19855, "Anzahl Dateien pro Aufruf", FIELD_ID.MAXFILEREQUEST);
			polltimeframe.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltimeframe);

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = CSV_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel userContent = CreateTextBox<FIELD_ID>(99999, "ODBC Datenquelle", FIELD_ID.SIM_PID);
			userContent.Enabled = EnableTheFields;
			_groupBot.Properties.Add(userContent);
            TextBoxPropertyViewModel userfield = CreateTextBox<FIELD_ID>(7827, "Benutzer", FIELD_ID.SIM_USER);
			userfield.Enabled = EnableTheFields;
			_groupBot.Properties.Add(userfield);
            TextBoxPropertyViewModel pwdfield = CreateTextBox<FIELD_ID>(7828, "Passwort", FIELD_ID.SIM_PASSWORD);
			pwdfield.Enabled = EnableTheFields;
			_groupBot.Properties.Add(pwdfield);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());
			return _groupBot;
		}

		/// <summary>
		/// Creates the PCS status group. The batch count is stored in SIM_PID and the ODBC source
		/// in SIM_USERCONTENT, the reverse of the PCS read grid, where SIM_PID holds the ODBC
		/// source.
		/// </summary>
		private GroupPropertyViewModel FillPCSStatusBotProperties()
		{
			TextBoxWithOpenFiledialogPropertyViewModel textBoxWithOpenFiledialog = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel workdir = new TextBoxWithOpenFiledialogPropertyViewModel();
			TextBoxWithOpenFiledialogPropertyViewModel errorbox = new TextBoxWithOpenFiledialogPropertyViewModel();
			//Below properties categories contain each property
			_groupBot = new GroupPropertyViewModel();
			_groupBot.Label = this.Translate(19848, "iBot Definition");
			_groupBot.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			_groupBot.IsExpanded = true;
			TextBoxPropertyViewModel textBoxPropertyViewModel = CreateTextBox<FIELD_ID>(19878, "iBot Typ", FIELD_ID.TYPEDEFSTRING);
			textBoxPropertyViewModel.Enabled = false;
			_groupBot.Properties.Add(textBoxPropertyViewModel);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            CommentTextBoxPropertyViewModel comment = CreateCommentTextBox<FIELD_ID>(18115, "Kommentar", FIELD_ID.COMMENT);
			comment.Enabled = EnableTheFields;
			_groupBot.Properties.Add(comment);
            TextBoxPropertyViewModel polltime = CreateTextBox<FIELD_ID>(19849, "Prüfintervall [sek]", FIELD_ID.BOT_POLLTIME);
			polltime.Enabled = EnableTheFields;
			_groupBot.Properties.Add(polltime);
            CheckBoxPropertyViewModel autostart = CreateCheckBox<FIELD_ID>(19946, "iBot automatisch starten", FIELD_ID.BOT_AUTOSTART);
			autostart.Enabled = EnableTheFields;
			_groupBot.Properties.Add(autostart);
            TextBoxPropertyViewModel gname = CreateTextBox<FIELD_ID>(18327, "Gruppenname", FIELD_ID.GROUPNAME);
			gname.Enabled = EnableTheFields;
			_groupBot.Properties.Add(gname);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel batchCount = CreateTextBox<FIELD_ID>(24089, "Ausgabebatches", FIELD_ID.SIM_PID);
			batchCount.Enabled = EnableTheFields;
			_groupBot.Properties.Add(batchCount);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			textBoxWithOpenFiledialog = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19845, "Verzeichnis für neue Dateien", FIELD_ID.SIM_INBOX);
			textBoxWithOpenFiledialog.InitialDir = CSV_Inbox;
			textBoxWithOpenFiledialog.Enabled = EnableTheFields;
			_groupBot.Properties.Add(textBoxWithOpenFiledialog);

			workdir = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19846, "Verzeichnis für abgearbeitete Dateien", FIELD_ID.SIM_OUTBOX);
			workdir.InitialDir = CSV_Outbox;
			workdir.Enabled = EnableTheFields;
			_groupBot.Properties.Add(workdir);
			errorbox = CreateTextBoxWithSelectFolderDialog<FIELD_ID>(19847, "Verzeichnis für fehlerhafte Dateien", FIELD_ID.SIM_ERRORBOX);
			errorbox.InitialDir = SIM_Errorbox;
			errorbox.Enabled = EnableTheFields;
			_groupBot.Properties.Add(errorbox);
			_groupBot.Properties.Add(new EmptyPropertyViewModel());

            TextBoxPropertyViewModel userContent = CreateTextBox<FIELD_ID>(99999, "ODBC Datenquelle", FIELD_ID.SIM_USERCONTENT);
			userContent.Enabled = EnableTheFields;
			_groupBot.Properties.Add(userContent);
            TextBoxPropertyViewModel userfield = CreateTextBox<FIELD_ID>(7827, "Benutzer", FIELD_ID.SIM_USER);
			userfield.Enabled = EnableTheFields;
			_groupBot.Properties.Add(userfield);
            TextBoxPropertyViewModel pwdfield = CreateTextBox<FIELD_ID>(7828, "Passwort", FIELD_ID.SIM_PASSWORD);
			pwdfield.Enabled = EnableTheFields;
			_groupBot.Properties.Add(pwdfield);

			_groupBot.Properties.Add(new EmptyPropertyViewModel());

			return _groupBot;
		}
		#endregion

		#region abstract functions
		/// <summary>
		/// Returns the current text for a key. Numbers are formatted with ToString, and strings are
		/// passed through, including null for an unset property. Keys without a case, such as the
		/// check box keys or CAD_SELECTMODE, return an empty string.
		/// </summary>
		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			string ret = string.Empty;

			// Converts the generic key back to FIELD_ID by unboxing through object, because the
			// generic parameter T cannot be cast to the enum directly.
			FIELD_ID field = (FIELD_ID)(object)type;
			switch (field)
			{
				case FIELD_ID.BOT_TYPE:
					ret = "";
					break;
                case FIELD_ID.TYPEDEFSTRING:
                    ret = BotTypeDefinition;
                    break;
				case FIELD_ID.BOT_POLLTIME:
					ret = Polltime.ToString();
					break;
				case FIELD_ID.SELECTORDERCOUNT:
					ret = SelectedOrder_Count.ToString();
					break;
				case FIELD_ID.ACAD_PATH:
					ret = ACAD_PATH;
					break;
				case FIELD_ID.ACAD_WORKDIR:
					ret = ACAD_WORKDIR;
					break;
				case FIELD_ID.ACAD_PARAMETER:
					ret = ACAD_PARAMETER;
					break;
				case FIELD_ID.IMOSGEN_PARAMETER:
					ret = IMOSGEN_PARAMETER;
					break;
				case FIELD_ID.MAXFILEREQUEST:
					ret = MaxFileRequest.ToString();
					break;
				case FIELD_ID.SIM_INBOX:
					ret = SIM_Inbox;
					break;
				case FIELD_ID.SIM_OUTBOX:
					ret = SIM_Outbox;
					break;
				case FIELD_ID.SIM_ERRORBOX:
					ret = SIM_Errorbox;
					break;
				case FIELD_ID.SIM_DOWNLOAD:
					ret = SIM_Downloadbox;
					break;
				case FIELD_ID.SIM_SFLAGS:
					ret = SIM_SFlags;
					break;
				case FIELD_ID.SIM_VISUAL_FLAG:
					ret = Visual_Flag.ToString();
					break;
				case FIELD_ID.SIM_URL:
					ret = SIM_Url;
					break;
				case FIELD_ID.SIM_USER:
					ret = SIM_User;
					break;
				case FIELD_ID.SIM_PASSWORD:
					ret = SIM_Password;
					break;
				case FIELD_ID.SIM_PID:
					ret = SIM_PID;
					break;
				case FIELD_ID.SIM_USERCONTENT:
					ret = SIM_UserContent;
					break;
				case FIELD_ID.MAXPENDINGCOUNT:
					ret = MaxPendingCount.ToString();
					break;
				case FIELD_ID.CSV_INBOX:
					ret = CSV_Inbox;
					break;
				case FIELD_ID.CSV_OUTBOX:
					ret = CSV_Outbox;
					break;
				case FIELD_ID.CSV_ERRORBOX:
					ret = CSV_Errorbox;
					break;
				case FIELD_ID.XSL_DEFINITION:
					ret = XSL_Definition;
					break;
				case FIELD_ID.SQLWHERECONDITION:
					ret = SQL_WhereCondition;
					break;
				case FIELD_ID.COMMENT:
					ret = Comment;
					break;
				case FIELD_ID.GROUPNAME:
					ret = BotGroupname;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Reports a length per key: 255 for folders, paths, URL, comment and group name; 80 for
		/// parameters, credentials, PID and user content; 5 for the numeric fields; and 150 for the
		/// type string. Keys without a case, such as SQLWHERECONDITION, get -1.
		/// </summary>
		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			int iRetValue = -1;
            FIELD_ID field = (FIELD_ID)(object)type;
            switch (field)
            {
                case FIELD_ID.COMMENT:
                    iRetValue = 255;
                    break;
                case FIELD_ID.GROUPNAME:
                    iRetValue = 255;
                    break;
                case FIELD_ID.SIM_INBOX:
                    iRetValue = 255;
                    break;
                case FIELD_ID.SIM_OUTBOX:
                    iRetValue = 255;
                    break;
                case FIELD_ID.SIM_ERRORBOX:
                    iRetValue = 255;
                    break;
                case FIELD_ID.SIM_DOWNLOAD:
                    iRetValue = 255;
                    break;
                case FIELD_ID.CSV_INBOX:
                    iRetValue = 255;
                    break;
                case FIELD_ID.CSV_OUTBOX:
                    iRetValue = 255;
                    break;
                case FIELD_ID.CSV_ERRORBOX:
                    iRetValue = 255;
                    break;
                case FIELD_ID.ACAD_PATH:
                    iRetValue = 255;
                    break;
                case FIELD_ID.ACAD_WORKDIR:
                    iRetValue = 255;
                    break;
                case FIELD_ID.SIM_URL:
                    iRetValue = 255;
                    break;

                case FIELD_ID.XSL_DEFINITION:
                    iRetValue = 255;
                    break;
                case FIELD_ID.ACAD_PARAMETER:
                    iRetValue = 80;
                    break;
                case FIELD_ID.IMOSGEN_PARAMETER:
                    iRetValue = 80;
                    break;
                case FIELD_ID.SIM_SFLAGS:
                    iRetValue = 80;
                    break;
                case FIELD_ID.SIM_USER:
                    iRetValue = 80;
                    break;
                case FIELD_ID.SIM_PASSWORD:
                    iRetValue = 80;
                    break;
                case FIELD_ID.SIM_PID:
                    iRetValue = 80;
                    break;
                case FIELD_ID.SIM_USERCONTENT:
                    iRetValue = 80;
                    break;
                case FIELD_ID.BOT_POLLTIME:
                    iRetValue = 5;
                    break;
                case FIELD_ID.SIM_VISUAL_FLAG:
                    iRetValue = 5;
                    break;
                case FIELD_ID.MAXFILEREQUEST:
                    iRetValue = 5;
                    break;
                case FIELD_ID.SELECTORDERCOUNT:
                    iRetValue = 5;
                    break;
                case FIELD_ID.MAXPENDINGCOUNT:
                    iRetValue = 5;
                    break;
                case FIELD_ID.TYPEDEFSTRING:
                    iRetValue = 150;
                    break;
            }
			return iRetValue;
		}

		/// <summary>
		/// Turns the int flags into check states, treating any nonzero value as checked; for
		/// example, DWG_Flag 2 gives true. Keys without a case return false.
		/// </summary>
		protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
		{
			FIELD_ID field = (FIELD_ID)(object)type;
			bool bRetValue = false;
			switch (field)
			{
				case FIELD_ID.SIM_BOM_FLAG:
					bRetValue = BOM_Flag == 0 ? false : true;
					break;
				case FIELD_ID.SIM_DWG_FLAG:
					bRetValue = DWG_Flag == 0 ? false : true;
					break;
				case FIELD_ID.SIM_CNC_FLAG:
					bRetValue = CNC_Flag == 0 ? false : true;
					break;
				case FIELD_ID.SETNETSTATE:
					bRetValue = NetStatus_Flag == 0 ? false : true;
					break;
				case FIELD_ID.CREATEORDERSUBDIR:
					bRetValue = CreateOrderDir_Flag == 0 ? false : true;
					break;
				case FIELD_ID.BOT_AUTOSTART:
					bRetValue = BOT_Autostart == 0 ? false : true;
					break;
				case FIELD_ID.BOT_ERRORSTOP:
					bRetValue = MustStopAfterError == 0 ? false : true;
					break;
			}
			return bRetValue;
		}

		/// <summary>
		/// Returns CADRunningMode as a boxed int, meaning the entry index rather than a
		/// DataListElement. Every other key returns null.
		/// </summary>
		protected override object GetComboBoxValue<T>(IimosData fields, T type)
		{
			FIELD_ID field = (FIELD_ID)(object)type;
			object ret = null;
			switch (field)
			{
				case FIELD_ID.CAD_SELECTMODE:
					ret = CADRunningMode;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Stores a check state as 1 or 0. The BOM and DWG flags also update visibility in the
		/// import grid, and the null checks skip controls that FillImportBotProperties has not
		/// created yet.
		/// </summary>
		protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
		{
			FIELD_ID field = (FIELD_ID)(object)type;
			switch (field)
			{
				case FIELD_ID.SIM_BOM_FLAG:
					BOM_Flag = newValue == true ? 1 : 0;
                    // For example, checking the order-data box sets BOM_Flag to 1 and shows the
                    // create-folder box and the three process-data folders. Unchecking sets 0 and
                    // hides them, but their stored folder values are kept.
                    if (BOM_Flag == 1)
                    {
                        if(createfolder!=null)
                        createfolder.IsVisible = true;
                        if (inboxProcessData != null)
                        inboxProcessData.IsVisible = true;
                        if (outboxProcessData != null)
                        outboxProcessData.IsVisible = true;
                        if (errboxProcessData != null)
                        errboxProcessData.IsVisible = true;
                    }
                    else
                    {
                        if (createfolder != null)
                            createfolder.IsVisible = false;
                        if (inboxProcessData != null)
                            inboxProcessData.IsVisible = false;
                        if (outboxProcessData != null)
                            outboxProcessData.IsVisible = false;
                        if (errboxProcessData != null)
                            errboxProcessData.IsVisible = false;
                    }
					break;
				case FIELD_ID.SIM_DWG_FLAG:
					DWG_Flag = newValue == true ? 1 : 0;
                    // Same pattern for main data: DWG_Flag 1 shows the three main-data folders,
                    // and 0 hides them without clearing the stored paths.
                    if (DWG_Flag == 1)
                    {
                        if (inboxMainData != null)
                        inboxMainData.IsVisible = true;
                        if (outboxMainData != null)
                        outboxMainData.IsVisible = true;
                        if (errboxMainData != null)
                        errboxMainData.IsVisible = true;
                    }
                    else
                    {
                        if (inboxMainData != null)
                            inboxMainData.IsVisible = false;
                        if (outboxMainData != null)
                            outboxMainData.IsVisible = false;
                        if (errboxMainData != null)
                            errboxMainData.IsVisible = false;
                    }
					break;
				case FIELD_ID.SIM_CNC_FLAG:
					CNC_Flag = newValue == true ? 1 : 0;
					break;
				case FIELD_ID.SETNETSTATE:
					NetStatus_Flag = newValue == true ? 1 : 0;
					break;
				case FIELD_ID.CREATEORDERSUBDIR:
					CreateOrderDir_Flag = newValue == true ? 1 : 0;
					break;
				case FIELD_ID.BOT_AUTOSTART:
					BOT_Autostart = newValue == true ? 1 : 0;
					break;
				case FIELD_ID.BOT_ERRORSTOP:
					MustStopAfterError = newValue == true ? 1 : 0;
					break;
			}
		}

		/// <summary>
		/// Writes text back into the matching property. Unlike the other overrides, it uses an
		/// as-cast to FIELD_ID? and throws NotSupportedException when that conversion yields no
		/// value. Numeric keys change their property only when TryParseInvariantCulture succeeds.
		/// </summary>
		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			int iValue;
			FIELD_ID? field = (object)type as FIELD_ID?;
			if (!field.HasValue)
			{
				throw new NotSupportedException();
			}
			switch (field.Value)
			{
                case FIELD_ID.TYPEDEFSTRING:
					BotTypeDefinition = newValue;
					break;
				case FIELD_ID.BOT_POLLTIME:
					// When TryParseInvariantCulture reports failure, Polltime keeps its previous
					// value and no error is raised here.
					if (TryParseInvariantCulture(newValue, out iValue))
					{
						Polltime = iValue;
					}
					break;
				case FIELD_ID.SELECTORDERCOUNT:
					if (TryParseInvariantCulture(newValue, out iValue))
					{
						SelectedOrder_Count = iValue;
					}
					break;
				case FIELD_ID.ACAD_PATH:
					ACAD_PATH = newValue;
					break;
				case FIELD_ID.ACAD_WORKDIR:
					ACAD_WORKDIR = newValue;
					break;
				case FIELD_ID.ACAD_PARAMETER:
					ACAD_PARAMETER = newValue;
					break;
				case FIELD_ID.IMOSGEN_PARAMETER:
					IMOSGEN_PARAMETER = newValue;
					break;
				case FIELD_ID.MAXFILEREQUEST:
					if (TryParseInvariantCulture(newValue, out iValue))
					{
						MaxFileRequest = iValue;
					}
					break;
				case FIELD_ID.SIM_INBOX:
					SIM_Inbox = newValue;
					break;
				case FIELD_ID.SIM_OUTBOX:
					SIM_Outbox = newValue;
					break;
				case FIELD_ID.SIM_ERRORBOX:
					SIM_Errorbox = newValue;
					break;
				case FIELD_ID.SIM_DOWNLOAD:
					SIM_Downloadbox = newValue;
					break;
				case FIELD_ID.SIM_SFLAGS:
					SIM_SFlags = newValue;
					break;
				case FIELD_ID.SIM_BOM_FLAG:
					// Flags set through text accept any parsed integer, so "2" stores 2, which
					// GetCheckBoxValue then shows as checked. This path does not touch the
					// import-grid visibility.
					if (TryParseInvariantCulture(newValue, out iValue)) BOM_Flag = iValue;
					break;
				case FIELD_ID.SIM_DWG_FLAG:
					if (TryParseInvariantCulture(newValue, out iValue)) DWG_Flag = iValue;
					break;
				case FIELD_ID.SIM_CNC_FLAG:
					if (TryParseInvariantCulture(newValue, out iValue)) CNC_Flag = iValue;
					break;
				case FIELD_ID.SIM_VISUAL_FLAG:
					if (TryParseInvariantCulture(newValue, out iValue)) Visual_Flag = iValue;
					break;
				case FIELD_ID.SIM_URL:
					SIM_Url = newValue;
					break;
				case FIELD_ID.SIM_USER:
					SIM_User = newValue;
					break;
				case FIELD_ID.SIM_PASSWORD:
					SIM_Password = newValue;
					break;
				case FIELD_ID.SIM_PID:
					SIM_PID = newValue;
					break;
				case FIELD_ID.SIM_USERCONTENT:
					SIM_UserContent = newValue;
					break;
				case FIELD_ID.MAXPENDINGCOUNT:
					if (TryParseInvariantCulture(newValue, out iValue)) MaxPendingCount = iValue;
					break;
				case FIELD_ID.CSV_INBOX:
					CSV_Inbox = newValue;
					break;
				case FIELD_ID.CSV_OUTBOX:
					CSV_Outbox = newValue;
					break;
				case FIELD_ID.CSV_ERRORBOX:
					CSV_Errorbox = newValue;
					break;
				case FIELD_ID.XSL_DEFINITION:
					XSL_Definition = newValue;
					break;
				case FIELD_ID.SQLWHERECONDITION:
					SQL_WhereCondition = newValue;
					break;
                case FIELD_ID.COMMENT:
					Comment = newValue;
					break;
                case FIELD_ID.GROUPNAME:
					BotGroupname = newValue;
					break;
			}
		}
		/// <summary>
		/// Copies the chosen entry's Index into CADRunningMode and switches the data generator
		/// controls. Index 0 shows the CAD path, work folder and CAD parameter and hides the batch
		/// parameter; any other index does the reverse. The visibility lines need
		/// FillDataGeneratorBotProperties to have assigned acad, workdir, acadparam and
		/// imosgenparam.
		/// </summary>
		protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
		{
			FIELD_ID field = (FIELD_ID)(object)type;
			switch (field)
			{
				case FIELD_ID.CAD_SELECTMODE:
					CADRunningMode = newValue.Index;
					if (newValue.Index == 0)
					{
						acadparam.IsVisible = true;
						imosgenparam.IsVisible = false;
						acad.IsVisible = true;
						workdir.IsVisible = true;
					}
					else
					{
						acadparam.IsVisible = false;
						imosgenparam.IsVisible = true;
						acad.IsVisible = false;
						workdir.IsVisible = false;
					}
					break;
			}
		}
		#endregion
	}
}
