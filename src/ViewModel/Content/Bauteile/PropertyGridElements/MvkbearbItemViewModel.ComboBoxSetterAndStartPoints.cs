/*
 * Handles combo-box picks on a machining row and sets default start and end point coordinates. A
 * picked index is written into the row's IBearbeitung data, and the combos and rows that depend on
 * it are updated. Those updates enable or disable rows, clear combo images and copy countersink
 * values. The inner-contour check asks the database whether a named contour allows linear
 * division, then enables the X/Y division rows and sets SPlinz to match. A position index, chosen
 * per machining type in _type, is turned into preset x, y and z strings on the shared point rows.
 * The z value uses _vorgabemasseZ and the x and y values use DIMENSION_X/DIMENSION_Y, but z is
 * only non-zero when _typeBearbeitungen is MACHINING.
 */
using System;
using System.Linq;
using imos.Base;
using imos.Data;
using ElementManagerControl.ViewModel.Content.Bauteile;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using System.Linq.Expressions;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Writes the index of the picked list entry into the matching IBearbeitung property,
        /// chosen by the FIELD_ID passed as type, and then updates the dependent rows and combos.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, DataListElement newValue)
        {
            FIELD_ID? fieldId = type as FIELD_ID?;
            // A T that is not FIELD_ID makes the 'as' cast yield null. Because of that, any call
            // that isn't a FIELD_ID on an IBearbeitung ends in NotSupportedException, not in a
            // silent no-op.
            if (fieldId == null ||
                !(fields is IBearbeitung))
                throw new NotSupportedException();

            IBearbeitung objBearb = (IBearbeitung)fields;

            // FIELD_ID values without a case here fall through the switch and change nothing.
            switch (fieldId.Value)
            {
                case FIELD_ID.ORIENTIERUNG:
                    updateOrientierung(newValue.Index);
                    break;
                case FIELD_ID.RASTERBEZUG:
                    objBearb.Endform = newValue.Index;
                    // Each combo field is null-checked before its image is cleared, so a row that
                    // was never created is skipped. Only _endformCombo in the BEARBEITUNG case is
                    // used without such a check.
                    if (_endformCombo != null)
                        _endformCombo.Image = null;
                    if (_rasterbezugCombo != null)
                        _rasterbezugCombo.Image = null;
                    break;
                case FIELD_ID.ENDFORM:
                    objBearb.Endform = newValue.Index;
                    if (_endformCombo != null)
                        _endformCombo.Image = null;
                    if (_rasterbezugCombo != null)
                        _rasterbezugCombo.Image = null;
                    break;
                case FIELD_ID.BEARBEITUNG:
                    objBearb.Bearb = newValue.Index;
                    // The end-form combo is editable only for machining index 1. Any other index,
                    // including 0, disables it.
                    if (newValue.Index == 1)
                    {
                        _endformCombo.Enabled = true;
                    }
                    else
                    {
                        _endformCombo.Enabled = false;
                    }
                    if (_bearbeitungCombo != null)
                        _bearbeitungCombo.Image = null;
                    break;
                case FIELD_ID.PROFILSEITE:
                    objBearb.GrooveSides = newValue.Index;
                    break;
                case FIELD_ID.BEARBEITUNGSTYP:
                    objBearb.Type = newValue.Index;
                    // SwitchVisibility gets the same index that was just stored in Type, so rows
                    // shown or hidden follow the new machining type at once.
                    SwitchVisibility(newValue.Index);
                    if (_bearbeitungstypCombo != null)
                        _bearbeitungstypCombo.Image = null;
                    break;
                case FIELD_ID.SENKUNG:
                    // The using block hands InFkt a setter for _inFkt_SetComboBoxValue_SENKUNG.
                    // The object is disposed when the case ends, even if an exception is thrown
                    // inside.
                    using (new InFkt(value => _inFkt_SetComboBoxValue_SENKUNG = value))
                    {
                        // Picking the countersink type that is already stored does nothing. No
                        // values are copied, and no rows are refreshed or re-enabled.
                        if (newValue.Index != objBearb.CounterSinkType)
                        {
                            int indi = newValue.Index;
                            objBearb.CounterSinkType = indi;
                            string value = null;
                            string value2 = null;
                            // The depth and diameter row values are captured before the data
                            // changes, so that after the copy the code can tell which rows now
                            // show something different.
                            if (_senkungTiefe != null)
                                value = _senkungTiefe.Value;
                            if (_senkungDurchmesser != null)
                                value2 = _senkungDurchmesser.Value;

                            string newStringValue;
                            switch (indi)
                            {
                                // Type 0 takes over the plain hole depth (TIEFE) and diameter
                                // (DURCHMESSER) as the countersink depth and diameter. The two
                                // pairs then match until the user picks another type.
                                case 0:
                                    newStringValue =
                                          GetStringValue<FIELD_ID>(objBearb, FIELD_ID.TIEFE);
                                    SetStringValue<FIELD_ID>(objBearb, FIELD_ID.SENKUNG_TIEFE, newStringValue);
                                    newStringValue =
                                            GetStringValue<FIELD_ID>(objBearb, FIELD_ID.DURCHMESSER);
                                    SetStringValue<FIELD_ID>(objBearb, FIELD_ID.SENKUNG_DURCHMESSER, newStringValue);
                                    break;
                                // Type 1 reads SENKUNG_TIEFE and writes it back through
                                // SetStringValue. Any index other than 0 or 1 copies nothing but
                                // still runs the refresh and enable steps below.
                                case 1:
                                    newStringValue =
                                          GetStringValue<FIELD_ID>(objBearb, FIELD_ID.SENKUNG_TIEFE);
                                    SetStringValue<FIELD_ID>(objBearb, FIELD_ID.SENKUNG_TIEFE, newStringValue);

                                    break;
                            }

                            // value is non-null only if _senkungTiefe existed and had a value, so
                            // the row is safe to use here. It is refreshed only when its value
                            // differs from the one captured before the copy.
                            if (value != null && !String.Equals(_senkungTiefe.Value, value))
                            {
                                _senkungTiefe.RefreshValue();
                                // For type 0 the refreshed values are derived from the hole
                                // values, so the row is marked unchanged. For any other type it is
                                // marked changed.
                                _senkungTiefe.IsChanged = indi != 0;
                            }

                            if (value2 != null && !String.Equals(_senkungDurchmesser.Value, value2))
                            {
                                _senkungDurchmesser.RefreshValue();
                                _senkungDurchmesser.IsChanged = indi != 0;
                            }

                            // The countersink depth and diameter rows can be edited only when the
                            // type is not 0. Under type 0 their values come from the plain hole
                            // fields.
                            if (_senkungTiefe != null)
                            {
                                _senkungTiefe.Enabled = indi != 0;
                            }
                            if (_senkungDurchmesser != null)
                            {
                                _senkungDurchmesser.Enabled = indi != 0;
                            }

                            if (_senkungCombo != null)
                                _senkungCombo.Image = null;
                        }
                    }
                    break;
            }

        }

        /// <summary>
        /// Enables the linear X/Y division rows for inner contours, or disables them, from the
        /// result of Contelem.InnenKonturenCondition for the given contour name. The tooltip is
        /// hidden first and shown again only for a contour without SPlinz.
        /// </summary>
        private void UpdateInnenkonturenLineare(string name)
        {
            IsToolTipVisible = false;
            if (!String.IsNullOrEmpty(name))
            {
                // Both division rows are used without a null check in every branch, so they must
                // exist before a non-empty name reaches this method.
                EnumConInnenKonturen condition = Contelem.InnenKonturenCondition(_sqlConnect, name, "I");
                switch (condition)
                {
                    // A contour without SPlinz disables both division rows and shows the tooltip.
                    // SPlinz is left as it was.
                    case EnumConInnenKonturen.INSIDE_CONTOURS_WITHOUT_SPLINZ:
                        _innenKonturenLineareTeilungX.Enabled = false;
                        _innenKonturenLineareTeilungY.Enabled = false;
                        IsToolTipVisible = true;
                        break;
                    //X Achse
                    case EnumConInnenKonturen.INSIDE_CONTOURS_WITH_SPLINZ_X:
                        _innenKonturenLineareTeilungX.Enabled = true;
                        _innenKonturenLineareTeilungY.Enabled = true;
                        // The X case stores "1:0" and the Y case below stores "0:1", so the chosen
                        // axis is recorded in _kmsBearb. An enum value not listed here leaves both
                        // rows and SPlinz untouched, with the tooltip hidden.
                        _kmsBearb.SPlinz = "1:0";                      
                        break;
                    //Y Achse 
                    case EnumConInnenKonturen.INSIDE_CONTOURS_WITH_SPLINZ_Y:
                        _innenKonturenLineareTeilungX.Enabled = true;
                        _innenKonturenLineareTeilungY.Enabled = true;
                        _kmsBearb.SPlinz = "0:1";
                        break;
                }
            }
            else
            {
                // An empty or null name disables both rows without asking the database.
                _innenKonturenLineareTeilungX.Enabled = false;
                _innenKonturenLineareTeilungY.Enabled = false;
            }
        }

        /// <summary>
        /// Selects the orientation combo entry by position, so typeInt must be a valid index into
        /// _orientierungCombo.Items.
        /// </summary>
        public void UpdateOrientierung(int typeInt)
        {

            _orientierungCombo.SelectedItem = _orientierungCombo.Items[typeInt];
        }

        /// <summary>
        /// Sends the position index to the start-point helper for the current machining type in
        /// _type. Types without a case here leave all point rows unchanged.
        /// </summary>
        protected void updateStartPunkt(int typeInt)
        {
            // _memorizer is false while the helper writes point values and is set back to true
            // only after the helper returns.
            _memorizer = false;
            switch (_type)
            {
                case BearbeitungType.BOHRLOCH:
                    updateStartPunktBohrloch(typeInt);
                    break;
                case BearbeitungType.LOCHREIHE:
                    updateStartPunktLochreihe(typeInt);
                    break;
                case BearbeitungType.GROOVE2D:
                    updateStartPunktNuten(typeInt);
                    break;
                case BearbeitungType.BEARBGRP2D:
                    updateStartPunktBearbgrp(typeInt);
                    break;
                case BearbeitungType.RECHTECKTASCHE:
                    updateStartPunktRechtecktasche(typeInt);
                    break;
                case BearbeitungType.KREISTASCHE:
                    updateStartPunktKreistasche(typeInt);
                    break;
                case BearbeitungType.SCHLOSSKASTEN:
                    updateStartPunktSchlosskasten(typeInt);
                    break;
                case BearbeitungType.STULP:
                    updateStartPunktStulp(typeInt);
                    break;
                case BearbeitungType.CONTOURPART:
                    updateStartPunktObjekt(typeInt);
                    break;
            }
            _memorizer = true;
        }

        /// <summary>
        /// Position index mapping shared by the single-point helpers: 0 top, 1 start z to "0", 2 to
        /// 5 the side faces X+, X-, Y+ and Y-, 6 the UNI preset. Any other index changes nothing.
        /// </summary>
        private void updateStartPunktKreistasche(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startPunktUNI();
                    break;
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Contour parts use the same index mapping as circular pockets, writing only the start
        /// point rows.
        /// </summary>
        private void updateStartPunktObjekt(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startPunktUNI();
                    break;
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Same single start-point mapping as the pocket and contour helpers above.
        /// </summary>
        private void updateStartPunktStulp(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startPunktUNI();
                    break;
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Same single start-point mapping as the pocket and contour helpers above.
        /// </summary>
        private void updateStartPunktSchlosskasten(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startPunktUNI();
                    break;
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// Same single start-point mapping as the pocket and contour helpers above.
        /// </summary>
        private void updateStartPunktRechtecktasche(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startPunktUNI();
                    break;
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Machining groups use the same single start-point mapping. Only the start point rows are
        /// written.
        /// </summary>
        private void updateStartPunktBearbgrp(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startPunktUNI();
                    break;
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Grooves have a start and an end point, so each index sets both through the startEnd
        /// helpers. Index 1 zeroes both numeric z rows.
        /// </summary>
        private void updateStartPunktNuten(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startEndPunktUNI();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    _endNumPunktz.Value = "0";
                    break;
                case 0:
                    startEndPunktTOP();
                    break;
                case 2:
                    startEndPunktHXP();
                    break;
                case 3:
                    startEndPunktHXN();
                    break;
                case 4:
                    startEndPunktHYP();
                    break;
                case 5:
                    startEndPunktHYN();
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Hole rows use the same start and end mapping as grooves. Only the order of the case
        /// labels differs.
        /// </summary>
        private void updateStartPunktLochreihe(int typeInt)
        {
            switch (typeInt)
            {
                case 6:
                    startEndPunktUNI();
                    break;
                case 0:
                    startEndPunktTOP();
                    break;
                case 1:
                    _startNumPunktz.Value = "0";
                    _endNumPunktz.Value = "0";
                    break;
                case 2:
                    startEndPunktHXP();
                    break;
                case 3:
                    startEndPunktHXN();
                    break;
                case 4:
                    startEndPunktHYP();
                    break;
                case 5:
                    startEndPunktHYN();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Drill holes have no case 6, so the UNI index changes nothing here. Index 1 also zeroes
        /// _startPunktz as well as _startNumPunktz.
        /// </summary>
        private void updateStartPunktBohrloch(int typeInt)
        {
            switch (typeInt)
            {
                case 0:
                    startPunktTOP();
                    break;
                case 1:
                    _startPunktz.Value = "0";
                    _startNumPunktz.Value = "0";
                    break;
                case 2:
                    startPunktHXP();
                    break;
                case 3:
                    startPunktHXN();
                    break;
                case 4:
                    startPunktHYP();
                    break;
                case 5:
                    startPunktHYN();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// In MACHINING mode both numeric z rows get the full _vorgabemasseZ. Otherwise only the
        /// end z rows, _endPunktz and _endNumPunktz, are set to "0".
        /// </summary>
        private void startEndPunktUNI()
        {
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = _vorgabemasseZ.ToString();
                _endNumPunktz.Value = _vorgabemasseZ.ToString();
            }
            else
            {
                _endPunktz.Value = "0";
                _endNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// Top face: both numeric z rows get the full _vorgabemasseZ in MACHINING mode and "0"
        /// otherwise.
        /// </summary>
        private void startEndPunktTOP()
        {
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _endNumPunktz.Value = _vorgabemasseZ.ToString();
                _startNumPunktz.Value = _vorgabemasseZ.ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
                _endNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// X+ side: x is 0 for start and end, and z is half of _vorgabemasseZ when machining. For
        /// example, 18 gives "9" for both z rows.
        /// </summary>
        private void startEndPunktHXP()
        {
            _startNumPunktx.Value = "0";
            _endNumPunktx.Value = "0";
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _endNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
                _endNumPunktz.Value = "0";
            }
        }


        /// <summary>
        /// X- side: x is set to DIMENSION_X for both points, and z follows the same half-height
        /// rule as the X+ side.
        /// </summary>
        private void startEndPunktHXN()
        {
            _startNumPunktx.Value = DIMENSION_X.ToString();
            _endNumPunktx.Value = DIMENSION_X.ToString();
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _endNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
                _endNumPunktz.Value = "0";
            }
        }


        /// <summary>
        /// Y+ side: y is 0 for both points, with z at half of _vorgabemasseZ when machining and "0"
        /// otherwise.
        /// </summary>
        private void startEndPunktHYP()
        {
            _startNumPunkty.Value = "0";
            _endNumPunkty.Value = "0";
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _endNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
                _endNumPunktz.Value = "0";
            }
        }
        /// <summary>
        /// Y- side: y is set to DIMENSION_Y for both points, with the same z rule as the other side
        /// faces.
        /// </summary>
        private void startEndPunktHYN()
        {
            _startNumPunkty.Value = DIMENSION_Y.ToString();
            _endNumPunkty.Value = DIMENSION_Y.ToString();
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _endNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
                _endNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// Single-point UNI uses half of _vorgabemasseZ when machining, while the start/end UNI
        /// variant uses the full value.
        /// </summary>
        private void startPunktUNI()
        {
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// X+ side for one point: x is set to "0", and z is half of _vorgabemasseZ when machining,
        /// for example 18 gives "9". Otherwise z is "0".
        /// </summary>
        private void startPunktHXP()
        {
            _startNumPunktx.Value = "0";
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// Top face for one point: start z is the full _vorgabemasseZ when machining and "0"
        /// otherwise.
        /// </summary>
        private void startPunktTOP()
        {
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = _vorgabemasseZ.ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// X- side for one point: x is set to DIMENSION_X, with z following the half-height rule.
        /// </summary>
        private void startPunktHXN()
        {
            _startNumPunktx.Value = DIMENSION_X.ToString();
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// Y+ side for one point: y is set to "0", with z following the half-height rule.
        /// </summary>
        private void startPunktHYP()
        {
            _startNumPunkty.Value = "0";
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
            }
        }

        /// <summary>
        /// Y- side for one point also writes the non-numeric _startPunkty and _startPunktz rows
        /// next to the numeric ones, both with the same values.
        /// </summary>
        private void startPunktHYN()
        {
            _startNumPunkty.Value = DIMENSION_Y.ToString();
            _startPunkty.Value = DIMENSION_Y.ToString();
            if (_typeBearbeitungen == BearbType.MACHINING)
            {
                _startNumPunktz.Value = (_vorgabemasseZ / 2).ToString();
                _startPunktz.Value = (_vorgabemasseZ / 2).ToString();
            }
            else
            {
                _startNumPunktz.Value = "0";
                _startPunktz.Value = "0";
            }
        }
    }
}
