/*
 * Property-grid view model for a named workgroup. FillPropertyGrid stores the name and calls
 * CreateProperies. That call builds a nested BearbeitungsgruppenGridViewModel plus used-by entries
 * for the first workgroup it finds. Status, errors, change detection, saving and save-as are then
 * handed to that nested model and fall back to defaults until it exists. Deleting goes through
 * WorkgroupCollection.Delete and also drops the name from the favourite list.
 */
using ElementManagerControl.HelperClassen;
using imos.Base;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
	public class BearbeitungsgruppenPropertyGridViewModel : BasePropertyGridViewModel
	{
		/// <summary>
		/// When true, CreateProperies does nothing, so the existing Properties stay in place.
		/// </summary>
		public bool IsImport { get; set; }

		/// <summary>
		/// Fallback main item that GetMainDataBaseItem creates lazily when the nested grid supplies
		/// none.
		/// </summary>
		protected Workgroup _workgroup;
        
		/// <summary>
		/// Null until CreateProperies runs with IsImport false; every member that delegates to it
		/// checks for null first.
		/// </summary>
		private BearbeitungsgruppenGridViewModel _workflowStepsGruppe;

        private IimosFavoriteList _favouriteList;
        private IimosDataList _dataList;

        /// <summary>
        /// Both services are resolved through TryResolve, so either field may stay unset. The
        /// preview image set here is cleared again by FillPropertyGrid.
        /// </summary>
        public BearbeitungsgruppenPropertyGridViewModel()
		{
			ServiceLocator.TryResolve(out _dataList);
            ServiceLocator.TryResolve(out _favouriteList);
            Image1 = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PREV_PXM_WORKFLOW);
		}
		protected override void Initialize() {
			base.Initialize();
		}

        protected override void Deinitialize() {
            base.Deinitialize();
        }


        /// <summary>
        /// This implementation returns null whatever name is passed.
        /// </summary>
        public virtual Workgroup LoadData(string Name) {
            return null;
        }

        /// <summary>
        /// Name must be set before CreateProperies, because the nested grid is constructed from it.
        /// </summary>
        public override void FillPropertyGrid(string name)
		{
			Image1 = null;
			Image2 = null;
			Name = name;
			CreateProperies();
		}

        

        /// <summary>
        /// Builds a new dictionary on each call, mapping every field key to its translated label
        /// with the German text as fallback.
        /// </summary>
        public Dictionary<string, string> GetFieldDefinitionDictionary()
        {
            return new Dictionary<string, string>
            {
                { "SP_X", Translate(9506,"Startpunkt X") },
                { "SP_Y", Translate(9507,"Startpunkt Y") },
                { "SP_Z", Translate(9508,"Startpunkt Z") },
                { "IP_X", Translate(18172, "Einfügepunkt X") },
                { "IP_Y", Translate(18173, "Einfügepunkt Y") },
                { "IP_Z", Translate(18174, "Einfügepunkt Z") },
                { "EP_X", Translate(9495,"Endpunkt X") },
                { "EP_Y", Translate(9496,"Endpunkt Y") },
                { "EP_Z", Translate(9497,"Endpunkt Z") },
                { "OR_X", Translate(9509,"Orientierung X") },
                { "OR_Y", Translate(9510,"Orientierung Y") },
                { "OR_Z", Translate(9511,"Orientierung Z") },
                { "DIA", Translate(8245,"Durchmesser") },
                { "WIDTH", Translate(9082,"Nutbreite") },
                { "DE", Translate(7107,"Tiefe") },
                { "ENDF", Translate(11618,"Endform") },
                { "GRANGLE", Translate(7690,"Nutöffnungswinkel") },
                { "PRF", Translate(7114,"Profil") },
                { "CONTOUR", Translate(1367,"Kontur") },
                { "SAW_MILL", Translate(9371,"Bearbeitung") },
                { "TNO", Translate(7691,"Werkzeugnummer") },
                { "TDIR", Translate(7692,"Bearbeitungsrichtung") },
                { "TDE", Translate(7693,"Durchtauchtiefe") },
                { "RDE", Translate(7694,"Abtragungstiefe") },
                { "SPEED", Translate(7695,"Drehzahl") },
                { "VF1", Translate(7696,"Eintauchvorschub") },
                { "VF2", Translate(7697,"Bearbeitungsvorschub") },
                { "TOL", Translate(7698,"Toleranz") },
                { "X_DIM", Translate(7699,"Taschenlänge") },
                { "Y_DIM", Translate(7700,"Taschenbreite") },
                { "CORNER_RAD", Translate(7701,"Eckradius") },
                { "WGTYPE", Translate(7703,"Bearbeitungstyp") },
                { "MACHINECLASS", Translate(7704,"Maschinentyp") },
                { "INFO1", Translate(7705,"Info 1") },
                { "INFO2", Translate(7706,"Info 2") },
            };
        }

		/// <summary>
		/// Reports a change if either the base state or the nested grid has changed. With no grid
		/// built, only the base result counts.
		/// </summary>
		protected override bool GetDataChanged() {
			bool hasChanges = base.GetDataChanged();
			if (_workflowStepsGruppe != null) {
				hasChanges = hasChanges || _workflowStepsGruppe.DataChanged;
			}
			return hasChanges;
		}

		public void CreateProperies()
		{
			if (!IsImport)
			{
				// Properties are gathered in a temporary collection so the old ones can be
				// destroyed before the swap.
				var tmpProperties = new ObservableCollection<BasePropertyViewModel>();
                //Gruppenpropertygrid
                _workflowStepsGruppe = new BearbeitungsgruppenGridViewModel(Name);
				tmpProperties.Add(_workflowStepsGruppe);

				// If there is no workgroup, or the result is not a Workgroup, no used-by entries
				// are added.
				Workgroup wg = _workflowStepsGruppe.GetFirstOrDefaultWorkgroup() as Workgroup;
				if (wg != null)
				{
					AddDbUsedByGroup(tmpProperties, wg);
                }
                //Alle alten Properties löschen
                DestroyProperties();
				//Liste übergeben ausführen
				Properties = tmpProperties;
				// Both notifications are raised so the view refreshes the list and its visibility
				// after the swap.
				OnPropertyChanged(() => Properties);
				OnPropertyChanged(() => this.PropertyGridVisible);

			}
		}
		
		/// <summary>
		/// Returns NONE until the nested grid exists.
		/// </summary>
		public ContentBaseItemViewModel.StatusFlags GetStatus() {
			ContentBaseItemViewModel.StatusFlags ret = ContentBaseItemViewModel.StatusFlags.NONE;
			if (_workflowStepsGruppe != null) { 
				ret = _workflowStepsGruppe.GetStatus();
			}
			return ret;
		}

		/// <summary>
		/// Prefers the nested grid's item. If that is null, it logs a warning and returns the
		/// fallback workgroup, so the result is never null.
		/// </summary>
		public override ImosDataBase GetMainDataBaseItem() {
			ImosDataBase ret = null;
            if (_workflowStepsGruppe != null)
            {
                ret = _workflowStepsGruppe.GetMainDataBaseItem();
            }

            if (ret == null)
			{
                imosLogging.Log(CoderE.Obbefen, SeverityE.Warning,
                    "BearbeitungsgruppenPropertyGridViewModel.GetMainDataBaseItem(): res == null --> res = _workgroup");
				if (_workgroup == null)
				{
					// Created once with empty fields and reused on later calls.
					_workgroup = new Workgroup(_sqlConnect);
					_workgroup.ReadEmptyFields();
				}
				ret = _workgroup;
			}
			return ret;
		}

		public void SaveData() {
			if (_workflowStepsGruppe != null) {
				_workflowStepsGruppe.SaveAll();
			}
		}
        
        /// <summary>
        /// Deletes by name without checking the returned count. It then removes the favourite only
        /// if a favourite list can be resolved at call time.
        /// </summary>
        public static void DeleteData(ISQLConnect _sqlConnect, string itemName, bool p)
        {
            WorkgroupCollection.Delete(_sqlConnect, itemName);
            //favoritenliste aktualisieren
            IimosFavoriteList favboritenliste = null;
            if (ServiceLocator.TryResolve(out favboritenliste))
            {
                favboritenliste.RemoveFavourite(EnumShare.FavoriteListType.GAP_SWITCH, itemName);
            }
        }
        

		/// <summary>
		/// Removes the favourite and returns true only when Delete reports more than zero rows. For
		/// example, a return of 0 yields false and leaves favourites unchanged.
		/// </summary>
		public bool DeleteData() {
            bool ret = false;
			if (WorkgroupCollection.Delete(_sqlConnect, Name) > 0) {
				_favouriteList.RemoveFavourite(EnumShare.FavoriteListType.GAP_SWITCH, Name);
                ret = true;
			}
            return ret;
		}
		

		/// <summary>
		/// Does nothing when the nested grid has not been built.
		/// </summary>
		public void SaveAs(string newName) {
			if (_workflowStepsGruppe != null) {
				_workflowStepsGruppe.SaveAs(newName);
			}
		}

		/// <summary>
		/// No nested grid means no error is reported.
		/// </summary>
		protected override bool GetIsError() {
			bool err = false;
			if (_workflowStepsGruppe != null) { 
				err = _workflowStepsGruppe.IsError;
			}
			return err;
		}

		/// <summary>
		/// Stays false until CreateProperies has built the nested grid.
		/// </summary>
		public bool HasWorkflowSteps
		{
			get {
				bool ret = false;
				if (_workflowStepsGruppe != null)
				{
					ret = _workflowStepsGruppe.HasWorkflowSteps;
				}
				return ret;
			}
		}
    }
}
