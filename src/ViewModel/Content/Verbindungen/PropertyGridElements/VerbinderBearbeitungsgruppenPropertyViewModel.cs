/*
 * Wraps the grid from VerbinderBearbeitungsgruppenGridPropertyViewModel as the snap-in of an
 * expandable group that starts collapsed and shows a New button. The constructor builds the grid
 * for the given name, which loads its rows at once. New expands the group and appends an empty
 * row. Update, SaveAs, enabling and ChangeBauteilNummerCombo are passed on to the grid, and the
 * changed state combines the base flag with the grid's. Pasting first resizes the grid's rows to
 * the pasted dictionary, then applies the values.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Base;
using WPFFramework.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Data.Model.Connections;
using ElementManagerControl.ViewModel.Content.Verbindungen;


namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbinderBearbeitungsgruppenPropertyViewModel : GroupWithUserControlPropertyViewModel
    {
        /// <summary>
        /// The grid this group owns. Deinitialize disposes it and sets it to null, which is why the
        /// forwarding methods check it first.
        /// </summary>
        private VerbinderBearbeitungsgruppenGridPropertyViewModel _collection;
        private BasePropertyViewModel _value;
        #region Overload

        public BasePropertyViewModel AttributeType
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
                OnPropertyChanged(() => AttributeType);
            }
        }
        #endregion

        #region Overloaded Methods

        /// <summary>
        /// Stores the flag and passes it to the grid, which raises its own Enabled change, then
        /// raises the change for this group's Enabled.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            _isEnabled = value;
            _collection.SetEnabled(value);
            OnPropertyChanged( () => Enabled );
        }

        #endregion


        #region DataChanged-überladung

        /// <summary>
        /// Reports a change when the base flag is set or the grid reports one. The grid's value
        /// already includes its rows.
        /// </summary>
        protected override bool GetDataChanged()
        {
            bool tmp = base.GetDataChanged();
            if( _collection != null )
            {
                tmp = tmp || _collection.DataChanged;
            }
            return tmp;
        }
        #endregion

        /// <summary>
        /// Disposes the grid before the base teardown and drops the reference, so later calls find
        /// null.
        /// </summary>
        protected override void Deinitialize()
        {
            if( _collection != null )
            {
                _collection.Dispose();
                _collection = null;
            }
            base.Deinitialize();
        }



        #region Costructor and Destructor
        public VerbinderBearbeitungsgruppenPropertyViewModel( string name )
        {
            Label = Translate( 5594, "Bearbeitungen" );
            ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            // Event Handler Subscrition       
            OnNewButtonClick += NewButtonClickMethod;

            _collection = new VerbinderBearbeitungsgruppenGridPropertyViewModel( name );
            SnapIn = _collection;

            IsExpanded = false;
            _isEnabled = true;
        }


        #region Events and Functions
        /// <summary>
        /// Expands the group so the new row is visible, then appends an empty row to the grid.
        /// </summary>
        private void NewButtonClickMethod( object sender, EventArgs e )
        {
            if( _collection != null )
            {
                IsExpanded = true;
                _collection.AddNewBearbeitGruppen();
            }
        }
        #endregion

        
        #region Function
        /// <summary>
        /// Passes a picked name on to the grid, which selects it in the favorite combo it
        /// remembered.
        /// </summary>
        public void SetPropertyGrid( string name )
        {
            if( _collection != null )
            {
                _collection.SetPropertyGrid( name );
            }
        }

        /// <summary>
        /// Writes the grid's rows to storage, then clears the change flags through SetChange.
        /// </summary>
        public void Update()
        {
            if( _collection != null )
            {
                _collection.Update();
                SetChange( false );
            }
        }

        public void SaveAs( string newname )
        {
            if( _collection != null )
            {
                _collection.SaveAs( newname );
                SetChange( false );
            }

        }

        protected override void SetChange( bool changed )
        {
            if( _collection != null )
            {
                _collection.SetChange( false );
            }
        }
        #endregion
        #endregion
        #region ItemsHelper Methode's
        /// <summary>
        /// Returns the grid's row snapshot, or an empty list once the grid is gone.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            if( _collection != null )
            {
                return _collection.ListProperties();
            }
            return new List<GridRowItemViewModel>();
        }

        public void ChangeBauteilNummerCombo( int funcElemen, bool reset)
        {
            if( _collection != null )
            {
                _collection.ChangeBauteilNummerCombo(funcElemen, reset);
            }

        }
        #endregion


        /// <summary>
        /// SetCopyPasteValue uses the entry count of this dictionary as the number of rows to
        /// restore.
        /// </summary>
        public override object GetCopyPasteValue()
        {
            return ListProperties().GetCopyPasteDictionaryWithRowIds();
        }

        /// <summary>
        /// Makes the row count equal the number of pasted entries, then writes the values back by
        /// row id.
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            var dict = value as Dictionary<string, object>;
            if (imosLogging.CheckBool(dict != null && _collection != null,
                                       CoderE.UPDATE_VIEWMODEL,
                                       SeverityE.WARNING,
                                       "VerbinderBearbeitungsgruppenPropertyViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object> or _collection is <null>"))
            {
                // A positive delta means too many rows, so the last row is removed until the
                // counts match; a negative delta appends empty rows. With 5 rows and 3 entries,
                // the rows at indexes 4 and 3 go; with 2 rows and 4 entries, two rows are
                // appended.
                int delta = _collection.BearbeitGruppenCount - dict.Count();

                while (delta > 0)
                {
                    // Removing from the end goes through the grid's Remove handler, so the
                    // remaining rows still get NewGruppenummer calls.
                    _collection.RemoveBearbeitGruppe(_collection.BearbeitGruppenCount - 1);
                    delta = _collection.BearbeitGruppenCount - dict.Count();
                }

                while (delta < 0)
                {
                    _collection.AddNewBearbeitGruppen();
                    delta = _collection.BearbeitGruppenCount - dict.Count();
                }

                // ListProperties is passed as a method, so the rows are read after the resizing.
                dict.SetCopyPasteValuesWithRowIds(ListProperties);
            }
        }

    }
}
