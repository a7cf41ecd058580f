using System;
using System.Collections.Generic;
using System.Windows; 
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Schubkasten;
using ElementManagerControl.ViewModel.InteractiveControls;

namespace ElementManagerControl.ViewModel.Content.Konstruktionsprinzipien.PropertyGridElements
{
    //
    // Represents the expander for the list of drawer sides
    //
    public class EinzelteileSchubkaestenListPropertyGridExpanderViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// Invoke the Event when an element is selected
        /// </summary>
        public event SelectedFirstEdgeHandler selectfirstEdge;
        /// <summary>
        /// Invoke the Event when an element is selected
        /// </summary>
        public event SelectedBaseEdgeHandler selectbaseedge;

        private SchubkastenListPropertyGridViewModel SchubkastenSeitenListGrid
        {
            get
            {
                return SnapIn as SchubkastenListPropertyGridViewModel;
            }
        }

        /// <summary>
        /// Both selection events are wired before filling so they are routed once the list is
        /// built.
        /// </summary>
        public EinzelteileSchubkaestenListPropertyGridExpanderViewModel(ISQLConnect sqlConnect, DR_Main schubkasten, int iNrFirstEdge, int iNrBaseEdge)
            : base ()
        {
            SchubkastenListPropertyGridViewModel schubkastenSeitenListGrid = new SchubkastenListPropertyGridViewModel(sqlConnect, schubkasten, iNrFirstEdge, iNrBaseEdge);
            schubkastenSeitenListGrid.selectbaseedge += new SelectedBaseEdgeHandler(SeitenListGrid_selectbaseedge);
            schubkastenSeitenListGrid.selectfirstEdge += new SelectedFirstEdgeHandler(SeitenListGrid_selectfirstEdge);
            // The list is filled for the drawer by its name before it becomes the snap-in.
            schubkastenSeitenListGrid.FillPropertyGrid(schubkasten.Name);         
            SnapIn = schubkastenSeitenListGrid;
            // No standard expander buttons; the expand button stays visible through the override
            // below.
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NONE;
            IsExpanded = false;
            OnNewButtonClick += OnAddNewRowMethod;
        }

        /// <summary>
        /// Show the expandable button because the user increases the available number of schubkästenseiten with it
        /// </summary>
        public override Visibility IsExpandButtonVisible { get { return Visibility.Visible; } }

        /// <summary>
        /// Router for the event of selecting the first edge of elements
        /// </summary>
        /// <param name="iElement">Number of the element to select in the graphical user interface</param>
        void SeitenListGrid_selectfirstEdge(int iElement)
        {
            if (selectfirstEdge != null)
            {
                selectfirstEdge(iElement);
            }
        }

        /// <summary>
        /// Router for the event of selecting the base edge of elements
        /// </summary>
        /// <param name="iElement">Number of the element to select in the graphical user interface</param>
        void SeitenListGrid_selectbaseedge(int iElement)
        {
            // Forwards only when a subscriber exists, so an unsubscribed expander drops the
            // selection.
            if (selectbaseedge != null)
            {
                selectbaseedge(iElement);
            }
        }

        protected override void Deinitialize()
        {
            // Detaches the add-row handler so a deinitialized expander no longer reacts to the new
            // button.
            OnNewButtonClick -= OnAddNewRowMethod;
            base.Deinitialize();
        }
        /// <summary>
        /// Add new entry to the expander
        /// </summary>
        private void OnAddNewRowMethod(object sender, EventArgs e)
        {
            // Expanding first makes the newly added side visible.
            IsExpanded = true;
            if( SchubkastenSeitenListGrid != null )
                SchubkastenSeitenListGrid.AddNewSchubkastenSeite();
        }
        /// <summary>
        /// Save Values in Database
        /// </summary>
        public void Save()
        {
            if( SchubkastenSeitenListGrid != null )
            {
                SchubkastenSeitenListGrid.Save();
                // The change flag is only reset when a list grid exists to save.
                DataChanged = false;
            }
        }
        /// <summary>
        /// Saves the current data under the name 'newname'
        /// </summary>
        /// <param name="newname">Name of Schubkasten</param>
        public void SaveAs( string newname )
        {
            if( SchubkastenSeitenListGrid != null )
            {
                SchubkastenSeitenListGrid.SaveAs( newname );
                DataChanged = false;
            }
        }

        public void CreateNewSet( string name )
        {
            if( SchubkastenSeitenListGrid != null )
            {
                SchubkastenSeitenListGrid.CreateNewSet( name );
            }
        }

        /// <summary>
        /// The flag is passed to the list grid rather than kept in the expander.
        /// </summary>
        protected override void SetChange (bool changed)
        {
            if( SchubkastenSeitenListGrid != null )
            {
                SchubkastenSeitenListGrid.SetChange( changed );
            }
        }

        public Dictionary<string, string> GetElemDict()
        {
            if( SchubkastenSeitenListGrid != null )
            {
                return SchubkastenSeitenListGrid.GetElemDict();
            }
            else
            {
                // Callers get null, not an empty dictionary, when there is no list grid.
                return null;
            }
        }
        /// <summary>
        /// Enables or disables the expander and its list grid.
        /// </summary>
        /// <param name="value">True to enable, false to disable.</param>
        protected override void SetEnabled(bool value)
        {
            // The field is set even without a list grid so the expander state stays consistent.
            _isEnabled = value;
            if (SchubkastenSeitenListGrid != null)
                SchubkastenSeitenListGrid.SetEnabled(value);
        }

        /// <summary>
        /// Activate a set of parameters for this control
        /// </summary>
        /// <param name="list">List of interactive parameters</param>
        public void SetDrawerParameters( params InteractiveControlProperty[] list)
        {
            // With any other snap-in the parameters are ignored.
            var parameterList = SnapIn as SchubkastenListPropertyGridViewModel;
            if (parameterList != null)
            {
                parameterList.SetDrawerParameters( list );
            }
        }
    }
}
