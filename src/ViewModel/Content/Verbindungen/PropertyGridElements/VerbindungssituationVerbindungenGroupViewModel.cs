/*
 * Wraps the connection grid in an expandable group with a "new" button and uses the grid as its
 * snap-in content. Button clicks, enabling, saving, renaming and change marking are passed to the
 * grid. After a successful Update or SaveAs the group's own DataChanged flag is cleared, while
 * reading the changed state asks the grid. Copy and paste work on row-id dictionaries built from
 * the grid's rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using imos.Base;
using imos.Data.Model.Connections;
using ElementManagerControl.ViewModel.PropertyGridViewModel;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;
using WPFFramework.Services;
using Telerik.Windows.Controls.GridView;
using System.Windows;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Verbindungen.PropertyGridElements
{
    public class VerbindungssituationVerbindungenGroupViewModel :
        GroupWithUserControlPropertyViewModel
    {
        #region Fields

        private VerbindungsituationenVerbindungenPropertyGridViewModel _connectionGrids;

        #endregion Fields

        #region Methods

        /// <summary>
        /// The group's changed state comes entirely from the grid, which checks its own flag and
        /// every row's flag.
        /// </summary>
        protected override bool GetDataChanged()
        {
            return _connectionGrids.IsModified();
        }

        #endregion Methods




        #region Constructors

        public VerbindungssituationVerbindungenGroupViewModel(string name, ConnectionSitu connectionsitu)
        {
            this.Label = Translate(10258, "Verbindungen zur Verbindungssituation");
            this.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_CONNSITU_VERBINDUNGEN_HINZU);

            this.ExpanderButtons = EXPANDER_BUTTON_FLAGS.NEW;

            this.OnNewButtonClick += new EventHandler(NewButtonClickMethod);

            this._isEnabled = true;
            // Creating the grid loads its rows from the database at once.
            this._connectionGrids = new VerbindungsituationenVerbindungenPropertyGridViewModel(name,connectionsitu);
            this.SnapIn = _connectionGrids;

           

            IsExpanded = true;
        }
        #endregion Constructors
        /// <summary>
        /// The grid is updated before the notification, so bindings that react to Enabled see the
        /// rows already switched.
        /// </summary>
        protected override void SetEnabled(bool value)
        {
            _isEnabled = value;
            _connectionGrids.SetEnabled(value);
            OnPropertyChanged(() => this.Enabled);
        }

        #region Methods

       
        #region Button-Methods

        private void NewButtonClickMethod(object sender, EventArgs e)
        {
            if (_connectionGrids != null)
                _connectionGrids.AddNewConnection();
        }

        #endregion Button-Methods

        #region Other-Methods

        public void Update()
        {
            if (_connectionGrids != null)
            {
                _connectionGrids.Update();
                this.DataChanged = false;
            }
        }


        public void SaveAs(string newname)
        {
            if (_connectionGrids != null)
            {
                _connectionGrids.SaveAs(newname);
                this.DataChanged = false;
            }
        }

        protected override void SetChange(bool changed)
        {
            if (_connectionGrids != null) _connectionGrids.SetChange(changed);
        }



        /// <summary>
        /// The base listing is used only when there is no grid.
        /// </summary>
        public override IEnumerable<GridRowItemViewModel> ListProperties()
        {
            if (_connectionGrids != null)
                return _connectionGrids.ListProperties();
            else
                return base.ListProperties();
        }



        public override object GetCopyPasteValue()
        {
            return (Dictionary<string, object>) CopyPasteFunctionality.GetCopyPasteDictionaryWithRowIds(ListProperties());
        }

        /// <summary>
        /// The grid is first resized to the pasted entry count, trimming from the end. For example,
        /// five rows and three entries remove indexes 4 and 3. One row and three entries add two
        /// rows numbered 2 and 3. Values are then written by row id.
        /// </summary>
        public override void SetCopyPasteValue(object value)
        {
            var valueDict = value as Dictionary<string, object>;
            if (
                imosLogging.CheckBool(valueDict != null && _connectionGrids != null, CoderE.coder042,
                                      SeverityE.Error,
                                      "VerbindungssituationVerbindungenGroupViewModel.SetCopyPasteValue(object): value is <null> or no Dictionary<string, object> or _connectionGrids is <null>"))
            {
                var myConnectionCount = _connectionGrids.ConnectionCount;
                var count = value == null ? 0 : valueDict.Count();


                // The count is re-read after each step instead of decremented, so it reflects what
                // the grid actually holds.
                while (myConnectionCount > count)
                {
                    _connectionGrids.RemoveConnection(myConnectionCount - 1);
                    myConnectionCount = _connectionGrids.ConnectionCount;
                }

                // ListProperties is passed as a method rather than a list, so the paste helper
                // gets the rows as they stand after resizing.
                while (myConnectionCount < count)
                {
                    _connectionGrids.AddNewConnection();
                    myConnectionCount = _connectionGrids.ConnectionCount;
                }


                //Daten in die neuen Lines einfuegen:
                CopyPasteFunctionality.SetCopyPasteValuesWithRowIds(valueDict,
                                                                    ListProperties);
            }
        }

        #endregion Other-Methods

        #region Binding-Properties
        #endregion Binding-Properties

        #endregion Methods
    }
}
