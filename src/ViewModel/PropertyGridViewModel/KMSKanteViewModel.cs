/*
 * Shows one edge profile record (IKmsProf) as a row of editable property-grid controls and writes
 * each edit straight back onto that record. The constructor builds the controls in display order
 * and wires each one to generic Get/Set/Length/Image callbacks that dispatch on the private
 * FIELD_ID enum. It then fills the fixed option lists, selects the entries matching the record's
 * stored indices, and clears DataChanged so that loading does not count as an edit. Selection and
 * string setters update the record and mark the row changed; when a listener is attached, they
 * also report the change through OnChangeInteractiveControl under an EDGE[Number] key. A nested
 * connection-list view model holds the connection situations, and Save, SaveAs, change tracking
 * and copy/paste all delegate to it alongside this row's own fields.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.InteractiveControls;
using EnumShare;
using imos.Base;
using imos.Data;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements;
using System.Windows;

#endregion

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	/// <summary>
	/// Besides presenting the row, it implements row copy/paste by packing its grid properties,
	/// three selection indices and the connection list into one dictionary, and it supplies its own
	/// context menu.
	/// </summary>
	public class KMSKanteViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewCopyPasteRowViewModel
	{
		#region Private Membervariables

		/// <summary>
		/// Created only when the constructor receives a record, so it stays null otherwise; Save,
		/// SaveAs, GetDataChanged, ResetDataChanged and copy/paste each test it before delegating.
		/// </summary>
		private VerbindungssituationListeViewModel _verbindungListViewModel;
		private IKmsProf _kmsProf;
		private GroupPropertyViewModel _kanteMVKSnapIn;
		private GroupWithUserControlPropertyViewModel _verbindungsSituationSnapIn;
		private string _farbe = string.Empty;
		private DataListElement _selectedKanteUebergang;
		private ObservableCollection<DataListElement> _kanteUebergangList;
		private DataListElement _selectedKanteUndBelag;
		private ObservableCollection<DataListElement> _kanteUndBelagList;
		private DataListElement _selectBearbeitung;
		private ObservableCollection<DataListElement> _bearbeitungList;
		private ObservableCollection<DataListElement> _mvkWorkgroupInhList;
		private string _infoname = string.Empty;
		/// <summary>
		/// Built on the first GetMenuItems call and reused afterwards; later calls only refresh the
		/// paste item's enabled state.
		/// </summary>
		private IEnumerable<object> _contextMenu = null;

		#endregion

		#region Properties

		/// <summary>
		/// Edge position placed inside the EDGE[n] keys sent through OnChangeInteractiveControl,
		/// e.g. Number 2 gives "EDGE[2].TRIMNEXT". Nothing in this class assigns it, so it stays 0
		/// unless set from outside.
		/// </summary>
		public int Number { get; set; }

		/// <summary>
		/// Profile name of the record, or empty when there is none. The constructor copies it once
		/// into several control labels, so later profile edits raise Name but do not relabel those
		/// controls.
		/// </summary>
		public string Name
		{
			get
			{
				if (_kmsProf != null)
				{
					return _kmsProf.Profile;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// After trimming, a blank, "Gerade" or "Selbstdefiniert" contour displays as the
		/// translated straight label, and any other contour is shown unchanged. GetComboBoxValue
		/// treats the same three values as an empty contour.
		/// </summary>
		public string Kontur
		{
			get
			{
				if (_kmsProf == null)
				{
					return string.Empty;
				}
				if (_kmsProf.Contour.Trim().EqualsAnyOf<string>(new string[] { "", "Gerade", "Selbstdefiniert" }))
				{
					return Translate(5069, "Gerade");
				}
				return _kmsProf.Contour;
			}
		}

		/// <summary>
		/// Reads and writes the record's colour text directly. The colour control writes the same
		/// field through SetStringValue, which also raises Farbe, so both paths refresh bound views
		/// the same way.
		/// </summary>
		public string Farbe
		{
			get
			{
				if (_kmsProf != null)
				{
					return _kmsProf.KMSPrfColor;
				}
				return string.Empty;
			}
			set
			{
				_kmsProf.KMSPrfColor = value;
				DataChanged = true;
				OnPropertyChanged(() => Farbe);
			}
		}

		public string Infoname
		{
			get
			{
				if (_kmsProf != null)
				{
					return _kmsProf.Infoname;
				}
				return string.Empty;
			}
			set
			{
				DataChanged |= SetProperty(ref _infoname, value, () => Infoname);
			}
		}

		/// <summary>
		/// Translated captions for the row's copy and paste context-menu entries.
		/// </summary>
		public string CopyLabel
		{
			get { return Translate(4342, "Kopieren"); }
		}

		public string PasteLabel
		{
			get { return Translate(9328, "Einfügen"); }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Each control receives the record as ImosData plus callbacks that route through the
		/// generic FIELD_ID overloads further down. The three plain combo boxes get their option
		/// lists through getter lambdas, while the lists themselves are only created later by
		/// FillData. The connection-situation group is added only when a record is given.
		/// </summary>
		public KMSKanteViewModel(IKmsProf kmsProf, ObservableCollection<IKmsConnections> kmsconnlist)
		{
			_kmsProf = kmsProf;
			// Profil
			ProfilFavoriteControl = new GridFavoriteEditableComboBoxPropertyViewModel();
			// FieldId is the enum member's name as text, e.g. "PROFIL", one per favourite control.
			ProfilFavoriteControl.FieldId = FIELD_ID.PROFIL.ToString();
			ProfilFavoriteControl.Label = Name;
			ProfilFavoriteControl.FavoriteType = FavoriteListType.KMS_KANTE_PROF;
			ProfilFavoriteControl.ImosData = kmsProf;
			// The "as string" turns any non-string result into null; for PROFIL the result is the
			// record's profile text.
			ProfilFavoriteControl.GetFunc = (modelObject) => GetComboBoxValue<FIELD_ID>(modelObject, FIELD_ID.PROFIL) as string;
			// Favourite boxes store free text, so they write through SetStringValue rather than
			// SetComboBoxValue.
			ProfilFavoriteControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.PROFIL, newValue);
			ProfilFavoriteControl.GetLength = (modelObject) => GetStringLength(modelObject, FIELD_ID.PROFIL);
			ProfilFavoriteControl.SetImage(kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.PROFIL));
			ProfilFavoriteControl.OnButtonClick += FavoriteControl_OnButtonClick;
			ProfilFavoriteControl.SetUniqueId(FIELD_ID.PROFIL, kmsProf, false);
			Properties.Add(ProfilFavoriteControl);

			// Übergang
			KantenUebergangControl = PropertyGridHelperClass.GetGridComboBoxProperty
				(
				_kmsProf,
				() => KanteUebergangList,
				(modelObject) => GetComboBoxValue(modelObject, FIELD_ID.KANTEN_UEBERGANG),
				(modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.KANTEN_UEBERGANG, newValue)
				);
			// The icon callback goes through GetImage_KantenUebergang, which picks the picture
			// from the currently selected transition index.
			KantenUebergangControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.KANTEN_UEBERGANG));
			KantenUebergangControl.SetUniqueId(FIELD_ID.KANTEN_UEBERGANG, _kmsProf, true);
			Properties.Add(KantenUebergangControl);

			// Kante und Belag
			KanteUndBelagControl = PropertyGridHelperClass.GetGridComboBoxProperty
				(
				_kmsProf,
				() => KanteUndBelagList,
				(modelObject) => GetComboBoxValue(modelObject, FIELD_ID.KANTE_UND_BELAG),
				(modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.KANTE_UND_BELAG, newValue)
				);
			KanteUndBelagControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.KANTE_UND_BELAG));
			KanteUndBelagControl.SetUniqueId(FIELD_ID.KANTE_UND_BELAG, _kmsProf, true);
			Properties.Add(KanteUndBelagControl);

			// Bearbeitung
			BearbeitungControl = PropertyGridHelperClass.GetGridComboBoxProperty
				(
				_kmsProf,
				() => BearbeitungList,
				(modelObject) => GetComboBoxValue(modelObject, FIELD_ID.BEARBEITUNG),
				(modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.BEARBEITUNG, newValue)
				);
			BearbeitungControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.BEARBEITUNG));
			BearbeitungControl.SetUniqueId(FIELD_ID.BEARBEITUNG, _kmsProf, true);
			Properties.Add(BearbeitungControl);

			// Kontur
			KonturFavoriteControl = new GridFavoriteEditableComboBoxPropertyViewModel();
			KonturFavoriteControl.FieldId = FIELD_ID.KONTUR.ToString();
			KonturFavoriteControl.Label = Name;
			KonturFavoriteControl.FavoriteType = FavoriteListType.KMS_KANTE_KONTUR;
			KonturFavoriteControl.ImosData = kmsProf;
			KonturFavoriteControl.GetFunc = (modelObject) => GetComboBoxValue(modelObject, FIELD_ID.KONTUR) as string;
			KonturFavoriteControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.KONTUR, newValue);
			KonturFavoriteControl.GetLength = (modelObject) => GetStringLength(modelObject, FIELD_ID.KONTUR);
			KonturFavoriteControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.KONTUR));
			KonturFavoriteControl.OnButtonClick += FavoriteControl_OnButtonClick;
			KonturFavoriteControl.SetUniqueId(FIELD_ID.KONTUR, kmsProf, false);
			Properties.Add(KonturFavoriteControl);

			// Farbinformation
			FarbinformationControl = new GridVarTextBoxPropertyViewModel();
			FarbinformationControl.Label = Name;
			FarbinformationControl.ImosData = kmsProf;
			FarbinformationControl.GetLength = (modelObject) => GetStringLength(modelObject, FIELD_ID.FARBINFORMATION);
			FarbinformationControl.GetFunc = (modelObject) => GetStringValue(modelObject, FIELD_ID.FARBINFORMATION);
			FarbinformationControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.FARBINFORMATION, newValue);
			FarbinformationControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.FARBINFORMATION));
			FarbinformationControl.SetUniqueId(FIELD_ID.FARBINFORMATION, kmsProf, false);
			Properties.Add(FarbinformationControl);

			// Fertigungsinformationen
			FertigungsinformationenFavoriteControl = new GridFavoriteEditableComboBoxPropertyViewModel();
			FertigungsinformationenFavoriteControl.FieldId = FIELD_ID.FERTIGUNGSINFORMATIONEN.ToString();
			FertigungsinformationenFavoriteControl.Label = Name;
			FertigungsinformationenFavoriteControl.FavoriteType = FavoriteListType.KMS_KANTE_INFO;
			FertigungsinformationenFavoriteControl.ImosData = kmsProf;
			FertigungsinformationenFavoriteControl.GetFunc = (modelObject) => GetComboBoxValue(modelObject, FIELD_ID.FERTIGUNGSINFORMATIONEN) as string;
			FertigungsinformationenFavoriteControl.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.FERTIGUNGSINFORMATIONEN, newValue);
			FertigungsinformationenFavoriteControl.GetLength = (modelObject) => GetStringLength(modelObject, FIELD_ID.FERTIGUNGSINFORMATIONEN);
			FertigungsinformationenFavoriteControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.FERTIGUNGSINFORMATIONEN));
			FertigungsinformationenFavoriteControl.OnButtonClick += FavoriteControl_OnButtonClick;
			FertigungsinformationenFavoriteControl.SetUniqueId(FIELD_ID.FERTIGUNGSINFORMATIONEN, kmsProf, false);
			Properties.Add(FertigungsinformationenFavoriteControl);

			// Kante MVK
			KanteMVKSnapIn = new FlatGroupPropertyViewModel();
			KanteMVKSnapIn.IsExpanderVisible = false;
			KanteMVKSnapIn.Label = Translate(5254, "Maßvariables Zukaufteil");
			Properties.Add(KanteMVKSnapIn);
			// Verbindungssituation
			VerbindungsSituationSnapIn = new VerbindungsSituationGroupViewModel();
			VerbindungsSituationSnapIn.Label = Translate(5656, "Verbindungssituation");
			VerbindungsSituationSnapIn.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
			VerbindungsSituationSnapIn.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;
			VerbindungsSituationSnapIn.OnNewButtonClick += VerbindungsSituationSnapIn_OnNewButtonClick;
			// With a null record no connection list is created and the group is not added to
			// Properties, so the row then has no connection situations to save or copy.
			if (_kmsProf != null)
			{
				if (_verbindungListViewModel != null)
				{
					_verbindungListViewModel.OnFavoritClick -= FavoriteControl_OnButtonClick;
					_verbindungListViewModel.Dispose();
					_verbindungListViewModel = null;
				}
				// The list is built from the record's KMSName and ContID together with the
				// connection collection passed to the constructor.
				_verbindungListViewModel = new VerbindungssituationListeViewModel(_kmsProf.KMSName, _kmsProf.ContID, kmsconnlist);
				_verbindungListViewModel.OnFavoritClick += FavoriteControl_OnButtonClick;
				_verbindungListViewModel.SetUniqueId(_kmsProf);
				VerbindungsSituationSnapIn.SnapIn = _verbindungListViewModel;
				Properties.Add(VerbindungsSituationSnapIn);
			}

			// FillData must run first: it creates the option lists and the MVK children, and only
			// afterwards can the three lookups find the entries matching TrimNext, TrimSurf and
			// Worksequ. Those selection setters set DataChanged, hence the reset at the end. No
			// handler can be attached to OnChangeInteractiveControl yet, so construction raises no
			// interactive events.
			FillData();
			SelectedKantenUebergang();
			SelectedKanteUndBelagItem();
			SelectedBearbeitungItem();
			DataChanged = false;
		}

		#endregion

		#region Deinitialize

		/// <summary>
		/// Clears and drops the option lists, and unhooks the favourite and New-button handlers
		/// before disposing each control, so disposed controls hold no delegate back to this row.
		/// The connection list is disposed last, and only then does the base clean-up run.
		/// </summary>
		protected override void Deinitialize()
		{
			if (BearbeitungList != null)
			{
				BearbeitungList.Clear();
				BearbeitungList = null;
			}
			if (KanteUndBelagList != null)
			{
				KanteUndBelagList.Clear();
				KanteUndBelagList = null;
			}
			if (KanteUebergangList != null)
			{
				KanteUebergangList.Clear();
				KanteUebergangList = null;
			}
			if (KanteMVKSnapIn != null)
			{
				KanteMVKSnapIn.Dispose();
				KanteMVKSnapIn = null;
			}
			if (ProfilFavoriteControl != null)
			{
				ProfilFavoriteControl.OnButtonClick -= FavoriteControl_OnButtonClick;
				ProfilFavoriteControl.Dispose();
				ProfilFavoriteControl = null;
			}
			if (KonturFavoriteControl != null)
			{
				KonturFavoriteControl.OnButtonClick -= FavoriteControl_OnButtonClick;
				KonturFavoriteControl.Dispose();
				KonturFavoriteControl = null;
			}
			if (FarbinformationControl != null)
			{
				FarbinformationControl.Dispose();
				FarbinformationControl = null;
			}
			if (FertigungsinformationenFavoriteControl != null)
			{
				FertigungsinformationenFavoriteControl.OnButtonClick -= FavoriteControl_OnButtonClick;
				FertigungsinformationenFavoriteControl.Dispose();
				FertigungsinformationenFavoriteControl = null;
			}
			if (VerbindungsSituationSnapIn != null)
			{
				VerbindungsSituationSnapIn.OnNewButtonClick -= VerbindungsSituationSnapIn_OnNewButtonClick;
				VerbindungsSituationSnapIn.Dispose();
				VerbindungsSituationSnapIn.SnapIn = null;
				VerbindungsSituationSnapIn = null;
			}
			if (_verbindungListViewModel != null)
			{
				_verbindungListViewModel.OnFavoritClick -= FavoriteControl_OnButtonClick;
				_verbindungListViewModel.Dispose();
				_verbindungListViewModel = null;
			}
			if (MVKWorkgroupInhList != null)
			{
				MVKWorkgroupInhList.Clear();
				MVKWorkgroupInhList = null;
			}
			base.Deinitialize();
		}

		#endregion

		#region Public Functions

		/// <summary>
		/// Returns the same collection the constructor filled, so the expander shows every
		/// top-level control, including the MVK group and, when present, the connection group.
		/// </summary>
		public override ObservableCollection<BasePropertyViewModel> GetPropertiesExpander()
		{
			return Properties;
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised for favourite-button clicks coming from the profile, contour and info controls,
		/// the MVK principle control and the connection list.
		/// </summary>
		public event EventHandler OnFavoritClick;

		/// <summary>
		/// Receives key/value pairs when the profile, contour, transition or edge-and-facing choice
		/// changes; machining, colour, info and MVK fields send nothing.
		/// </summary>
		public event ChangeInteractiveControlEvent OnChangeInteractiveControl;

		#endregion

		#region EventHandler

		/// <summary>
		/// Forwards the group's New button to the list view model, which adds the element; without
		/// a record no list exists and the click does nothing.
		/// </summary>
		private void VerbindungsSituationSnapIn_OnNewButtonClick(object sender, EventArgs e)
		{
			if (_verbindungListViewModel != null)
			{
				_verbindungListViewModel.AddNewElement();
			}
		}

		#endregion

		#region ViewModels

		public GridFavoriteEditableComboBoxPropertyViewModel ProfilFavoriteControl { get; set; }
		public GridComboBoxPropertyViewModel KantenUebergangControl { get; set; }
		public GridComboBoxPropertyViewModel KanteUndBelagControl { get; set; }
		public GridComboBoxPropertyViewModel BearbeitungControl { get; set; }
		public GridFavoriteEditableComboBoxPropertyViewModel KonturFavoriteControl { get; set; }
		public GridVarTextBoxPropertyViewModel FarbinformationControl { get; set; }
		public GridFavoriteEditableComboBoxPropertyViewModel FertigungsinformationenFavoriteControl { get; set; }
		/// <summary>
		/// Created in FillKanteMVK and placed inside the MVK group instead of directly in
		/// Properties.
		/// </summary>
		public ComboBoxPropertyViewModel MvkUebergangControl { get; set; }
		public ComboBoxPropertyViewModel MVKWorkgroupInhControl { get; set; }

		/// <summary>
		/// Replaces only the record reference; the controls keep the record they received as
		/// ImosData, and the lists and selections are not rebuilt.
		/// </summary>
		public IKmsProf KmsProf
		{
			get
			{
				return _kmsProf;
			}
			set
			{
				_kmsProf = value;
			}
		}

		public GroupPropertyViewModel KanteMVKSnapIn
		{
			get
			{
				return _kanteMVKSnapIn;
			}
			set
			{
				SetProperty(ref _kanteMVKSnapIn, value, () => KanteMVKSnapIn);
			}
		}

		public GroupWithUserControlPropertyViewModel VerbindungsSituationSnapIn
		{
			get
			{
				return _verbindungsSituationSnapIn;
			}
			set
			{
				SetProperty(ref _verbindungsSituationSnapIn, value, () => VerbindungsSituationSnapIn);
			}
		}

		#endregion

		#region Save/Reset

		/// <summary>
		/// Speichert
		/// </summary>
		/// <param name="kmsName"></param>
		public void Save(string kmsName)
		{
			// Hands over the list's Save as the callback, or null when no list exists, which _save
			// then reports through its logging guard.
			_save(kmsName, (_verbindungListViewModel != null ? _verbindungListViewModel.Save : (Action<string>)null));
		}

		/// <summary>
		/// Speichert unter neuem Namen
		/// </summary>
		/// <param name="kmsName"></param>
		public void SaveAs(string kmsName)
		{
			// Same as Save, but passes the list's SaveAs callback instead.
			_save(kmsName, (_verbindungListViewModel != null ? _verbindungListViewModel.SaveAs : (Action<string>)null));
		}

		/// <summary>
		/// First clears the record's ConnectID and ConnectTur, then copies both from the first
		/// entry of the connection list, so the record ends up with the head entry's values or
		/// empty ones. The callback runs only through the CheckBool guard that tests it for null.
		/// The change flags are reset afterwards whether or not the callback ran.
		/// </summary>
		private void _save(string kmsName, Action<string> verbindungListViewModel_SaveFunc)
		{
			if (_kmsProf != null)
			{
				_kmsProf.ConnectID = string.Empty;
				_kmsProf.ConnectTur = false;
			}
			var selectedItem = (_verbindungListViewModel != null &&
				_verbindungListViewModel.VerbindungssituationListe != null ?
				_verbindungListViewModel.VerbindungssituationListe.FirstOrDefault() : null);
			if (selectedItem != null)
			{
				_kmsProf.ConnectID = selectedItem.KmsConnection.ConnectID;
				_kmsProf.ConnectTur = selectedItem.KmsConnection.ConnectTur;
			}
			if (imosLogging.CheckBool(verbindungListViewModel_SaveFunc != null,
				CoderE.Sachb, SeverityE.Error,
				"KMSKanteViewModel._save(string, Action<string>): verbindungListViewModel_SaveFunc == null"))
			{
				verbindungListViewModel_SaveFunc(kmsName);
			}
			DataChanged = false;
			// The MVK group keeps its own IsChanged flag, so it has to be reset separately here.
			KanteMVKSnapIn.IsChanged = false;
		}

		/// <summary>
		/// Löscht alle Änderungen
		/// </summary>
		public void ResetDataChanged()
		{
			// Clears this row, each top-level property and the connection list. Controls inside
			// the MVK group are not visited one by one; only the group entry itself is reset.
			this.DataChanged = false;
			this.IsChanged = false;
			foreach (BasePropertyViewModel item in this.Properties)
			{
				item.DataChanged = false;
				item.IsChanged = false;
			}
			if (_verbindungListViewModel != null)
			{
				_verbindungListViewModel.ResetDataChanged();
			}
		}

		/// <summary>
		/// DataChanged/IsChanged in TreeNodeData setzen
		/// </summary>
		/// <returns></returns>
		protected override bool GetDataChanged()
		{
			// The row counts as changed if the base reports a change or, failing that, the
			// connection list does, so edits held only in the list still mark the row dirty.
			var res = base.GetDataChanged();
			if (!res)
			{
				if (_verbindungListViewModel != null)
				{
					res = _verbindungListViewModel.DataChanged;
				}
			}
			return res;
		}

		#endregion

		#region Initialize_Data

		#region Bearbeitung

		#region Initialize

		/// <summary>
		/// Selektiert den Bearbeitungseintrag
		/// </summary>
		private void SelectedBearbeitungItem()
		{
			// Selects the entry whose Index equals Worksequ and falls back to the first entry (10)
			// when none matches. For example, a stored 25 selects index 10, and because the
			// selection changed, the setter writes 10 back into Worksequ.
			if (_kmsProf != null && _bearbeitungList != null && _bearbeitungList.IsNotEmpty())
			{
				SelectBearbeitung = _bearbeitungList.FirstOrDefault(item => item.Index == _kmsProf.Worksequ) ?? _bearbeitungList.First();
			}
		}

		/// <summary>
		/// Füllt die Bearbeitung-Liste
		/// </summary>
		private void FillBearbeitungList()
		{
			// The indices here are 10, 20 and 30, not 0 to 2, and GetImage_Bearbeitung switches on
			// the same values.
			_bearbeitungList = new ObservableCollection<DataListElement>();
			DataListElement item = null;
			item = new DataListElement() { Index = 10, Name = Translate(5064, "Kante vor BAZ") };
			_bearbeitungList.Add(item);
			item = new DataListElement() { Index = 20, Name = Translate(5062, "Kante auf BAZ") };
			_bearbeitungList.Add(item);
			item = new DataListElement() { Index = 30, Name = Translate(5063, "Kante nach BAZ") };
			_bearbeitungList.Add(item);
		}

		#endregion

		public DataListElement SelectBearbeitung
		{
			get
			{
				return _selectBearbeitung;
			}
			set
			{
				// Only a real change writes Worksequ and sets DataChanged. The value is
				// dereferenced, so callers pass non-null entries; SetComboBoxValue<T> filters out
				// nulls before they reach here.
				if (SetProperty(ref _selectBearbeitung, value, () => SelectBearbeitung))
				{
					_kmsProf.Worksequ = value.Index;
					DataChanged = true;
				}
			}
		}

		public ObservableCollection<DataListElement> BearbeitungList
		{
			get
			{
				return _bearbeitungList;
			}
			set
			{
				SetProperty(ref _bearbeitungList, value, () => BearbeitungList);
			}
		}

		#endregion

		#region Kante und Belag

		#region Initialize

		private void SelectedKanteUndBelagItem()
		{
			if (_kmsProf != null && _kanteUndBelagList != null && _kanteUndBelagList.IsNotEmpty())
			{
				// Same lookup as for machining, keyed on TrimSurf, with a fallback to index 0.
				SelectedKanteUndBelag = _kanteUndBelagList.FirstOrDefault(item => item.Index == _kmsProf.TrimSurf) ?? _kanteUndBelagList.First();
			}
		}

		/// <summary>
		/// Füllt die Kante-und-Belag-Liste
		/// </summary>
		private void FillKanteUndBelagList()
		{
			// Indices 0 to 2 match the cases in GetImage_KanteUndBelag.
			_kanteUndBelagList = new ObservableCollection<DataListElement>();
			DataListElement item = null;
			item = new DataListElement() { Index = 0, Name = Translate(5061, "Belag,Kante kein Übergang") };
			_kanteUndBelagList.Add(item);
			item = new DataListElement() { Index = 1, Name = Translate(5059, "Belag vor Kante") };
			_kanteUndBelagList.Add(item);
			item = new DataListElement() { Index = 2, Name = Translate(5060, "Kante vor Belag") };
			_kanteUndBelagList.Add(item);
		}

		#endregion

		public DataListElement SelectedKanteUndBelag
		{
			get
			{
				return _selectedKanteUndBelag;
			}
			set
			{
				// On a real change the listener is told first, with key EDGE[Number].TRIMSURF and
				// the index as text (e.g. "2" for "Kante vor Belag"). Only then is TrimSurf
				// written and the row marked changed.
				if (SetProperty(ref _selectedKanteUndBelag, value, () => SelectedKanteUndBelag))
				{
					if (OnChangeInteractiveControl != null)
					{
						var controlKey = String.Format("EDGE[{0}].TRIMSURF", Number);
						var icpTrimSurf = new InteractiveControlProperty()
						{
							Key = controlKey,
							Value = value.Index.ToString()
						};
						OnChangeInteractiveControl(icpTrimSurf);
					}
					_kmsProf.TrimSurf = value.Index;
					DataChanged = true;
				}
			}
		}

		public ObservableCollection<DataListElement> KanteUndBelagList
		{
			get
			{
				return _kanteUndBelagList;
			}
			set
			{
				SetProperty(ref _kanteUndBelagList, value, () => KanteUndBelagList);
			}
		}

		#endregion

		#region Übergang

		#region Initialize

		/// <summary>
		/// Selektiert den Übergangseintrag
		/// </summary>
		private void SelectedKantenUebergang()
		{
			if (_kmsProf != null && _kanteUebergangList != null && _kanteUebergangList.IsNotEmpty())
			{
				// An unmatched TrimNext falls back to index 0, "Undefiniert".
				SelectedKanteUebergang = _kanteUebergangList.FirstOrDefault(item => item.Index == _kmsProf.TrimNext) ?? _kanteUebergangList.First();
			}
		}

		/// <summary>
		/// Füllt die Übergangs-Liste
		/// </summary>
		private void FillKantenUebergangList()
		{
			// This collection is shared, because FillKanteMVK passes the same instance to the MVK
			// transition control, so both controls offer indices 0 to 3.
			_kanteUebergangList = new ObservableCollection<DataListElement>();
			DataListElement item = null;
			item = new DataListElement() { Index = 0, Name = Translate(5068, "Undefiniert") };
			_kanteUebergangList.Add(item);
			item = new DataListElement() { Index = 1, Name = Translate(5065, "Gehrung") };
			_kanteUebergangList.Add(item);
			item = new DataListElement() { Index = 2, Name = Translate(5066, "Kurz") };
			_kanteUebergangList.Add(item);
			item = new DataListElement() { Index = 3, Name = Translate(5067, "Lang") };
			_kanteUebergangList.Add(item);
		}

		#endregion

		public DataListElement SelectedKanteUebergang
		{
			get
			{
				return _selectedKanteUebergang;
			}
			set
			{
				// Same order as for edge and facing, with key EDGE[Number].TRIMNEXT, after which
				// TrimNext is written and DataChanged is set.
				if (SetProperty(ref _selectedKanteUebergang, value, () => SelectedKanteUebergang))
				{
					if (OnChangeInteractiveControl != null)
					{
						var controlKey = String.Format("EDGE[{0}].TRIMNEXT", Number);
						var icpTrimNext = new InteractiveControlProperty()
						{
							Key = controlKey,
							Value = value.Index.ToString()
						};
						OnChangeInteractiveControl(icpTrimNext);
					}
					_kmsProf.TrimNext = value.Index;
					DataChanged = true;
				}
			}
		}

		public ObservableCollection<DataListElement> KanteUebergangList
		{
			get
			{
				return _kanteUebergangList;
			}
			set
			{
				SetProperty(ref _kanteUebergangList, value, () => KanteUebergangList);
			}
		}

		/// <summary>
		/// Selektiert den Übergang über den Index
		/// </summary>
		/// <param name="uebergang"></param>
		public void SetKantenUebergang(int uebergang)
		{
			// Writes TrimNext first and then reruns the lookup, so the combo follows the record.
			// An unknown index falls back to the first entry; if that entry is already selected,
			// SetProperty reports no change, so TrimNext keeps the unknown value and no event or
			// DataChanged follows.
			if (_kmsProf != null)
			{
				_kmsProf.TrimNext = uebergang;
			}
			SelectedKantenUebergang();
		}

		/// <summary>
		/// Selektiert die Kante und Belag Auswahl anhand des Index
		/// </summary>
		/// <param name="uebergang"></param>
		public void SetSelectedKanteUndBelag(int uebergang)
		{
			// Same pattern as SetKantenUebergang, applied to TrimSurf and the edge-and-facing
			// list.
			if (_kmsProf != null)
			{
				_kmsProf.TrimSurf = uebergang;
			}
			SelectedKanteUndBelagItem();
		}
		#endregion

		#region MVK Workgroup Inh

		#region Initialize

		/// <summary>
		/// Füllt die MvkWorkgroupInh-Liste
		/// </summary>
		private void FillMVKWorkgroupInhList()
		{
			// Indices 0 to 2 match GetImage_MvkWorkgroupInh; FillKanteMVK passes this list to
			// MVKWorkgroupInhControl.
			_mvkWorkgroupInhList = new ObservableCollection<DataListElement>();
			DataListElement item = new DataListElement() { Index = 0, Name = Translate(4090, "In das Mehrfachbauteil vererben") };
			_mvkWorkgroupInhList.Add(item);
			item = new DataListElement() { Index = 1, Name = Translate(4091, "In dieses MVK vererben") };
			_mvkWorkgroupInhList.Add(item);
			item = new DataListElement() { Index = 2, Name = Translate(4092, "In dieses MVK und in das Mehrfachbauteil vererben") };
			_mvkWorkgroupInhList.Add(item);
		}

		#endregion

		public ObservableCollection<DataListElement> MVKWorkgroupInhList
		{
			get
			{
				return _mvkWorkgroupInhList;
			}
			set
			{
				SetProperty(ref _mvkWorkgroupInhList, value, () => MVKWorkgroupInhList);
			}
		}

		#endregion

		#region Data

		private void FillData()
		{
			// The lists must exist before FillKanteMVK runs, because it passes _kanteUebergangList
			// and _mvkWorkgroupInhList directly rather than through getters.
			FillKantenUebergangList();
			FillKanteUndBelagList();
			FillBearbeitungList();
			FillMVKWorkgroupInhList();
			FillKanteMVK();
		}

		private void FillKanteMVK()
		{
			// Adds to the MVK group, in order, the principle favourite box, the MVK transition
			// box, the inheritance box and an EmptyPropertyViewModel. The principle box forwards
			// its favourite clicks like the top-level favourite controls.
			var Prinzip = new FavoriteEditableComboBoxPropertyViewModel();
			Prinzip.FieldId = FIELD_ID.MVK_PRINZIP.ToString();
			Prinzip.Label = Translate(5254, "Maßvariables Zukaufteil");
			Prinzip.FavoriteType = EnumShare.FavoriteListType.KMS_KANTE_MVK;
			Prinzip.ImosData = _kmsProf;
			Prinzip.GetFunc = (modelObject) => GetComboBoxValue(modelObject, FIELD_ID.MVK_PRINZIP) as string;
			Prinzip.SetFunc = (modelObject, newValue) => SetStringValue(modelObject, FIELD_ID.MVK_PRINZIP, newValue);
			Prinzip.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.MVK_PRINZIP));
			Prinzip.OnButtonClick += FavoriteControl_OnButtonClick;
			Prinzip.SetUniqueId(FIELD_ID.MVK_PRINZIP, _kmsProf, true);
			KanteMVKSnapIn.Properties.Add(Prinzip);

			// MVKUebergang
			MvkUebergangControl = PropertyGridHelperClass.GetComboBoxProperty
				(
				Translate(6274, "Übergang MVK"),
				_kmsProf,
				_kanteUebergangList,
				(modelObject) => GetComboBoxValue(modelObject, FIELD_ID.MVK_KANTEN_UEBERGANG),
				(modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.MVK_KANTEN_UEBERGANG, newValue)
				);
			MvkUebergangControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.MVK_KANTEN_UEBERGANG));
			MvkUebergangControl.SetUniqueId(FIELD_ID.MVK_KANTEN_UEBERGANG, _kmsProf, true);
			KanteMVKSnapIn.Properties.Add(MvkUebergangControl);

			// MVKWorkgroupInh
			MVKWorkgroupInhControl = PropertyGridHelperClass.GetComboBoxProperty
				(
				Translate(6285, "Vererben von Verbinderbearbeitungen"),
				_kmsProf,
				_mvkWorkgroupInhList,
				(modelObject) => GetComboBoxValue(modelObject, FIELD_ID.MVKWORKGROUPINH),
				(modelObject, newValue) => SetComboBoxValue(modelObject, FIELD_ID.MVKWORKGROUPINH, newValue)
				);
			MVKWorkgroupInhControl.SetImage(_kmsProf, (modelObject) => GetImage(modelObject, FIELD_ID.MVKWORKGROUPINH));
			MVKWorkgroupInhControl.SetUniqueId(FIELD_ID.MVKWORKGROUPINH, _kmsProf, true);
			KanteMVKSnapIn.Properties.Add(MVKWorkgroupInhControl);

			#region EmptyControl
			var emptyControl = new EmptyPropertyViewModel();
			KanteMVKSnapIn.Properties.Add(emptyControl);
			#endregion
		}


		#endregion

		#endregion

		#region ComboBox

		#region Event

		/// <summary>
		/// Re-raises the click with the original sender and empty event args, and does nothing when
		/// there are no subscribers.
		/// </summary>
		private void FavoriteControl_OnButtonClick(object sender, EventArgs e)
		{
			if (OnFavoritClick != null)
			{
				OnFavoritClick(sender, EventArgs.Empty);
			}
		}

		#endregion

		#region Generic

		/// <summary>
		/// Private keys through which every generic callback is routed; the generic overrides
		/// reject any key type other than this enum.
		/// </summary>
		enum FIELD_ID
		{
			PROFIL,
			KONTUR,
			MVK_PRINZIP,
			MVK_KANTEN_UEBERGANG,
			FARBINFORMATION,
			FERTIGUNGSINFORMATIONEN,
			KANTEN_UEBERGANG,
			KANTE_UND_BELAG,
			BEARBEITUNG,
			MVKWORKGROUPINH
		};

		protected override object GetComboBoxValue<T>(IimosData fields, T type)
		{
			// "type as FIELD_ID?" yields null for any other type, so a foreign key or a record
			// that is not IKmsProf throws NotSupportedException instead of being ignored.
			if (!((type as FIELD_ID?).HasValue) || !(fields is IKmsProf))
			{
				throw new NotSupportedException();
			}
			var fieldType = (type as FIELD_ID?);
			return GetComboBoxValue(fields as IKmsProf, fieldType.Value);
		}

		/// <summary>
		/// Reads the row's own record and current selections rather than the prof argument.
		/// Profile, contour, principle and info come back as strings; transition, edge-and-facing,
		/// machining, MVK transition and inheritance come back as ints, which the image helpers
		/// cast with (int). Unlisted fields give null.
		/// </summary>
		private object GetComboBoxValue(IKmsProf prof, FIELD_ID type)
		{
			object res = null;
			switch (type)
			{
				case FIELD_ID.PROFIL:
					res = _kmsProf.Profile;
					break;
				case FIELD_ID.KONTUR:
					// A blank, "Gerade" or "Selbstdefiniert" contour is shown as an empty editable
					// text, matching the rule Kontur uses for display.
					if (_kmsProf == null || _kmsProf.Contour.Trim().EqualsAnyOf<string>(new string[] { "", "Gerade", "Selbstdefiniert" }))
					{
						res = string.Empty;
					}
					else
					{
						res = _kmsProf.Contour;
					}
					break;
				case FIELD_ID.MVK_PRINZIP:
					res = _kmsProf.MVKPrinzip;
					break;
				case FIELD_ID.MVK_KANTEN_UEBERGANG:
					res = _kmsProf.MVKUebergang;
					break;
				case FIELD_ID.FERTIGUNGSINFORMATIONEN:
					res = _kmsProf.Infoname;
					break;
				case FIELD_ID.KANTEN_UEBERGANG:
					res = SelectedKanteUebergang.Index;
					break;
				case FIELD_ID.KANTE_UND_BELAG:
					res = SelectedKanteUndBelag.Index;
					break;
				case FIELD_ID.BEARBEITUNG:
					res = SelectBearbeitung.Index;
					break;
				case FIELD_ID.MVKWORKGROUPINH:
					res = _kmsProf.MVKWorkgroupInh;
					break;
			}
			return res;
		}

		protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
		{
			if (!((type as FIELD_ID?).HasValue) || !(fields is IKmsProf))
			{
				throw new NotSupportedException();
			}
			var fieldType = (type as FIELD_ID?);
			// Once the type check has passed, a null newValue is ignored without any effect.
			if (newValue != null && fields is IKmsProf)
			{
				SetComboBoxValue(fields as IKmsProf, fieldType.Value, newValue);
			}
		}

		/// <summary>
		/// Transition, edge-and-facing and machining go through the Selected setters, so the
		/// listener and change flag are handled there; MVK transition and inheritance write the
		/// record directly. Colour, info and any other field return without effect.
		/// </summary>
		private void SetComboBoxValue(IKmsProf kms, FIELD_ID type, DataListElement newValue)
		{
			switch (type)
			{
				default:
					return;
				case FIELD_ID.MVK_KANTEN_UEBERGANG:
					_kmsProf.MVKUebergang = newValue.Index;
					DataChanged = true;
					if (MvkUebergangControl != null)
					{
						MvkUebergangControl.Image = null;
					}
					return;
				case FIELD_ID.KANTEN_UEBERGANG:
					SelectedKanteUebergang = newValue;
					if (KantenUebergangControl != null)
					{
						KantenUebergangControl.Image = null;
					}
					return;
				case FIELD_ID.KANTE_UND_BELAG:
					SelectedKanteUndBelag = newValue;
					if (KanteUndBelagControl != null)
					{
						KanteUndBelagControl.Image = null;
					}
					return;
				case FIELD_ID.BEARBEITUNG:
					SelectBearbeitung = newValue;
					if (BearbeitungControl != null)
					{
						BearbeitungControl.Image = null;
					}
					return;
				case FIELD_ID.MVKWORKGROUPINH:
					// The only case that leaves the switch; the statements after it apply the
					// inheritance index.
					break;
				case FIELD_ID.FARBINFORMATION:
					return;
				case FIELD_ID.FERTIGUNGSINFORMATIONEN:
					return;
			}
			_kmsProf.MVKWorkgroupInh = newValue.Index;
			DataChanged = true;
			if (MVKWorkgroupInhControl != null)
			{
				MVKWorkgroupInhControl.Image = null;
			}
			return;
		}
		#endregion

		#endregion

		#region StringValue

		#region Generic

		protected override int GetStringLength<T>(IimosData fields, T type)
		{
			if (!((type as FIELD_ID?).HasValue) || !(fields is IKmsProf))
			{
				throw new NotSupportedException();
			}
			var fieldType = (type as FIELD_ID?);
			return GetStringLength(fields as IKmsProf, fieldType.Value);
		}

		/// <summary>
		/// Maximum lengths come from the record's column metadata, e.g. FARBINFORMATION uses the
		/// ColumnSize of KMSPRFCOLOR. Any unlisted field is logged at debug level and gives 0.
		/// </summary>
		private int GetStringLength(IKmsProf kmsProf, FIELD_ID type)
		{
			int res = 0;
			switch (type)
			{
				case FIELD_ID.FARBINFORMATION:
					res = kmsProf.GetFieldInfo("KMSPRFCOLOR").ColumnSize;
					break;
				case FIELD_ID.MVK_PRINZIP:
					res = kmsProf.GetFieldInfo("MVKPRINZIP").ColumnSize;
					break;
				case FIELD_ID.PROFIL:
					res = kmsProf.GetFieldInfo("PROFILE").ColumnSize;
					break;
				case FIELD_ID.KONTUR:
					res = kmsProf.GetFieldInfo("CONTOUR").ColumnSize;
					break;
				case FIELD_ID.FERTIGUNGSINFORMATIONEN:
					res = kmsProf.GetFieldInfo("INFONAME").ColumnSize;
					break;
				default:
					imosLogging.Log(CoderE.Sachb, SeverityE.Debug, string.Format("KMSKanteViewModel.GetStringLength(IKmsProf, FIELD_ID): type {0} not implemented, res == 0", type));
					res = 0;
					break;
			}
			return res;

		}

		protected override string GetStringValue<T>(IimosData fields, T type)
		{
			if (!((type as FIELD_ID?).HasValue) || !(fields is IKmsProf))
			{
				throw new NotSupportedException();
			}
			var fieldType = (type as FIELD_ID?);
			return GetStringValue(fields as IKmsProf, fieldType.Value);
		}

		/// <summary>
		/// Only the colour is served here; every other field yields an empty string.
		/// </summary>
		private string GetStringValue(IKmsProf kmsProf, FIELD_ID type)
		{
			string res = string.Empty;
			if (type == FIELD_ID.FARBINFORMATION)
			{
				res = kmsProf.KMSPrfColor;
			}
			return res;
		}

		protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
		{
			if (!((type as FIELD_ID?).HasValue) || !(fields is IKmsProf))
			{
				throw new NotSupportedException();
			}
			var fieldType = (type as FIELD_ID?);
			if (fields is IKmsProf)
			{
				SetStringValue(fields as IKmsProf, fieldType.Value, newValue);
			}
		}

		/// <summary>
		/// Colour writes to the record that was passed in, while the other fields write to the
		/// row's record. Profile and contour send EDGE[Number].PROFILE or EDGE[Number].CONTOUR with
		/// the raw new text, then refresh Name or Kontur. MVK transition and unknown fields return
		/// unchanged.
		/// </summary>
		private void SetStringValue(IKmsProf kmsProf, FIELD_ID type, string newValue)
		{
			switch (type)
			{
				default:
					return;
				case FIELD_ID.FARBINFORMATION:
					kmsProf.KMSPrfColor = newValue;
					DataChanged = true;
					OnPropertyChanged(() => Farbe);
					return;
				case FIELD_ID.MVK_PRINZIP:
					_kmsProf.MVKPrinzip = newValue;
					DataChanged = true;
					return;
				case FIELD_ID.PROFIL:
					_kmsProf.Profile = newValue;
					DataChanged = true;
					if (OnChangeInteractiveControl != null)
					{
						var controlKey = String.Format("EDGE[{0}].PROFILE", Number.ToString());
						var icpProfile = new InteractiveControlProperty()
						{
							Key = controlKey,
							Value = newValue
						};
						OnChangeInteractiveControl(icpProfile);
					}
					OnPropertyChanged(() => Name);
					return;
				case FIELD_ID.KONTUR:
					_kmsProf.Contour = newValue;
					DataChanged = true;
					if (OnChangeInteractiveControl != null)
					{
						var controlKey = String.Format("EDGE[{0}].CONTOUR", Number.ToString());
						var icpProfile = new InteractiveControlProperty()
						{
							Key = controlKey,
							Value = newValue
						};
						OnChangeInteractiveControl(icpProfile);
					}
					OnPropertyChanged(() => Kontur);
					return;
				case FIELD_ID.FERTIGUNGSINFORMATIONEN:
					// Breaks out of the switch to the Infoname assignment that follows it.
					break;
				case FIELD_ID.MVK_KANTEN_UEBERGANG:
					return;
			}
			_kmsProf.Infoname = newValue;
			DataChanged = true;
			OnPropertyChanged(() => Infoname);
		}
		#endregion

		#endregion

		#region ImageHandling

		protected override ImageSource GetImage<T>(IimosData fields, T type)
		{
			base.GetImage(fields, type);
			// The same key and record checks as in the other generic overrides decide whether an
			// icon is computed or NotSupportedException is thrown.
			if (!((type as FIELD_ID?).HasValue) || !(fields is IKmsProf))
			{
				throw new NotSupportedException();
			}
			var fieldType = (type as FIELD_ID?);
			return GetImage(fields as IKmsProf, fieldType.Value);
		}

		/// <summary>
		/// Text fields get a fixed icon, while the five list-backed fields choose an icon from
		/// their current value through the helpers below. Unlisted fields give null.
		/// </summary>
		private ImageSource GetImage(IKmsProf kmsProf, FIELD_ID type)
		{
			ImageSource res = null;
			switch (type)
			{
				case FIELD_ID.PROFIL:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_PROF);
					break;
				case FIELD_ID.KANTEN_UEBERGANG:
					res = GetImage_KantenUebergang(kmsProf);
					break;
				case FIELD_ID.KANTE_UND_BELAG:
					res = GetImage_KanteUndBelag(kmsProf);
					break;
				case FIELD_ID.BEARBEITUNG:
					res = GetImage_Bearbeitung(kmsProf);
					break;
				case FIELD_ID.KONTUR:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_KONTUR);
					break;
				case FIELD_ID.FARBINFORMATION:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_FARBEN);
					break;
				case FIELD_ID.FERTIGUNGSINFORMATIONEN:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_INFO);
					break;
				case FIELD_ID.MVK_PRINZIP:
					res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK);
					break;
				case FIELD_ID.MVK_KANTEN_UEBERGANG:
					res = GetImage_MvkKantenUebergang(kmsProf);
					break;
				case FIELD_ID.MVKWORKGROUPINH:
					res = GetImage_MvkWorkgroupInh(kmsProf);
					break;
			}
			return res;
		}

		/// <summary>
		/// Starts from a generic edge icon and swaps in the picture for indices 0 to 3; any other
		/// value, or a null record, keeps the generic one.
		/// </summary>
		private ImageSource GetImage_KantenUebergang(IKmsProf kmsProf)
		{
			var res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTEN);
			if (kmsProf != null)
			{
				switch ((int)GetComboBoxValue(kmsProf, FIELD_ID.KANTEN_UEBERGANG))
				{
					case 0:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_UEBERGUNDEF);
						break;
					case 1:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_UEBERGGEHRUNG);
						break;
					case 2:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_UEBERGKURZ);
						break;
					case 3:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_UEBERGLANG);
						break;
				}
			}
			return res;
		}

		/// <summary>
		/// Same scheme as GetImage_KantenUebergang, but based on the record's MVKUebergang and
		/// falling back to the MVK icon.
		/// </summary>
		private ImageSource GetImage_MvkKantenUebergang(IKmsProf kmsProf)
		{
			var res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK);
			if (kmsProf != null)
			{
				switch ((int)GetComboBoxValue(kmsProf, FIELD_ID.MVK_KANTEN_UEBERGANG))
				{
					case 0:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_UEBERGUNDEF);
						break;
					case 1:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_UEBERGGEHRUNG);
						break;
					case 2:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_UEBERGKURZ);
						break;
					case 3:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_UEBERGLANG);
						break;
				}
			}
			return res;
		}

		/// <summary>
		/// Indices 0 to 2 pick the inheritance picture, and anything else keeps the generic edge
		/// icon.
		/// </summary>
		private ImageSource GetImage_MvkWorkgroupInh(IKmsProf kmsProf)
		{
			var res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTEN);
			if (kmsProf != null)
			{
				switch ((int)GetComboBoxValue(kmsProf, FIELD_ID.MVKWORKGROUPINH))
				{
					case 0:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_INMEHRFACHBAUTEILVERERBEN);
						break;
					case 1:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_INDIESESMVKVERERBEN);
						break;
					case 2:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_MVK_INDIESESMVKUNDINMEHRFACHBAUTEILVERERBEN);
						break;
				}
			}
			return res;
		}

		private ImageSource GetImage_KanteUndBelag(IKmsProf kmsProf)
		{
			// The default icon is the same as the one for index 2, so an unmatched value looks
			// like "Kante vor Belag".
			var res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_KANTEBELAG);
			if (kmsProf != null)
			{
				switch ((int)GetComboBoxValue(kmsProf, FIELD_ID.KANTE_UND_BELAG))
				{
					case 0:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_KANTEKEINUEBERG);
						break;
					case 1:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_BELAGKANTE);
						break;
					case 2:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_KANTEBELAG);
						break;

				}
			}
			return res;
		}

		private ImageSource GetImage_Bearbeitung(IKmsProf kmsProf)
		{
			// The default icon is the same as the one for index 30, so an unmatched machining
			// value looks like "Kante nach BAZ".
			var res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_BEARBREIHENFKANTENACHBAZ);
			if (kmsProf != null)
			{
				switch ((int)GetComboBoxValue(kmsProf, FIELD_ID.BEARBEITUNG))
				{
					case 10:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_BEARBREIHENFKANTEVORBAZ);
						break;
					case 20:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_BEARBREIHENFKANTEAUFBAZ);
						break;
					case 30:
						res = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_KMS_KANTE_BEARBREIHENFKANTENACHBAZ);
						break;
				}
			}
			return res;
		}

		#endregion

		#region Unique ID

		/// <summary>
		/// Builds the id from a fixed prefix, this type's GUID and, when a record is given, the
		/// record type's GUID. Any exception is logged rather than rethrown.
		/// </summary>
		public void SetUniqueId(int number, IimosData imosData)
		{
			try
			{
				if (imosData != null)
				{
					base.SetUniqueIdString("KMSKanteVM", GetType().GUID, imosData.GetType().GUID);
				}
				else
				{
					base.SetUniqueIdString("KMSKanteVM", GetType().GUID);
				}
			}
			catch (Exception ex)
			{
				imosLogging.Log(CoderE.Sachb, ex);
			}
		}

		#endregion

		#region IGridViewCopyPasteRowViewModel

		/// <summary>
		/// Starts from the dictionary built from Properties and adds the three selection indices
		/// under "GridProperty(Name)" keys with "." and the record type's GUID appended, e.g.
		/// "GridProperty(SelectBearbeitung).{guid}" mapped to 20. The connection list's own value
		/// is stored under its UniqueId. A null dictionary is returned unchanged.
		/// </summary>
		public override object GetCopyPasteValue()
		{
			var copyPasteValue = CopyPasteFunctionality.GetCopyPasteDictionary(Properties);
			if (copyPasteValue != null)
			{
				// Because the GUID is part of the key, a row whose record has a different type
				// builds different keys and finds none of these values when pasting.
				var guidabhaengigkeit = _kmsProf != null ? string.Format(".{0}", _kmsProf.GetType().GUID.ToString()) : string.Empty;

				var comboBoxItem = SelectedKanteUebergang;  //Kante & Uebergang
				if (comboBoxItem != null)
				{
					copyPasteValue.Add("GridProperty(SelectedKanteUebergang)" + guidabhaengigkeit, comboBoxItem.Index);
				}
				comboBoxItem = SelectedKanteUndBelag;  //Kante/Belag
				if (comboBoxItem != null)
				{
					copyPasteValue.Add("GridProperty(SelectedKanteUndBelag)" + guidabhaengigkeit, comboBoxItem.Index);
				}
				comboBoxItem = SelectBearbeitung;  //Bearbeitung
				if (comboBoxItem != null)
				{
					copyPasteValue.Add("GridProperty(SelectBearbeitung)" + guidabhaengigkeit, comboBoxItem.Index);
				}

				if (_verbindungListViewModel != null)
				{
					copyPasteValue.Add(_verbindungListViewModel.UniqueId, _verbindungListViewModel.GetCopyPasteValue());
				}
			}

			return copyPasteValue;
		}

		/// <summary>
		/// Applies the generic property values first, then reselects list entries by their stored
		/// index. A non-int value or an index with no matching entry is skipped, leaving the
		/// current selection. Each selection that changes runs its setter, so listener events and
		/// DataChanged follow as for a user edit.
		/// </summary>
		public override void SetCopyPasteValue(object value)
		{
			CopyPasteFunctionality.SetCopyPasteValues(value as Dictionary<string, object>, () => Properties);
			var copyPasteValue = value as Dictionary<string, object>;
			if (imosLogging.CheckBool(copyPasteValue != null,
				CoderE.Sachb, SeverityE.Debug,
				"KMSKanteViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object>"))
			{
				object objValue = null;
				var guidabhaengigkeit = _kmsProf != null ? string.Format(".{0}", _kmsProf.GetType().GUID.ToString()) : string.Empty;

				if (copyPasteValue.TryGetValue("GridProperty(SelectedKanteUebergang)" + guidabhaengigkeit, out objValue) && objValue is int)
				{
					var comboBoxItem = KanteUebergangList != null ? KanteUebergangList.FirstOrDefault(item => item.Index == (int)objValue) : null;
					if (comboBoxItem != null)
					{
						SelectedKanteUebergang = comboBoxItem;
					}
				}
				if (copyPasteValue.TryGetValue("GridProperty(SelectedKanteUndBelag)" + guidabhaengigkeit, out objValue) && objValue is int)
				{
					var comboBoxItem = KanteUndBelagList != null ? KanteUndBelagList.FirstOrDefault(item => item.Index == (int)objValue) : null;
					if (comboBoxItem != null)
					{
						SelectedKanteUndBelag = comboBoxItem;
					}
				}
				if (copyPasteValue.TryGetValue("GridProperty(SelectBearbeitung)" + guidabhaengigkeit, out objValue) && objValue is int)
				{
					var comboBoxItem = BearbeitungList != null ? BearbeitungList.FirstOrDefault(item => item.Index == (int)objValue) : null;
					if (comboBoxItem != null)
					{
						SelectBearbeitung = comboBoxItem;
					}
				}
				if (_verbindungListViewModel != null)
				{
					// The connection list receives only the value stored under its own UniqueId,
					// which GetCopyPasteValue wrote.
					if (copyPasteValue.TryGetValue(_verbindungListViewModel.UniqueId, out objValue))
					{
						_verbindungListViewModel.SetCopyPasteValue(objValue);
					}
				}
			}
		}

		#endregion

		#region IContextMenuHandler

		/// <summary>
		/// The menu is created once per row. Each call re-finds the paste item by comparing its
		/// Command with PasteDataCommand and refreshes IsEnabled from IsPasteDataCommandEnabled, so
		/// paste availability is current every time the menu is requested.
		/// </summary>
		public IEnumerable<object> GetMenuItems(object sender)
		{
			if (_contextMenu == null)
			{
				_contextMenu = new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender);
			}
			var menuItem = _contextMenu.Where(item => item is System.Windows.Controls.MenuItem).Cast<System.Windows.Controls.MenuItem>().FirstOrDefault(item => item.Command == this.PasteDataCommand);
			if (menuItem != null)
			{
				menuItem.IsEnabled = IsPasteDataCommandEnabled;
			}
			return _contextMenu;
		}

		#endregion

	}
}
