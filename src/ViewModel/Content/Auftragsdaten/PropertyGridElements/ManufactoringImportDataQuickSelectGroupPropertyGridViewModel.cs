/*
 * Wraps one quick-select grid as a property-grid group and passes the grid's selection on to
 * outside listeners. The constructor picks the child view model by iType (0 material, 1 surface, 2
 * profile), hands it the connection and filter, shows it through SnapIn and subscribes to its
 * selection event. Only that one child field is ever set, and the other two stay null, so every
 * later member checks each field before using it. Callers subscribe to the matching
 * Selected…Changed event here, and Deinitialize detaches and disposes the child.
 */
using System.Windows.Controls;
using imos.Base;
using imos.Data;
using ElementManagerControl.ViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
#region imosEventsPubNamespace
#endregion

#region imosAlias


#endregion
using imos.Data.Model.Basisdaten;
using WPFFramework.Model.Production;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public class ManufactoringImportDataQuickSelectGroupPropertyGridViewModel : GroupWithUserControlPropertyViewModel
    {
        #region variables
        /// <summary>
        /// At most one of these three fields is non-null, chosen by iType in the constructor; the
        /// other two stay null for the object's lifetime.
        /// </summary>
        private ManufactoringImportDataQuickSelectMatPropertyGridViewModel _propertyMatGridVM;
        private ManufactoringImportDataQuickSelectSurfPropertyGridViewModel _propertySurfGridVM;
        private ManufactoringImportDataQuickSelectProfilPropertyGridViewModel _propertyProfilGridVM;

        #endregion

        /// <summary>
        /// Each forwarded event can fire only when its matching child exists, so only the one for
        /// the chosen iType is ever raised.
        /// </summary>
        public event SelectedCustomManufacturingMaterialItemNodeHandler SelectedCustomMaterialNodeChanged;
        public event SelectedCustomManufacturingSurfaceItemNodeHandler SelectedCustomSurfaceNodeChanged;
        public event SelectedCustomManufacturingProfilItemNodeHandler SelectedCustomProfilNodeChanged;

        /// constructors 
        public ManufactoringImportDataQuickSelectGroupPropertyGridViewModel(ISQLConnect _sqlConnect,  int iType, WhereTemplate[] where)
        {
            // The three branches exclude each other. Any iType other than 0, 1 or 2 creates no
            // child and leaves Label, SnapIn and Icon unset, which gives an empty group.
            if (iType == 0)
            {
                _propertyMatGridVM = new ManufactoringImportDataQuickSelectMatPropertyGridViewModel( _sqlConnect, where);

                this.Label = Translate(24266, "Schnellauswahl");
                ExpanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
                SnapIn = _propertyMatGridVM;
                Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);

                // This subscription is paired with the unsubscribe in Deinitialize. Without it,
                // selections in the child grid would never reach this group's listeners.
                _propertyMatGridVM.SelectedCustomMaterialNodeChanged += _propertyMatGridVM_SelectedCustomMaterialNodeChanged;
            }

            if(iType == 1)
            {
                _propertySurfGridVM = new ManufactoringImportDataQuickSelectSurfPropertyGridViewModel( _sqlConnect, where);

                this.Label = Translate(24266, "Schnellauswahl");
                ExpanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
                SnapIn = _propertySurfGridVM;
                Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);

                _propertySurfGridVM.SelectedCustomSurfaceNodeChanged += _propertySurfGridVM_SelectedCustomSurfaceNodeChanged;
            }

            if(iType == 2)
            {
                _propertyProfilGridVM = new ManufactoringImportDataQuickSelectProfilPropertyGridViewModel( _sqlConnect, where);

                this.Label = Translate(24266, "Schnellauswahl");
                ExpanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
                SnapIn = _propertyProfilGridVM;
                Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_DOCMANLAYOUTS_16);

                _propertyProfilGridVM.SelectedCustomProfilNodeChanged += _propertyProfilGridVM_SelectedCustomProfilNodeChanged;
            }
        }

        /// <summary>
        /// Relays a selection from the child grid. When nothing is subscribed, the selection is
        /// dropped instead of being invoked on a null delegate.
        /// </summary>
        void _propertyMatGridVM_SelectedCustomMaterialNodeChanged(imos.Data.Model.Basisdaten.Material myitem)
        {
            if (SelectedCustomMaterialNodeChanged != null)
            {
                SelectedCustomMaterialNodeChanged(myitem);
            }
        }

        void _propertySurfGridVM_SelectedCustomSurfaceNodeChanged(imos.Data.Model.Basisdaten.Surface myitem)
        {
            if (SelectedCustomSurfaceNodeChanged != null)
            {
                SelectedCustomSurfaceNodeChanged(myitem);
            }
        }

        void _propertyProfilGridVM_SelectedCustomProfilNodeChanged(imos.Data.Model.Basisdaten.Profil myitem)
        {
            if (SelectedCustomProfilNodeChanged != null)
            {
                SelectedCustomProfilNodeChanged(myitem);
            }
        }

        /// <summary>
        /// Each handler is detached before its child is disposed, so the disposed child keeps no
        /// reference back to this group. Base cleanup runs last, after the children are released.
        /// </summary>
        protected override void Deinitialize()
        {
            if (_propertyMatGridVM != null)
            {
                _propertyMatGridVM.SelectedCustomMaterialNodeChanged -= _propertyMatGridVM_SelectedCustomMaterialNodeChanged;
                _propertyMatGridVM.Dispose();
            }

            if (_propertySurfGridVM != null)
            {
                _propertySurfGridVM.SelectedCustomSurfaceNodeChanged -= _propertySurfGridVM_SelectedCustomSurfaceNodeChanged;
                _propertySurfGridVM.Dispose();
            }

            if (_propertyProfilGridVM != null)
            {
                _propertyProfilGridVM.SelectedCustomProfilNodeChanged -= _propertyProfilGridVM_SelectedCustomProfilNodeChanged;
                _propertyProfilGridVM.Dispose();
            }
            base.Deinitialize();
        }

        /// <summary>
        /// The base state is updated first, and then the same flag goes to whichever child exists.
        /// For an unrecognised iType only the base state changes.
        /// </summary>
        protected override void SetEnabled(bool value) 
        {
            base.SetEnabled(value);
            if (_propertyMatGridVM != null)
            {
                _propertyMatGridVM.Enabled = value;
            }

            if (_propertySurfGridVM != null)
            {
                _propertySurfGridVM.Enabled = value;
            }

            if (_propertyProfilGridVM != null)
            {
                _propertyProfilGridVM.Enabled = value;
            }
        }
    }
}
