/*
 * Shows a machining item as an editable property grid and keeps its "Richtung" (direction)
 * selection in step with its orientation and end-point editors, for the OBENSENKRECHTNUT and
 * STIRNLOCHREITE machining types. FillPropertyGrid builds the grid for these two types and defers
 * to the base class for every other type. It then derives the orientation index from the stored
 * Orient_X/Y/Z values and applies the direction that getRichtungComboSelection reads from the
 * item's geometry. Combo reads and writes go through the GetComboBoxValue and SetComboBoxValue
 * overrides. updateOrientierung and updateRichtung then switch the end-point editors on or off.
 * Three shared fields tie this together: _richtungIndex (last chosen direction), _richtungValue
 * (direction derived from geometry) and _notModifyRichtung (set while the code itself changes the
 * selection).
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Bauteile;
using System;
using System.Linq.Expressions;
using WPFFramework;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    /// <summary>
    /// Its controls are created by FillPropertyGridNut or FillPropertyGridLochreihe, so the enable
    /// and disable logic below only works once one of them has run.
    /// </summary>
    public class ExtendedMvkbearbItemViewModel : MvkbearbItemViewModel
    {
        /// <summary>
        /// True only inside UpdateRichtung. The combo overrides test it to tell a selection set by
        /// code from a selection made by the user.
        /// </summary>
        private bool _notModifyRichtung;
        /// <summary>
        /// Direction index the user last chose, or the one passed to UpdateRichtung.
        /// GetComboBoxValue returns it for RICHTUNG when no code-driven update is running.
        /// </summary>
        private int _richtungIndex;
        /// <summary>
        /// Direction derived from geometry: 0 means both X and Y change between start and end, 1
        /// only X, 2 only Y. It stays at its previous value (0 at first) when
        /// getRichtungComboSelection cannot decide.
        /// </summary>
        private int _richtungValue;

        /// <summary>
        /// Kept as a field so that updateOrientierung and UpdateRichtung can enable it, disable it
        /// or set its selection after the grid has been built.
        /// </summary>
        private ComboBoxPropertyViewModel _richtungCombo;

        public ExtendedMvkbearbItemViewModel(IBearbeitung kmsBearb, BearbeitungType type,
            float vorgabemasseX, float vorgabemasseY,
            float vorgabemasseZ, bool newItem)
                : base(kmsBearb, type, vorgabemasseX, vorgabemasseY, vorgabemasseZ, newItem)
        {
            // Runs after the base constructor, so it reads the item as the base class left it.
            _richtungIndex = getRichtungComboSelection();
            // -1 means "no preset Z". For example, vorgabemasseZ = 19 gives Deepnes 9.5 and
            // Insert_Z 19.
            if (vorgabemasseZ != -1)
            {
                _vorgabemasseZ = vorgabemasseZ;
                _kmsBearb.Deepnes = vorgabemasseZ / 2.0f;
                _kmsBearb.Insert_Z = vorgabemasseZ;
            }
            // Builds the grid only after the Z preset is applied, so the controls show the updated
            // depth and insert values.
            FillPropertyGrid("");
            // _memorizer is set only after the grid is filled, once the controls show the loaded
            // values.
            _memorizer = true;
            if (newItem)
            {
                // A new item starts with no pending change. An existing item is marked as changed.
                SetChange(false);
            }
            else
            {
                DataChanged = true;
            }
        }

        /// <summary>
        /// Same as the constructor above, but without a Z preset.
        /// </summary>
        public ExtendedMvkbearbItemViewModel(IBearbeitung kmsBearb, BearbeitungType type, bool newItem)
            : base(kmsBearb, type, newItem)
        {
            _richtungIndex = getRichtungComboSelection();
            FillPropertyGrid("");
            _memorizer = true;
            if (newItem)
            {
                SetChange(false);
            }
            else
            {
                DataChanged = true;
            }
        }

        /// <summary>
        /// Layout for the OBENSENKRECHTNUT type: orientation group, linear-division checkbox, start
        /// and end points, depth, width, edge profile, direction, machining, end shape and grid
        /// reference.
        /// </summary>
        protected override void FillPropertyGridNut()
        {
            // Parameter: Orientierung.
            Properties.Add(FillGroupPropertyOrientierung());

            // Lineare Teilung
            _lineareTeilungCheckBox = CreateCheckBox(5266, "Lineare Teilung", FIELD_ID.BEARBEITUNGEN_LD, _kmsBearb);
            // The checkbox is kept in a field so that InitilizeLineareTeilung and
            // UpdateLineareTeilung, called later in FillPropertyGrid, can reach it.
            Properties.Add(_lineareTeilungCheckBox);

            // Startpunkt x.
            _startPunktx = CreateFavoriteVarEditableComboBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            // Each point gets an editable combo for a variable or favourite value, and a numeric
            // box created below. Both get the same label plus a short axis tag.
            _startPunktx.Label += string.Format(" {0}", Translate(9446, "[SX]"));
            // Startpunkt y.

            _startPunkty = CreateFavoriteVarEditableComboBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _startPunkty.Label += string.Format(" {0}", Translate(9447, "[SY]"));


            // Startpunkt z.
            _startPunktz = CreateFavoriteVarEditableComboBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _startPunktz.Label += string.Format(" {0}", Translate(9448, "[SZ]"));

            // Endpunkt x.
            _endPunktx = CreateFavoriteVarEditableComboBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _endPunktx.Label += string.Format(" {0}", Translate(9452, "[EX]"));

            // Endpunkt y.
            _endPunkty = CreateFavoriteVarEditableComboBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _endPunkty.Label += string.Format(" {0}", Translate(9453, "[EY]"));

            // Endpunkt z.
            _endPunktz = CreateFavoriteVarEditableComboBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _endPunktz.Label += string.Format(" {0}", Translate(9454, "[EZ]"));

            // Numeric counterparts of the six point combos, bound to the *_NUM fields.
            _startNumPunktx = CreateNumTextBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X_NUM, _kmsBearb);
            _startNumPunktx.Label += string.Format(" {0}", Translate(9446, "[SX]"));
            // Startpunkt y.

            _startNumPunkty = CreateNumTextBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y_NUM, _kmsBearb);
            _startNumPunkty.Label += string.Format(" {0}", Translate(9447, "[SY]"));


            // Startpunkt z.
            _startNumPunktz = CreateNumTextBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z_NUM, _kmsBearb);
            _startNumPunktz.Label += string.Format(" {0}", Translate(9448, "[SZ]"));

            // Endpunkt x.
            _endNumPunktx = CreateNumTextBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X_NUM, _kmsBearb);
            _endNumPunktx.Label += string.Format(" {0}", Translate(9452, "[EX]"));

            // Endpunkt y.
            _endNumPunkty = CreateNumTextBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y_NUM, _kmsBearb);
            _endNumPunkty.Label += string.Format(" {0}", Translate(9453, "[EY]"));

            // Endpunkt z.
            _endNumPunktz = CreateNumTextBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z_NUM, _kmsBearb);
            _endNumPunktz.Label += string.Format(" {0}", Translate(9454, "[EZ]"));

            //Add Controls
            Properties.Add(_startPunktx);
            // Combos and numeric boxes are added in pairs, start X to Z and then end X to Z, so
            // each numeric box appears directly under its combo.
            Properties.Add(_startNumPunktx);
            Properties.Add(_startPunkty);
            Properties.Add(_startNumPunkty);
            Properties.Add(_startPunktz);
            Properties.Add(_startNumPunktz);

            Properties.Add(_endPunktx);
            Properties.Add(_endNumPunktx);
            Properties.Add(_endPunkty);
            Properties.Add(_endNumPunkty);
            Properties.Add(_endPunktz);
            Properties.Add(_endNumPunktz);

            // Tiefe [T].
            NumVarTextBoxPropertyViewModel tiefe = CreateNumVarTextBox(9532, "Tiefe", FIELD_ID.TIEFE, _kmsBearb);
            // The depth label gets the "[T]" tag.
            tiefe.Label += string.Format(" {0}", Translate(9449, "[T]"));
            Properties.Add(tiefe);

            //KANTENPROFIL[B]
            NumTextBoxPropertyViewModel kantenProfil = CreateNumTextBox(11321, "Breite [B]", FIELD_ID.BREITE, _kmsBearb);
            // This box is bound to FIELD_ID.BREITE and gets the "[B]" tag, although the comment
            // above it says "KANTENPROFIL".
            kantenProfil.Label += string.Format(" {0}", Translate(9455, "[B]"));
            Properties.Add(kantenProfil);

            //Add Control
            Properties.Add(CreateFavoriteEditableComboBox(9501, "Kantenprofil", FIELD_ID.KANTENPROFIL, _kmsBearb, EnumShare.FavoriteListType.NUT_KANTENPROFIL));

            //Add Control
            _richtungCombo = CreateComboBox(5100, "Richtung", FIELD_ID.RICHTUNG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RICHTUNG));

            // The direction combo is filled from the BEARBEITUNG_RICHTUNG list. Its item positions
            // are the indices used by UpdateRichtung and updateRichtung.
            Properties.Add(_richtungCombo);

            // Bearbeitung [Bearbeitung].
            _bearbeitungCombo = CreateComboBox(9371, "Bearbeitung", FIELD_ID.BEARBEITUNG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_NUTEN));
            // The machining, end-shape and grid-reference combos are stored in inherited fields.
            Properties.Add(_bearbeitungCombo);

            // Endform.
            _endformCombo = CreateComboBox(11521, "Endenform", FIELD_ID.ENDFORM, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ENDFORM));
            Properties.Add(_endformCombo);


            // Rasterbezug.
            _rasterbezugCombo = CreateComboBox(11525, "Rasterbezug", FIELD_ID.RASTERBEZUG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG));
            Properties.Add(_rasterbezugCombo);
        }

        /// <summary>
        /// Layout for the STIRNLOCHREITE type. It has no orientation group, and adds diameter and
        /// raster in place of width, edge profile, machining and end shape.
        /// </summary>
        protected override void FillPropertyGridLochreihe()
        {
            // Lineare Teilung
            _lineareTeilungCheckBox = CreateCheckBox(5266, "Lineare Teilung", FIELD_ID.BEARBEITUNGEN_LD, _kmsBearb);
            // Start and end point controls are built the same way as in FillPropertyGridNut, and
            // also use the NUT_JOINT favourite list.
            Properties.Add(_lineareTeilungCheckBox);

            // Startpunkt x.
            _startPunktx = CreateFavoriteVarEditableComboBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _startPunktx.Label += string.Format(" {0}", Translate(9446, "[SX]"));
            // Startpunkt y.

            _startPunkty = CreateFavoriteVarEditableComboBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _startPunkty.Label += string.Format(" {0}", Translate(9447, "[SY]"));

            // Startpunkt z.
            _startPunktz = CreateFavoriteVarEditableComboBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _startPunktz.Label += string.Format(" {0}", Translate(9448, "[SZ]"));

            // Endpunkt x.
            _endPunktx = CreateFavoriteVarEditableComboBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _endPunktx.Label += string.Format(" {0}", Translate(9452, "[EX]"));

            // Endpunkt y.
            _endPunkty = CreateFavoriteVarEditableComboBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _endPunkty.Label += string.Format(" {0}", Translate(9453, "[EY]"));

            // Endpunkt z.
            _endPunktz = CreateFavoriteVarEditableComboBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z, _kmsBearb, EnumShare.FavoriteListType.NUT_JOINT);
            _endPunktz.Label += string.Format(" {0}", Translate(9454, "[EZ]"));

            // These numeric boxes must exist before FillPropertyGrid calls updateRichtung, which
            // sets their Enabled state.
            _startNumPunktx = CreateNumTextBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X_NUM, _kmsBearb);
            _startNumPunktx.Label += string.Format(" {0}", Translate(9446, "[SX]"));
            // Startpunkt y.

            _startNumPunkty = CreateNumTextBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y_NUM, _kmsBearb);
            _startNumPunkty.Label += string.Format(" {0}", Translate(9447, "[SY]"));

            // Startpunkt z.
            _startNumPunktz = CreateNumTextBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z_NUM, _kmsBearb);
            _startNumPunktz.Label += string.Format(" {0}", Translate(9448, "[SZ]"));

            // Endpunkt x.
            _endNumPunktx = CreateNumTextBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X_NUM, _kmsBearb);
            _endNumPunktx.Label += string.Format(" {0}", Translate(9452, "[EX]"));

            // Endpunkt y.
            _endNumPunkty = CreateNumTextBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y_NUM, _kmsBearb);
            _endNumPunkty.Label += string.Format(" {0}", Translate(9453, "[EY]"));

            // Endpunkt z.
            _endNumPunktz = CreateNumTextBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z_NUM, _kmsBearb);
            _endNumPunktz.Label += string.Format(" {0}", Translate(9454, "[EZ]"));

            // Added in the same combo and numeric pairs as for the Nut layout.
            Properties.Add(_startPunktx);
            Properties.Add(_startNumPunktx);
            Properties.Add(_startPunkty);
            Properties.Add(_startNumPunkty);
            Properties.Add(_startPunktz);
            Properties.Add(_startNumPunktz);

            Properties.Add(_endPunktx);
            Properties.Add(_endNumPunktx);
            Properties.Add(_endPunkty);
            Properties.Add(_endNumPunkty);
            Properties.Add(_endPunktz);
            Properties.Add(_endNumPunktz);
            // Tiefe [T].
            NumVarTextBoxPropertyViewModel tiefe = CreateNumVarTextBox(9532, "Tiefe", FIELD_ID.TIEFE, _kmsBearb);
            tiefe.Label += string.Format(" {0}", Translate(9449, "[T]"));
            Properties.Add(tiefe);

            // Durchmesser [Dia].
            NumVarTextBoxPropertyViewModel durchmesser = CreateNumVarTextBox(9533, "Durchmesser", FIELD_ID.DURCHMESSER, _kmsBearb);
            // The diameter label gets the "[DIA]" tag.
            durchmesser.Label += string.Format(" {0}", Translate(9450, "[DIA]"));
            Properties.Add(durchmesser);

            // Raster [RST].
            NumTextBoxPropertyViewModel raster = CreateNumTextBox(9163, "Raster", FIELD_ID.RASTER, _kmsBearb);
            // Here the brackets sit outside the translated text, so the label ends in "[" +
            // translation + "]".
            raster.Label += string.Format(" [{0}]", Translate(11531, "RST"));
            Properties.Add(raster);

            // The direction combo is stored in the same field as in the Nut layout, so the
            // direction logic works unchanged for both types.
            _richtungCombo = CreateComboBox(5100, "Richtung", FIELD_ID.RICHTUNG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RICHTUNG));
            Properties.Add(_richtungCombo);

            // Rasterbezug.
            _rasterbezugCombo = CreateComboBox(11525, "Rasterbezug", FIELD_ID.RASTERBEZUG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG));
            Properties.Add(_rasterbezugCombo);
        }

        /// <summary>
        /// Supplies the value a combo shows for a field. Only RICHTUNG is handled here; every other
        /// field goes to the base class.
        /// </summary>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            FIELD_ID? fieldType = type as FIELD_ID?;

            // Accepts only a FIELD_ID key on an IBearbeitung item. Any other combination throws
            // NotSupportedException.
            if (fieldType == null || !(fields is IBearbeitung))
            {
                throw new NotSupportedException();
            }

            var kmsBearb = fields as IBearbeitung;
            object result = null;

            switch (fieldType)
            {
                case FIELD_ID.RICHTUNG:
                    // Normally the user's last choice is shown. While UpdateRichtung is running,
                    // the direction is recomputed from the item's geometry instead.
                    if (!_notModifyRichtung)
                    {
                        result = _richtungIndex;
                    }
                    else
                    {
                        result = getRichtungComboSelection();
                    }
                    break;

                default:
                    // Every field except RICHTUNG uses the base lookup.
                    result = base.GetComboBoxValue(fields, type);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Writes a combo selection through the base class, then updates the end-point editors when
        /// the orientation or direction has changed.
        /// </summary>
        protected override void SetComboBoxValue<T>(IimosData fields, T type, imos.Data.Model.Basisdaten.DataListElement newValue)
        {
            // The base write runs before the type check below, so the value is stored first.
            base.SetComboBoxValue(fields, type, newValue);

            FIELD_ID? fieldType = type as FIELD_ID?;

            if (fieldType == null || !(fields is IBearbeitung))
            {
                throw new NotSupportedException();
            }

            var kmsBearb = fields as IBearbeitung;

            switch (fieldType)
            {
                // After an orientation change, the stored direction is applied again so that the
                // end-point editors fit the new orientation.
                case FIELD_ID.ORIENTIERUNG:
                    updateRichtung(_richtungIndex);
                    break;
                case FIELD_ID.RICHTUNG:
                    // A user selection is remembered and applied. During UpdateRichtung,
                    // _richtungIndex has already been set, so the new index is only applied to the
                    // editors.
                    if (!_notModifyRichtung)
                    {
                        _richtungIndex = newValue.Index;
                        updateRichtung(_richtungIndex);
                    }
                    else
                    {
                        updateRichtung(newValue.Index);
                    }
                    // The direction combo is null until one of the Fill methods has created it,
                    // hence the check before clearing its image.
                    if (_richtungCombo != null)
                    {
                        _richtungCombo.Image = null;                        
                    }
                    break;
            }
        }

        /// <summary>
        /// For both supported types the order matters. The grid must exist first, then the
        /// orientation index is read from the data, and only then is the direction applied, because
        /// updateRichtung reads _orientierungIndex and the end-point controls.
        /// </summary>
        public override void FillPropertyGrid(string name)
        {
            switch (_type)
            {
                //Nut
                case BearbeitungType.OBENSENKRECHTNUT:
                    //Nut
                    FillPropertyGridNut();
                    // Turns the stored orientation vector into the orientation index that
                    // updateRichtung checks.
                    _orientierungIndex = (int)OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z);
                    updateRichtung(getRichtungComboSelection());
                    //Linereare Teilung
                    InitilizeLineareTeilung();
                    // The linear-division state is set up after the direction, so it has the last
                    // say on the controls it touches.
                    UpdateLineareTeilung(_lineareTeilung);
                    break;
                //Lochreihe
                case BearbeitungType.STIRNLOCHREITE:
                    //Lochreihe
                    FillPropertyGridLochreihe();
                    _orientierungIndex = (int)OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z);
                    updateRichtung(getRichtungComboSelection());
                    //Linereare Teilung
                    InitilizeLineareTeilung();
                    UpdateLineareTeilung(_lineareTeilung);
                    break;
                default:
                    // Any other machining type uses the base grid, and none of this class's
                    // direction handling applies.
                    base.FillPropertyGrid(name);
                    break;

            }
        }

        /// <summary>
        /// Derives the direction from the item's start and end points, but only when none of
        /// SPlinx, EPlinx, SPliny and EPliny is set. If _kmsBearb is null or one of them is set,
        /// the last _richtungValue is returned unchanged.
        /// </summary>
        private int getRichtungComboSelection()
        {
            if (_kmsBearb != null && (string.IsNullOrEmpty(_kmsBearb.SPlinx) && string.IsNullOrEmpty(_kmsBearb.EPlinx) &&
                string.IsNullOrEmpty(_kmsBearb.SPliny) && string.IsNullOrEmpty(_kmsBearb.EPliny)))
            {
                // For example, start (0,0) and end (100,50) give 0; start (0,0) and end (100,0)
                // give 1; start (0,0) and end (0,50) give 2.
                if (_kmsBearb.Insert_X != _kmsBearb.End_Pt_X && _kmsBearb.Insert_Y != _kmsBearb.End_Pt_Y)
                {
                    _richtungValue = 0;
                }
                else
                {
                    if (_kmsBearb.Insert_X != _kmsBearb.End_Pt_X)
                    {
                        _richtungValue = 1;
                    }
                    else
                    {
                        // If start and end have the same X and Y, no branch matches and the
                        // previous value is kept.
                        if (_kmsBearb.Insert_Y != _kmsBearb.End_Pt_Y)
                        {
                            _richtungValue = 2;
                        }
                    }
                }
            }

            return _richtungValue;
        }


        /// <summary>
        /// Applies an orientation index. It writes the matching orientation vector into the item
        /// and its three text boxes, then switches the direction combo and the end-point editors
        /// for the two supported types.
        /// </summary>
        protected override void updateOrientierung(int typeInt)
        {
            var newType = (OrientierungTransform.OrientierungType)typeInt;

            //Get XYZ into orienterung        
            var xyz = OrientierungTransform.ConvertOrienterungIntoXYZ(_type, newType);
            // If there is no conversion for this type and orientation, the last vector that was
            // applied is used again.
            if (xyz == null)
            {
                xyz = _orientierungPunkte;
            }

            // Each axis is written to the data first and then shown, converted to text, in its
            // editor.
            _kmsBearb.Orient_X = xyz.OrientierungX;
            _orientierungX.Value = DataFieldConverter.ConvertToString(_kmsBearb.Orient_X);

            _kmsBearb.Orient_Y = xyz.OrientierungY;
            _orientierungY.Value = DataFieldConverter.ConvertToString(_kmsBearb.Orient_Y);

            _kmsBearb.Orient_Z = xyz.OrientierungZ;
            _orientierungZ.Value = DataFieldConverter.ConvertToString(_kmsBearb.Orient_Z);

            // Stored so that updateRichtung and FillPropertyGrid see the new orientation.
            _orientierungIndex = typeInt;

            switch (_type)
            {
                // For orientations 0, 1 and 6 only the direction combo is enabled. Which end
                // points can be edited is then up to updateRichtung.
                case BearbeitungType.OBENSENKRECHTNUT:
                    switch (typeInt)
                    {
                        // Horizontal;
                        case 0:
                            // fall through
                        case 1:
                            // fall through
                        case 6:
                            _richtungCombo.Enabled = true;
                            break;

                        // Vertikal
                        case 2:
                            // fall through
                        case 3:
                            // For orientations 2 and 3 the direction is fixed, and only end Y can
                            // be edited, in both the combo and the numeric box.
                            _richtungCombo.Enabled = false;
                            _endNumPunktx.Enabled = false;
                            _endNumPunkty.Enabled = true;
                            _endNumPunktz.Enabled = false;
                            _endPunktx.Enabled = false;
                            _endPunkty.Enabled = true;
                            _endPunktz.Enabled = false;
                            break;

                        // Frontal.
                        case 4:
                            // fall through
                        case 5:
                            // For orientations 4 and 5 only end X can be edited.
                            _richtungCombo.Enabled = false;
                            _endNumPunktx.Enabled = true;
                            _endNumPunkty.Enabled = false;
                            _endNumPunktz.Enabled = false;
                            _endPunktx.Enabled = true;
                            _endPunkty.Enabled = false;
                            _endPunktz.Enabled = false;
                            break;
                    }
                    break;
                // Uses the same rules as the Nut branch. Other machining types, and orientation
                // indices outside 0 to 6, leave every control as it was.
                case BearbeitungType.STIRNLOCHREITE:
                    switch (typeInt)
                    {
                        // Horizontal;
                        case 0:
                            // fall through
                        case 1:
                            // fall through
                        case 6:
                            _richtungCombo.Enabled = true;
                            break;

                        // Vertikal
                        case 2:
                            // fall through
                        case 3:
                            _richtungCombo.Enabled = false;
                            _endNumPunktx.Enabled = false;
                            _endNumPunkty.Enabled = true;
                            _endNumPunktz.Enabled = false;
                            _endPunktx.Enabled = false;
                            _endPunkty.Enabled = true;
                            _endPunktz.Enabled = false;
                            break;

                        // Frontal.
                        case 4:
                            // fall through
                        case 5:
                            _richtungCombo.Enabled = false;
                            _endNumPunktx.Enabled = true;
                            _endNumPunkty.Enabled = false;
                            _endNumPunktz.Enabled = false;
                            _endPunktx.Enabled = true;
                            _endPunkty.Enabled = false;
                            _endPunktz.Enabled = false;
                            break;
                    }
                    break;
            }

            // Visibility, start-point handling and the change notification run after the enabled
            // states are set.
            updateOrientierungVisuality(typeInt);
            updateStartPunkt(typeInt);
            OnPropertyChanged(() => Orienterung);

            // Remembers the vector that was applied as the fallback for the next orientation that
            // has no conversion.
            if (xyz != null)
            {
                _orientierungPunkte = xyz;
            }
        }

        /// <summary>
        /// Sets the direction from code. The flag makes any combo callbacks that run during the
        /// selection change take their code-driven branches. value must be a valid index into the
        /// combo's Items.
        /// </summary>
        public override void UpdateRichtung(int value)
        {
            _notModifyRichtung = true;
            _richtungIndex = value;
            _richtungCombo.SelectedItem = _richtungCombo.Items[value];
            // Cleared again right away, so later user selections are remembered in _richtungIndex.
            _notModifyRichtung = false;
        }

        /// <summary>
        /// Switches the end-point editors for a direction index. It acts only for the two supported
        /// types and only for orientations 0, 1 and 6; other cases change nothing.
        /// </summary>
        private void updateRichtung(int value)
        {
            if (_type == BearbeitungType.STIRNLOCHREITE || _type == BearbeitungType.OBENSENKRECHTNUT)
            {
                // End Z can be edited only when the orientation index is 6. For example,
                // orientation 1 with direction 2 leaves end X off, end Y on and end Z off.
                if (_orientierungIndex == 6 || _orientierungIndex == 0 || _orientierungIndex == 1)
                {
                    switch (value)
                    {
                        case 0:
                            _endNumPunktx.Enabled = true;
                            _endNumPunkty.Enabled = true;
                            _endNumPunktz.Enabled = _orientierungIndex == 6;
                            _endPunktx.Enabled = true;
                            _endPunkty.Enabled = true;
                            _endPunktz.Enabled = _orientierungIndex == 6;
                            break;
                        case 1:
                            _endNumPunktx.Enabled = true;
                            _endNumPunkty.Enabled = false;
                            _endNumPunktz.Enabled = _orientierungIndex == 6;
                            _endPunktx.Enabled = true;
                            _endPunkty.Enabled = false;
                            _endPunktz.Enabled = _orientierungIndex == 6;
                            break;
                        case 2:
                            _endNumPunktx.Enabled = false;
                            _endNumPunkty.Enabled = true;
                            _endNumPunktz.Enabled = _orientierungIndex == 6;
                            _endPunktx.Enabled = false;
                            _endPunkty.Enabled = true;
                            _endPunktz.Enabled = _orientierungIndex == 6;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Rakel and Umleimung get _richtungValue, the direction derived from geometry, not the
        /// user's last choice. All other control types get the base value.
        /// </summary>
        protected override int getValue(BearbeitungInteractiveControlsType typeControl)
        {
            // Every branch of the switch overwrites this starting value.
            int result = -1;

            switch (typeControl)
            {
                case BearbeitungInteractiveControlsType.Rakel:
                    // fall through
                case BearbeitungInteractiveControlsType.Umleimung:
                    result = _richtungValue;
                    break;
                default:
                    result = base.getValue(typeControl);
                    break;
            }

            return result;
        }
    }
}
