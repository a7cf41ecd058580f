/*
 * Builds and fills the property grid for one part record, reusing the floor ("Boden") part type
 * and group layout of its base class. FillPropertyGrid loads the named record, then
 * CreateProperies assembles the groups in a fixed order: basic settings, construction, an optional
 * connector group, the article list and the used-by group. It then replaces Properties and raises
 * change notifications. The groups bind their editors to the loaded Cabin record, the connector
 * rows CpConnlist and CpConnprim, and a separate empty Kms record for the thickness field. Lookup
 * lists come from an IimosDataList resolved in the constructor, and the static DeleteData removes
 * a record and its article entries by name without needing an instance.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Folder;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Services.Data;
using imos.MVVMHelper;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public class EinzelteileMittelseitenPropertyGridViewModel : EinzelteilePropertyGridViewModel
	{
		#region ---Variable---
		/// <summary>
		/// Resolved once in the constructor; the construction group reads its alignment lookup
		/// lists from it whenever a Cabin is loaded.
		/// </summary>
		private IimosDataList _dataList;

		#endregion

		#region  ---Constructor---\

		public EinzelteileMittelseitenPropertyGridViewModel(Folder.FolderTable type) : base(type)
		{
			ServiceLocator.TryResolve<IimosDataList>(out _dataList);
		}

		#endregion
		#region ---Methods---


		#region ---Initialize/Deinitialize---
		protected override void Initialize()
        {
			base.Initialize();
		}

        protected override void Deinitialize()
        {
			base.Deinitialize();
		}

		#endregion

		/// <summary>
		/// Creates the Cabin record lazily with empty fields when none is loaded, so the caller
		/// gets a record even before any data is read; later calls return that same instance until
		/// _cabin is replaced.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			if (_cabin == null)
			{
				_cabin = new Cabin(_sqlConnect);
				_cabin.ReadEmptyFields();
			}

			return _cabin;
		}

		/// <summary>
		/// Images are cleared before LoadData so pictures from the previously shown record do not
		/// remain. DestroyIgnoreProperties runs before CreateProperies, which adds new alignment
		/// combos to IgnoreDestroyProperties.
		/// </summary>
		public override void FillPropertyGrid(string name)
		{
			Image1 = null;
			Image2 = null;
			this.LoadData(name);
			Type = EnumShare.SelectedObjItemType.PART_Boden;

			if (Cabin != null)
				Name = Cabin.Name;

			DestroyIgnoreProperties();
			CreateProperies();
		}

		public void CreateProperies()
		{
			ObservableCollection<BasePropertyViewModel> myList = new ObservableCollection<BasePropertyViewModel>();

			// Type is set here as well, so calling CreateProperies directly still marks the grid
			// with the floor part type.
			Type = EnumShare.SelectedObjItemType.PART_Boden;

			#region ---Auspraegungseinstellung---

			var GroupAuspraegungsEinstellungen = FillGroupPropertyAuspragung();
			GroupAuspraegungsEinstellungen.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
			myList.Add(GroupAuspraegungsEinstellungen);

			#endregion

			#region ---Konstruktion---

			var GroupKonstruktion = FillGroupPropertyKonstruktion();
			GroupKonstruktion.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
			myList.Add(GroupKonstruktion);


			#endregion
			#region ---Verbinder---

			// The connector group is the only one that can come back null (no Cabin or no
			// connector rows), so it is added only when present.
			var GroupVerbinder = FillGroupPropertyVerbinder();

			if (GroupVerbinder != null)
			{
				GroupVerbinder.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
				myList.Add(GroupVerbinder);
			}

			#endregion

			#region ---Artikelliste---

			// The article list uses the MITTELSEITEN variable list type, the same key DeleteData
			// uses when it removes article entries.
			FillGroupProperty_ArticleXml(myList, IMOSVARIABLELIST_TYPE.MITTELSEITEN);

			#endregion

			#region ---UsedIn---
			AddDbUsedByGroup(myList, _cabin);

			#endregion
			// The previous property set is torn down only after the new groups are built, and
			// immediately before the new collection is assigned.
			base.DestroyProperties();

			this.Properties = myList;

			OnPropertyChanged(() => Properties);
			OnPropertyChanged(() => PropertyGridVisible);

		}

		/// <summary>
		/// If no Cabin is loaded, the group is returned with its label and image but with no
		/// properties.
		/// </summary>
		public override GroupPropertyViewModel FillGroupPropertyAuspragung()
		{
			GroupPropertyViewModel AuspraegungsEinstellung = new GroupPropertyViewModel();
			AuspraegungsEinstellung.Label = Translate(19713, "Grundeinstellungen"); //Grundeinstellung
			AuspraegungsEinstellung.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_DEFAULTSETTINGS);

			if (Cabin != null)
			{

				var blA = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSFUEHRUNG);

				BauteilAuspragung = CreateFavoriteEditableComboBox(791, "Bauteilausprägung",
					FIELD_ID.BAUTEILAUSPRAGUNG, Cabin, EnumShare.FavoriteListType.CABPART);

				//VARKANTEN
				Normal = new Kms(_sqlConnect);
				// Normal is a fresh Kms record with empty fields, so the disabled thickness field
				// is bound to that record and not to the Cabin.
				Normal.ReadEmptyFields();

				AuspraegungsEinstellung.Properties.Add(BauteilAuspragung);
	
				MassZ = this.CreateNumTextBox(721, "Bauteildicke", FIELD_ID.VORGABEMASS_Z, Normal);
				MassZ.Enabled = false;
				AuspraegungsEinstellung.Properties.Add(MassZ);

				AuspraegungsEinstellung.Properties.Add(this.CreateTextBox(1220, "Beschreibung", FIELD_ID.BESCHREIBUNGSTEXT, Cabin));
				AuspraegungsEinstellung.Properties.Add(this.CreateTextBox(5102, "Bauteilinfo", FIELD_ID.BAUTEILINFO, Cabin));
				AuspraegungsEinstellung.Properties.Add(this.CreateFavoriteEditableComboBox(7190, "Fertigungsinformationen", FIELD_ID.CPINFO, _cabin, EnumShare.FavoriteListType.KONINFO));

				AuspraegungsEinstellung.Properties.Add(new EmptyPropertyViewModel());
			}
			return AuspraegungsEinstellung;
		}

		/// <summary>
		/// Entries go into KonstruktionBodenProperties rather than straight into the group;
		/// UpdateKonstruktionLayout, called last with Cabin and Traverse, works from them. Without
		/// a Cabin, no entries are created.
		/// </summary>
		public override GroupPropertyViewModel FillGroupPropertyKonstruktion()
		{
			//Konstruktion
			GroupKonstruktion = new GroupPropertyViewModel();
			GroupKonstruktion.Label = Translate(1353, "Konstruktion");
			GroupKonstruktion.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_CONSTRUCTION);

			if (Cabin != null)
			{
				KonstruktionBodenProperties = new ObservableCollection<BasePropertyViewModel>();

				KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(11592, "Überstand vorne", FIELD_ID.UBERSTAND_VORNE, Cabin, NumBasePropertyViewModel.CONV_TYPE.MILLIMETER));
				KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(11593, "Überstand hinten", FIELD_ID.UBERSTAND_HINTEN, Cabin, NumBasePropertyViewModel.CONV_TYPE.MILLIMETER));
				KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(6628, "Überstand links", FIELD_ID.UBERSTAND_LINKS, Cabin, NumBasePropertyViewModel.CONV_TYPE.MILLIMETER));
				KonstruktionBodenProperties.Add(this.CreateNumVarTextBox(6629, "Überstand rechts", FIELD_ID.UBERSTAND_RECHTS, Cabin, NumBasePropertyViewModel.CONV_TYPE.MILLIMETER));

				KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

				Nutvererbung = this.CreateFavoriteEditableComboBox(5336,
						"Nutvererbung",
						FIELD_ID.NUTVERERBUNG,
						Cabin, EnumShare.FavoriteListType.KONNUTVERERBUNG);

				KonstruktionBodenProperties.Add(Nutvererbung);

				KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

				// The same alignment list feeds both the front-edge and the back-edge alignment
				// combos.
				ObservableCollection<DataListElement> blA = _dataList.GetList(IMOSDATALIST_TYPE.BODENAUSRICHTUNG);

				KonstruktionBodenProperties.Add(this.CreateComboBox(19750, "Ausrichtung Vorderkante",
					FIELD_ID.VORDER_SEITEN, _cabin, blA));

				ObservableCollection<DataListElement> tA = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
				ObservableCollection<DataListElement> rWA = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

				_comboVorderAusrichtungSeite = this.CreateComboBox(19751, "Vorderkante ausrichten an",
					FIELD_ID.VORDERKANTE_AUSRICHTUNGSSEITE, _cabin, tA);
				_comboVorderAusrichtungRechtwinkelig = this.CreateComboBox(19752, "Vorderkante rechtwinkelig zu",
					FIELD_ID.VORDERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, rWA);

				// The two dependent front-edge combos are editable only when O_Eb_Senkr is
				// nonzero: a value of 0 disables both, and any other value such as 1 enables both.
				if (_cabin.O_Eb_Senkr == 0)
				{
					_comboVorderAusrichtungSeite.Enabled = false;
					_comboVorderAusrichtungRechtwinkelig.Enabled = false;
				}
				else
				{
					_comboVorderAusrichtungSeite.Enabled = true;
					_comboVorderAusrichtungRechtwinkelig.Enabled = true;
				}

				KonstruktionBodenProperties.Add(_comboVorderAusrichtungSeite);
				KonstruktionBodenProperties.Add(_comboVorderAusrichtungRechtwinkelig);

				// The four dependent alignment combos are registered in IgnoreDestroyProperties.
				IgnoreDestroyProperties.Add(_comboVorderAusrichtungSeite);
				IgnoreDestroyProperties.Add(_comboVorderAusrichtungRechtwinkelig);

				KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());
				KonstruktionBodenProperties.Add(this.CreateComboBox(19753, "Ausrichtung Hinterkante",
					FIELD_ID.HINTERKANTE_SEITEN, _cabin, blA));

				// The back-edge combos get their own calls to GetList for the same two list types
				// rather than reusing tA and rWA.
				ObservableCollection<DataListElement> tA2 = _dataList.GetList(IMOSDATALIST_TYPE.BODENTIEFENBEZUG);
				ObservableCollection<DataListElement> rWA2 = _dataList.GetList(IMOSDATALIST_TYPE.BODENRECHTWINKLIG);

				_comboHinterAusrichtungSeite = this.CreateComboBox(19754, "Hinterkante ausrichten an",
					FIELD_ID.HINTERKANTE_AUSRICHTUNGSSEITE, _cabin, tA2);
				_comboHinterAusrichtungRechtwinkelig = this.CreateComboBox(19755, "Hinterkante rechtwinkelig zu",
					FIELD_ID.HINTERKANTE_AUSRICHTUNG_RECHTWINKELIG_ZU, _cabin, rWA2);

				// Same rule as the front edge, keyed on Oebhiandrs: a value of 0 disables the two
				// back-edge combos, and any nonzero value enables them.
				if (_cabin.Oebhiandrs == 0)
				{
					_comboHinterAusrichtungSeite.Enabled = false;
					_comboHinterAusrichtungRechtwinkelig.Enabled = false;
				}
				else
				{
					_comboHinterAusrichtungSeite.Enabled = true;
					_comboHinterAusrichtungRechtwinkelig.Enabled = true;
				}

				KonstruktionBodenProperties.Add(_comboHinterAusrichtungSeite);
				KonstruktionBodenProperties.Add(_comboHinterAusrichtungRechtwinkelig);

				IgnoreDestroyProperties.Add(_comboHinterAusrichtungSeite);
				IgnoreDestroyProperties.Add(_comboHinterAusrichtungRechtwinkelig);

				KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());

				KonstruktionBodenProperties.Add(this.CreateCheckBox(9116, "Beschichtung spiegeln", FIELD_ID.BESCHICHTUNG_SPIEGELN, _cabin));
				KonstruktionBodenProperties.Add(new EmptyPropertyViewModel());


				UpdateKonstruktionLayout(Cabin, Traverse);
			}
			return GroupKonstruktion;
		}

		public override GroupPropertyViewModel FillGroupPropertyVerbinder()
		{
			GroupVerbinder = new GroupPropertyViewModel();
			GroupVerbinder.Label = Translate(9016, "Verbinder");
			GroupVerbinder.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_GROUP_VERBINDER);

			// The group is returned only when the part and a connector row exist;
			// otherwise null is returned and the caller leaves the connector group out of the
			// grid.
			if (Cabin != null && CpConnlist != null && CpConnlist.Count() > 0)
			{
				// Two alternative collections are built. VerbinderBodenProperties holds the
				// checkbox plus separate upper and lower connectors, and
				// VerbinderSituationProperties holds the same checkbox instance plus one situation
				// combo.
				VerbinderBodenProperties = new ObservableCollection<BasePropertyViewModel>();
				var bCheckbox = this.CreateCheckBox(19765, "Dieselbe Verbindungssituation für alle Kanten",
													FIELD_ID.VERBINDUNGSSITUATION_CHECK, CpConnprim);
				VerbinderBodenProperties.Add(bCheckbox);

				// Index 1 of the connector list feeds the upper connector and index 0 the lower
				// one; without a second entry the upper one is bound to the cabin, as in the base.
				VebinderBoden = this.CreateFavoriteEditableComboBox(751, "oben",
					FIELD_ID.VERBINDER_OBEN, CpConnlist.Count() > 1 ? CpConnlist.ElementAt(1) : (IimosData)Cabin, EnumShare.FavoriteListType.VERBINDER);
				VerbinderBodenProperties.Add(VebinderBoden);

				VebinderUnten = this.CreateFavoriteEditableComboBox(752,
							"unten",
							FIELD_ID.VERBINDER_UNTEN,
							CpConnlist.ElementAt(0), EnumShare.FavoriteListType.VERBINDER);
				VerbinderBodenProperties.Add(VebinderUnten);

				VerbinderSituationProperties = new ObservableCollection<BasePropertyViewModel>();
				VerbinderSituationProperties.Add(bCheckbox);

				// The situation combo is bound to the first connector row, the same row as the
				// lower connector.
				VerbinderSituation = this.CreateFavoriteEditableComboBox(5754,
					"Verbindungssituation",
					FIELD_ID.VERBINDUNGSSITUATION,
					CpConnlist.ElementAt(0), EnumShare.FavoriteListType.VERBINDER);
				VerbinderSituationProperties.Add(VerbinderSituation);

				// UpdateVerbinderLayout is called only after both collections exist.
				UpdateVerbinderLayout();
			}
			else
			{
				// The field is cleared as well, so GroupVerbinder stays null until the next
				// successful fill.
				GroupVerbinder = null;
			}
			return GroupVerbinder;
		}

		/// <summary>
		/// A null or empty name does nothing. Otherwise the Cabin record is deleted first, then the
		/// article entries stored under the MITTELSEITEN key with the same name. The temporary flag
		/// is passed only to Cabin.Delete.
		/// </summary>
		public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
		{
			if (!string.IsNullOrEmpty(name))
			{
				Cabin.Delete(sqlConnect, name, temporary);
				new ArticleXmlItemAttrData().Delete((int)IMOSVARIABLELIST_TYPE.MITTELSEITEN, name);
			}
		}
		#endregion
	}
}
