using System;
using System.Collections.Generic;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.MVVMHelper;
using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel
    {
        /// <summary>
        /// The fields of a machining row, in the order in which FillPropertyGridItems builds them.
        /// </summary>
        public enum FIELD_ID
        {
            BEARBEITUNGSTYP,
            ORIENTIERUNG,
            ORIENTIERUNG_X,
            ORIENTIERUNG_Y,
            ORIENTIERUNG_Z,
            BEARBEITUNGEN_LD,
            START_PUNKT_X,
            START_PUNKT_Y,
            START_PUNKT_Z,
            START_PUNKT_X_NUM,
            START_PUNKT_Y_NUM,
            START_PUNKT_Z_NUM,
            START_NUM_PUNKT_X,
            END_PUNKT_X,
            END_PUNKT_Y,
            END_PUNKT_Z,
            END_PUNKT_X_NUM,
            END_PUNKT_Y_NUM,
            END_PUNKT_Z_NUM,
            TIEFE,
            BREITE,
            DURCHMESSER,
            SENKUNG,
            SENKUNG_TIEFE,
            SENKUNG_DURCHMESSER,
            WORKGROUP,
            KREISTASCHE_DURCHMESSER,
            RECHTECKTASCHE_LANGE,
            RECHTECKTASCHE_BREITE,
            RECHTECKTASCHE_TIEFE,
            RECHTECKTASCHE_RADIUS,
            FALZBREITE,
            KANTENPROFIL,
            PROFILSEITE,
            WERKEZEUG,
            VORSCHUB_XY,
            VORSCHUB_Z,
            DREHZAHL,
            ZUSTELLUNG,
            ZUSTELLMASS_VORNE,
            ZUSTELLMASS_HINTEN,
            ZUSTELLTIEFE_VORNE,
            BEARBEITUNG,
            ENDFORM,
            RASTER,
            RASTERBEZUG,
            RICHTUNG,
            PARTNERSUCHE,
            PARTNERFANGRADIUS,
            VERBINDER,
            INNENKONTUREN,
            LINEARE_UNTERTEILUNG_X,
            LINEARE_UNTERTEILUNG_Y
        }

        /// <summary>
        /// The row menu: add, duplicate, copy/paste and remove, built once.
        /// </summary>
        public IEnumerable<object> GetMenuItems(object sender)
        {
            if (_contextMenu == null)
            {
                var contextMenu = new List<object>();
                contextMenu.AddRange(new GridViewAddNewRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewDuplicateRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewCopyPasteRowContextMenuHandler(this).GetMenuItems(sender));
                contextMenu.AddRange(new GridViewRemoveRowContextMenuHandler(this).GetMenuItems(sender));
                _contextMenu = contextMenu;
            }
            return _contextMenu;
        }

        /// <summary>
        /// Add, duplicate and remove are done by the page that holds the rows, through the
        /// OnAddNewRow, OnDuplicateRow and OnRemoveRow events.
        /// </summary>
        public RelayCommand AddNewRowCommand
        {
            get { return _addNewRowCommand ?? (_addNewRowCommand = new RelayCommand(param => OnAddNewRow?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand DuplicateRowCommand
        {
            get { return _duplicateRowCommand ?? (_duplicateRowCommand = new RelayCommand(param => OnDuplicateRow?.Invoke(this, EventArgs.Empty))); }
        }

        public RelayCommand RemoveRowCommand
        {
            get { return _removeRowCommand ?? (_removeRowCommand = new RelayCommand(param => OnRemoveRow?.Invoke(this, EventArgs.Empty))); }
        }

        /// <summary>
        /// Sets the direction of the row from the interactive control; only rows with a direction
        /// field (ExtendedMvkbearbItemViewModel) have one.
        /// </summary>
        public virtual void UpdateRichtung(int value)
        {
        }

        /// <summary>
        /// Shows the point rows of the chosen mode: with linear division the favourite combos
        /// (division texts), without it the number boxes. The end point rows follow only where the
        /// row has an end point (one of its two end rows is shown). Inner contours have no point
        /// rows.
        /// </summary>
        public void UpdateLineareTeilung(bool enable)
        {
            _lineareTeilung = enable;
            if (_startPunktx == null || _startNumPunktx == null)
                return;

            _startPunktx.IsVisible = enable;
            _startPunkty.IsVisible = enable;
            _startPunktz.IsVisible = enable;
            _startNumPunktx.IsVisible = !enable;
            _startNumPunkty.IsVisible = !enable;
            _startNumPunktz.IsVisible = !enable;

            if (_endPunktx != null && _endNumPunktx != null && (_endPunktx.IsVisible || _endNumPunktx.IsVisible))
            {
                _endPunktx.IsVisible = enable;
                _endPunkty.IsVisible = enable;
                _endPunktz.IsVisible = enable;
                _endNumPunktx.IsVisible = !enable;
                _endNumPunkty.IsVisible = !enable;
                _endNumPunktz.IsVisible = !enable;
            }
        }

        /// <summary>
        /// Linear division was switched on: a point row whose division text is empty starts from
        /// the number it showed, so the machining keeps its place. End points only where the row
        /// has one.
        /// </summary>
        private void updateLineareTeilungDefault()
        {
            SetDivisionDefault(_startPunktx, _startNumPunktx);
            SetDivisionDefault(_startPunkty, _startNumPunkty);
            SetDivisionDefault(_startPunktz, _startNumPunktz);
            if (_endPunktx != null && _endPunktx.IsVisible)
            {
                SetDivisionDefault(_endPunktx, _endNumPunktx);
                SetDivisionDefault(_endPunkty, _endNumPunkty);
                SetDivisionDefault(_endPunktz, _endNumPunktz);
            }
        }

        private static void SetDivisionDefault(FavoriteEditableComboBoxPropertyViewModel division, NumTextBoxPropertyViewModel number)
        {
            if (division != null && number != null && string.IsNullOrEmpty(division.Value))
                division.Value = number.Value;
        }

        protected void updateOrientierungVisuality()
        {
            updateOrientierungVisuality(_orientierungIndex);
        }

        /// <summary>
        /// The named orientations fix the three angles; only UNI (any other angle set) shows the
        /// X, Y and Z boxes for free input.
        /// </summary>
        protected void updateOrientierungVisuality(int typeInt)
        {
            if (_orientierungX == null)
                return;

            bool free = typeInt == (int)OrientierungTransform.OrientierungType.UNI;
            _orientierungX.IsVisible = free;
            _orientierungY.IsVisible = free;
            _orientierungZ.IsVisible = free;
        }

        /// <summary>
        /// Sets the start point's reference corner chosen in the interactive control (0 to 3, plus
        /// 4 when Z is measured from below), as getValue hands it to the control.
        /// </summary>
        public void UpdateStartPuntkXY(int value)
        {
            _kmsBearb.Insert_I = value;
        }

        /// <summary>
        /// Sets the end point's reference corner chosen in the interactive control.
        /// </summary>
        public void UpdateEndPuntkXY(int value)
        {
            _kmsBearb.End_Pt_I = value;
        }

        /// <summary>
        /// Selects the end shape chosen in the interactive control in the end-shape combo, which
        /// writes it to the machining; value must be a valid index into its items.
        /// </summary>
        public void UpdateEndform(int value)
        {
            _endformCombo.SelectedItem = _endformCombo.Items[value];
        }
    }
}
