/*
 * Backs the property grid for one profile record and shows the profile's geometry above the grid
 * and a context image below it. FillPropertyGrid reads the profile and its render data and builds
 * the property groups. Two callbacks are handed to the profile group. One redraws the geometry
 * painter when the chosen geometry changes. The other reloads render data and returns a fresh
 * material image. Message handlers and focus changes swap the bottom image and field text, and
 * SaveData, SaveAs and DeleteData write the groups back or remove the profile with its favourite
 * entry and article XML attributes.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WPFFramework.ViewModel;
using static ElementManagerControl.ViewModel.PropertyGridViewModel.BasePropertyGridViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public class ProfilePropertyNewGridViewModel : RenderDataPropertyGridViewModel
	{
		/// <summary>
		/// Profile record loaded by FillPropertyGrid; it is created on first use and reused on
		/// later calls.
		/// </summary>
		protected Profil _profil;
		/// <summary>
		/// Source of the contour elements drawn for a geometry name; it shares the inherited SQL
		/// connection.
		/// </summary>
		private ContelemCollection _contelemCollection;
		
		/// <summary>
		/// Single painter instance, reused as the top control each time a geometry is drawn.
		/// </summary>
		private ImosGenPainterControlViewModel _imosGenPainterControl;
		/// <summary>
		/// Rebuilt on every FillPropertyGrid call; SaveData, SaveAs, GetStatus and
		/// GetMainDataBaseItem work through it and do nothing with it while it is null.
		/// </summary>
		private ProfileCollectionGroupGridViewModel _profilGroup;
		/// <summary>
		/// Set only when the hardlock feature check in FillPropertyGrid passes; otherwise it stays
		/// null, or keeps its value from an earlier fill.
		/// </summary>
		private ArticleXmlItemGroupPropertyViewModel _articleXmlGroup;

		private BaseInteracviteControlViewModel _interactiveControlBottom;


		/// <summary>
		/// Plain auto-property without change notification, so every assignment in this class is
		/// followed by an explicit OnPropertyChanged for InteractiveControlTop.
		/// </summary>
		public BaseInteracviteControlViewModel InteractiveControlTop { get; set; }

		public BaseInteracviteControlViewModel InteractiveControlBottom
		{
			get { return _interactiveControlBottom; }
			set { SetProperty(ref _interactiveControlBottom, value, () => InteractiveControlBottom); }
		}

		public ProfilePropertyNewGridViewModel()
		{
			// _sqlConnect is read in the constructor, so it must already be set by the base
			// constructor.
			_contelemCollection = new ContelemCollection(_sqlConnect);
			_imosGenPainterControl = new ImosGenPainterControlViewModel("PROFILE_GEOMETRY");
			this.InteractiveControlTop = _imosGenPainterControl;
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
        /// Pairs each database field key with its label, the text Translate returns for a text
        /// number and a German default.
        /// </summary>
        public Dictionary<string, string> GetFieldDefinitionDictionary()
        {
            return new Dictionary<string, string>
            {
                {"PRFDESCR", this.Translate(9377, "Geometrie")},
                {"RENDER_PRZ", this.Translate(9358, "Farbprinzip")},
                {"THK", this.Translate(9366, "Höhe")},
                {"PRFHGT", this.Translate(9367, "Höhe Einkauf")},
                {"PRFDE", this.Translate(9368, "Dicke")},
                {"PRFTHK", this.Translate(9369, "Dicke Einkauf")},
                {"CPLUSV", this.Translate(11595, "Aufmaß Profillänge")},
                {"CPLUSSTAER", this.Translate(11596, "Zusätzl. Aufmaß auf Trägermaterial")},
                {"PREVOVMAT", this.Translate(11597, "Aufmaß des Trägermaterials unterdrücken")},
                {"CREATVPART", this.Translate(7966, "Bauteile in der Stückliste erzeugen")},
                {"VPART_MAT", this.Translate(7967, "Material")},
                {"TEXT", this.Translate(9359, "Bezeichnung 1")},
                {"ORDERID", this.Translate(9360, "Bezeichnung 2")},
                {"PRODUCER", this.Translate(10281, "Anbieter")},
                {"BESTELLUNG", this.Translate(9361, "Bestellnummer")},
                {"COMMENT", this.Translate(9362, "Kommentar")},
                {"PRFCOL", this.Translate(9413, "Farbe")},
                {"PRFMAT", this.Translate(9414, "Profilmaterial")},
                {"PRFCAT", this.Translate(6987, "Materialkategorie")},
                {"COST", this.Translate(9364, "Kosten [€/m]")},
                {"CFACTOR", this.Translate(9365, "Kalkulationsfaktor")},
                {"PRFWS", this.Translate(10390, "Profilbearbeitung")} 
            };
        }
        

        #region Register messages

        public override void RegisterMessages()
        {
            base.RegisterMessages();

            if (_messageBroker != null)
            {
                // Both receivers are added only when a broker exists, and UnregisterMessages
                // removes the same pair.
                _messageBroker.AddReceiver<WPFFramework.Services.Message.IRefreshFieldImageMessage>(OnRefreshFieldImage);
                _messageBroker.AddReceiver<WPFFramework.Services.Message.IRefreshFieldTextMessage>(OnRefreshFieldText);
            }

        }
        public override void UnregisterMessages()
        {
            if (_messageBroker != null)
            {
                // Receivers are removed before the base teardown runs, which reverses the order
                // used in RegisterMessages.
                _messageBroker.RemoveReceiver<WPFFramework.Services.Message.IRefreshFieldImageMessage>(OnRefreshFieldImage);
                _messageBroker.RemoveReceiver<WPFFramework.Services.Message.IRefreshFieldTextMessage>(OnRefreshFieldText);
            }

            base.UnregisterMessages();
        }

        private void OnRefreshFieldImage(WPFFramework.Services.Message.IRefreshFieldImageMessage message)
        {
            if (message != null)
                SetBottomImage(message.NewFieldImage);
        }
        private void OnRefreshFieldText(WPFFramework.Services.Message.IRefreshFieldTextMessage message)
        {
            if (message != null)
                FieldText = message.NewFieldText;
        }
        #endregion

        /// <summary>
        /// Loads the profile for name, then draws its geometry and render image, then replaces the
        /// whole property list. The profile must be read before LoadRenderData and the painter
        /// refresh, because both take their input from _profil (Render_Prz and Prfdescr).
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            Name = name;

            if (_profil == null)
            {
                _profil = new Profil(_sqlConnect);
            }
            _profil.ReadLowestThk(name);
            LoadRenderData(_profil.Render_Prz);
            ImageSource mainImage = GetRenderMatImage();
            SetBottomImage(mainImage);
            
            InteractiveControlTop = _imosGenPainterControl;
            // Draws the contour of the profile's own geometry. A blank Prfdescr draws with an
            // empty element list.
            InteractiveControlTop.Refresh(elementeControlParameters(_profil.Prfdescr));

            OnPropertyChanged(() => InteractiveControlTop);


            ObservableCollection<BasePropertyViewModel> linkedProperties = new ObservableCollection<BasePropertyViewModel>();

            // Remembers the last geometry name the callback drew. It is captured by the lambda
            // below, so it lives as long as the profile group does.
            string geometryNameTemp = string.Empty;
            _profilGroup = new ProfileCollectionGroupGridViewModel(name, delegate(string geometryName)
            {                
                // Redraws only on a new name or on null. Trace: "A" draws A and stores it, a
                // second "A" is skipped, and null redraws "A" again. Because the stored name
                // starts empty, the first non-null name always draws, even if it equals the
                // Prfdescr drawn above.
                if (geometryName == null || !geometryNameTemp.Equals(geometryName))
                {
                    if (geometryName != null)
                    {
                        geometryNameTemp = geometryName; 
                    }
                    
                    InteractiveControlTop = _imosGenPainterControl;
                    InteractiveControlTop.Refresh(elementeControlParameters(geometryNameTemp));

                    OnPropertyChanged(() => InteractiveControlTop);
                }
               
                
            }, renderPrz =>
            {
                // Changes the shared _render state of the base class and returns the image for the
                // given render name, so the group gets the image for the colour principle it just
                // chose.
                LoadRenderData(renderPrz);
                return GetRenderMatImage();
            });
            linkedProperties.Add(_profilGroup);

            // The article XML group is added only when this hardlock feature is present for the
            // session.
            if (WPFFramework.HelperClassen.DongleHelperClass.FeatureIdExistsEx(WPFFramework.Services.HardlockFeatureId.EM_DORRONO_Materialliste_Plus_Konfiguration, WPFFramework.Services.HardLockCheckFags.AllowSessionCheck))
            {
                _articleXmlGroup = FillGroupProperty_ArticleXml();
                linkedProperties.Add(_articleXmlGroup);
            }

            // Old properties are destroyed before the new collection is assigned, and the two
            // notifications then let the view rebind the grid and its visibility.
            DestroyProperties();
            this.Properties = linkedProperties;
            OnPropertyChanged(() => this.Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }

        /// <summary>
        /// Reads _profil.Name, so it needs a loaded profile, that is, a prior FillPropertyGrid
        /// call.
        /// </summary>
        public ArticleXmlItemGroupPropertyViewModel FillGroupProperty_ArticleXml()
        {
            return new ArticleXmlItemGroupPropertyViewModel(
               WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE.DORRONO_PROFILE_BASE, _profil.Name);
        }

        /// <summary>
        /// Creates a new image control on each call and passes the image under the key "IMAGE". The
        /// property setter then raises the change notification. A null image is passed on as it is.
        /// </summary>
        private void SetBottomImage(ImageSource image)
        {
            InteractiveControlBottom = new ImageControlViewModel();
            InteractiveControlBottom.Refresh(new InteractiveControlProperty[]
            {
                new InteractiveControlProperty()
                {
                    Key = "IMAGE",
                    Value = image
                }
            }); 
        }

        protected override void OnFocusedItem(object selected)
        {
            var fieldmessage = selected as WPFFramework.Services.Message.PropertyItemFocusedMessage;

            // The image and text are updated only when the focus moves to a different item, so
            // re-focusing the same item does nothing.
            if (_focusedElement != fieldmessage.FocusedItem)
            {
                _focusedElement = fieldmessage.FocusedItem;

                ImageSource image = fieldmessage.FocusedItem.Image;
                SetBottomImage(image);
                FieldText = fieldmessage.FocusedItem.FieldText;
            }
        }

        private IEnumerable<IContelem> GetContelemData(string prfdescr)
        {
            // A blank geometry name returns an empty list instead of querying the collection.
            if (!string.IsNullOrWhiteSpace(prfdescr))
            {
                return _contelemCollection.GetimosDataCollection(prfdescr, ContelemCollection.CONTTYPE.PROFILE);
            }
            else
            {
                IEnumerable<IContelem> list = new List<IContelem>();
                return list;
            }
        }

        private InteractiveControlProperty[] elementeControlParameters(string prfdescr)
        {
            // Copies the elements into a list and lets ProfilgeometrienPropertyGridViewModel turn
            // them into painter parameters.
            return ProfilgeometrienPropertyGridViewModel.elementeControlParameters(new List<IContelem>(GetContelemData(prfdescr)));
        }



        /// <summary>
        /// Reports NONE until a profile group exists; after that the group decides the flags.
        /// </summary>
        public ContentBaseItemViewModel.StatusFlags GetStatus()
		{
			var status = ContentBaseItemViewModel.StatusFlags.NONE;

			if (_profilGroup != null)
			{
				status = _profilGroup.GetStatus();
			}

			return status;
		}
		/// <summary>
		/// Saves only when a profile group exists. The stored profile rows under Name are deleted
		/// first (temporary = false) and then written again from the group, so rows the group no
		/// longer holds do not remain. Article XML data is saved only inside this branch.
		/// </summary>
		public void SaveData()
		{
			
			
			if (_profilGroup != null)
			{
				Profil.Delete(_sqlConnect, Name, false);
				_profilGroup.SaveAsData(Name);
				if (_articleXmlGroup != null)
				{
					_articleXmlGroup.SaveData();
				}
			}
		}
		/// <summary>
		/// Writes the group and the article XML data under newname independently of each other.
		/// Unlike SaveData, nothing is deleted first.
		/// </summary>
		public void SaveAs(string newname)
		{			
			if (_profilGroup != null)
			{
				_profilGroup.SaveAsData(newname);
				
			}
			if (_articleXmlGroup != null)
			{
				_articleXmlGroup.SaveAs(newname);
			}
		}

		/// <summary>
		/// Removes the profile rows, then the profile favourite if a favourite list service can be
		/// resolved, and then the article XML attributes stored for this profile type and name.
		/// </summary>
		public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
		{			
			Profil.Delete(sqlConnect, name, temporary);
			
			HelperClassen.IimosFavoriteList imosFavoriteList = null;
			if (ServiceLocator.TryResolve(out imosFavoriteList))
			{
				imosFavoriteList.RemoveFavourite(EnumShare.FavoriteListType.PROFILE, name);
			}

			//remove XMLItem Attributes
			new imos.Data.Services.Data.ArticleXmlItemAttrData().Delete((int)WPFFramework.HelperClassen.IMOSVARIABLELIST_TYPE.DORRONO_PROFILE_BASE, name);
		}

		/// <summary>
		/// Returns the group's item when there is one; otherwise logs a warning and returns
		/// _profil. Creates an empty profile if none has been loaded yet.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem()
		{
			ImosDataBase res = null;
			if (_profilGroup != null)
			{
				res = _profilGroup.GetMainDataBaseItem();
			}
			if (res == null)
			{
				imosLogging.Log(CoderE.VIEWMODEL, SeverityE.WARNING, "ProfilePropertyNewGridViewModel.GetMainDataBaseItem(): res == null --> res = _profil");
				if (_profil == null)
				{
					_profil = new Profil(_sqlConnect);
					_profil.ReadEmptyFields();

				}
			}
			return res ?? _profil;
		}

	}
}
