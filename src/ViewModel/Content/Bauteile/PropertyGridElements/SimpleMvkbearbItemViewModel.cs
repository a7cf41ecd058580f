/*
 * Builds and drives a property grid for one IBearbeitung item, with every editor bound to a
 * FIELD_ID of the shared _kmsBearb object. Both constructors fill the grid first, then set
 * _memorizer and the change state, which differs for new and existing items. FillPropertyGridNut
 * and FillPropertyGridLochreihe each add the same orientation, start-point and end-point editors,
 * then a layout-specific tail of size and option editors. updateOrientierung later turns a chosen
 * orientation index into an X/Y/Z vector, writes it to _kmsBearb and the three orientation text
 * boxes, and keeps the last vector in _orientierungPunkte as a fallback for the next call.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Bauteile;
using WPFFramework.HelperClassen;
using EnumShare;
using System;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    /// <summary>
    /// Specialises MvkbearbItemViewModel by overriding the two grid layouts and the orientation
    /// update; the fields it assigns are shared with the base class.
    /// </summary>
    public class SimpleMvkbearbItemViewModel : MvkbearbItemViewModel
    {
        #region Constructor

        /// <summary>
        /// Passes the vorgabemasse X/Y/Z values and the other arguments unchanged to the base
        /// constructor, then runs the same setup as the shorter overload.
        /// </summary>
        public SimpleMvkbearbItemViewModel(IBearbeitung kmsBearb, BearbeitungType type, float vorgabemasseX, float vorgabemasseY, float vorgabemasseZ, bool newItem) : base(kmsBearb, type, vorgabemasseX, vorgabemasseY, vorgabemasseZ, newItem)
        {
            // The grid is built before _memorizer is set, so any code that runs while the editors
            // are created still sees the earlier value of _memorizer.
            FillPropertyGrid("");

            _memorizer = true;

            // A new item has its change state set with SetChange(false), while an existing item is
            // marked with DataChanged = true instead.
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
        /// Same sequence as the first constructor, but uses the base overload that takes no
        /// vorgabemasse values.
        /// </summary>
        public SimpleMvkbearbItemViewModel(IBearbeitung kmsBearb, BearbeitungType type, bool newItem) : base(kmsBearb, type, newItem)
        {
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

        #endregion

        #region FillPropertyGrid (fill the property list)

        protected override void FillPropertyGridNut()
        {
            // The orientation combo takes its entries from the BEARBEITUNG_ORIENTIERUNG data list
            // and is kept in a field so updateOrientierung and the base class can reach it after
            // the grid is built.
            _orientierungCombo = CreateComboBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG,
                _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG));
            
            // Each label is the translated name followed by a translated short tag in brackets, so
            // one editor reads as "name [tag]".
            _orientierungCombo.Label += $" {Translate(9451, "[OR]")}";
            Properties.Add(_orientierungCombo);

            // These three boxes share text id 9355 and differ only by the appended axis letter;
            // they are the boxes updateOrientierung rewrites. Unlike the point editors below, they
            // are created without an INTEGER conversion type.
            _orientierungX = CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_X, _kmsBearb);
            _orientierungX.Label += $" X";

            _orientierungY = CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_Y, _kmsBearb);
            _orientierungY.Label += $" Y";

            _orientierungZ = CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_Z, _kmsBearb);
            _orientierungZ.Label += $" Z";

            Properties.Add(_orientierungX);
            Properties.Add(_orientierungY);
            Properties.Add(_orientierungZ);

            // An EmptyPropertyViewModel is placed between groups, here ending the orientation
            // block before the linear division checkbox.
            Properties.Add(new EmptyPropertyViewModel());

            _lineareTeilungCheckBox = CreateCheckBox(5266, "Lineare Teilung", FIELD_ID.BEARBEITUNGEN_LD, _kmsBearb);
            Properties.Add(_lineareTeilungCheckBox);

            // Each start and end coordinate gets two editors: this expression combo on the
            // START_/END_ field with GeneralExpression favourites, and an INTEGER number box on
            // the matching _NUM field further down. Both use the same text id and tag.
            _startPunktx = CreateFavoriteVarEditableComboBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X, _kmsBearb, FavoriteListType.GeneralExpression);
            _startPunktx.Label += $" {Translate(9446, "[SX]")}";
            // The lambda reads the field when it is called, not when it is created, so copying a
            // value is allowed only while this editor is visible.
            _startPunktx.CopyValueEnabledFunc = () => { return _startPunktx.IsVisible; };

            _startPunkty = CreateFavoriteVarEditableComboBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y, _kmsBearb, FavoriteListType.GeneralExpression);
            _startPunkty.Label += $" {Translate(9447, "[SY]")}";
            _startPunkty.CopyValueEnabledFunc = () => { return _startPunkty.IsVisible; };

            _startPunktz = CreateFavoriteVarEditableComboBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z, 
                _kmsBearb, FavoriteListType.GeneralExpression);
            _startPunktz.Label += $" {Translate(9448, "[SZ]")}";
            _startPunktz.CopyValueEnabledFunc = () => { return _startPunktz.IsVisible; };

            _endPunktx = CreateFavoriteVarEditableComboBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X, 
                _kmsBearb, FavoriteListType.GeneralExpression);
            _endPunktx.Label += $" {Translate(9452, "[EX]")}";
            _endPunktx.CopyValueEnabledFunc = () => { return _endPunktx.IsVisible; };
            
            _endPunkty = CreateFavoriteVarEditableComboBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y, 
                _kmsBearb, FavoriteListType.GeneralExpression);
            _endPunkty.Label += $" {Translate(9453, "[EY]")}";
            _endPunkty.CopyValueEnabledFunc = () => { return _endPunkty.IsVisible; };
            
            _endPunktz = CreateFavoriteVarEditableComboBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z, 
                _kmsBearb, FavoriteListType.GeneralExpression);
            _endPunktz.Label += $" {Translate(9454, "[EZ]")}";
            _endPunktz.CopyValueEnabledFunc = () => { return _endPunktz.IsVisible; };

            // The numeric twins are integer boxes on separate _NUM fields. Their
            // CopyValueEnabledFunc also follows their own visibility, so only the editor that is
            // currently shown offers copying.
            _startNumPunktx = CreateNumTextBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _startNumPunktx.Label += $" {Translate(9446, "[SX]")}";
            _startNumPunktx.CopyValueEnabledFunc = () => { return _startNumPunktx.IsVisible; };

            _startNumPunkty = CreateNumTextBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _startNumPunkty.Label += $" {Translate(9447, "[SY]")}";
            _startNumPunkty.CopyValueEnabledFunc = () => { return _startNumPunkty.IsVisible; };

            _startNumPunktz = CreateNumTextBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _startNumPunktz.Label += $" {Translate(9448, "[SZ]")}";
            _startNumPunktz.CopyValueEnabledFunc = () => { return _startNumPunktz.IsVisible; };

            _endNumPunktx = CreateNumTextBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _endNumPunktx.Label += $" {Translate(9452, "[EX]")}";
            _endNumPunktx.CopyValueEnabledFunc = () => { return _endNumPunktx.IsVisible; };

            _endNumPunkty = CreateNumTextBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _endNumPunkty.Label += $" {Translate(9453, "[EY]")}";
            _endNumPunkty.CopyValueEnabledFunc = () => { return _endNumPunkty.IsVisible; };

            _endNumPunktz = CreateNumTextBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _endNumPunktz.Label += $" {Translate(9454, "[EZ]")}";
            _endNumPunktz.CopyValueEnabledFunc = () => { return _endNumPunktz.IsVisible; };

            // Each expression editor is added right before its numeric twin, so the grid order is
            // start x, y, z, then end x, y, z, with both forms of a coordinate next to each other.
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

            Properties.Add(new EmptyPropertyViewModel());
            
            // Depth is a variable-capable number box (CreateNumVarTextBox), whereas width below is
            // a plain number box; neither is stored in a field, so after this method they can only
            // be reached through Properties.
            var tiefe = CreateNumVarTextBox(9532, "Tiefe", FIELD_ID.TIEFE, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            tiefe.Label += $" {Translate(9449, "[T]")}";
            Properties.Add(tiefe);

            var breite = CreateNumTextBox(11321, "Breite [B]", FIELD_ID.BREITE, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            breite.Label += $" {Translate(9455, "[B]")}";
            Properties.Add(breite);

            // The edge profile offers the Deckprofile favourites, and the machining combo lists
            // the BEARBEITUNG_NUTEN entries.
            Properties.Add(CreateFavoriteEditableComboBox(9501, "Kantenprofil", FIELD_ID.KANTENPROFIL, _kmsBearb, EnumShare.FavoriteListType.Deckprofile));
            Properties.Add(CreateComboBox(9371, "Bearbeitung", FIELD_ID.BEARBEITUNG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_NUTEN)));
            // Of the combos in this tail, only the end form combo is kept in a field; the others
            // exist only inside Properties.
            _endformCombo = CreateComboBox(11521, "Endenform", FIELD_ID.ENDFORM, _kmsBearb,
                _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ENDFORM));

            Properties.Add(_endformCombo);
            // Rasterbezug closes the Nut layout and is also the last editor of the Lochreihe
            // layout.
            Properties.Add(CreateComboBox(11525, "Rasterbezug", FIELD_ID.RASTERBEZUG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG)));
        }

        /// <summary>
        /// Repeats the Nut layout up to the depth editor, then adds diameter, Raster and
        /// Rasterbezug. It adds no width, edge profile, machining or end form editors and does not
        /// assign _endformCombo, so that field keeps whatever value it already had.
        /// </summary>
        protected override void FillPropertyGridLochreihe()
        {
            _orientierungCombo = CreateComboBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG,
                _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG));

            _orientierungCombo.Label += $" {Translate(9451, "[OR]")}";
            Properties.Add(_orientierungCombo);

            _orientierungX = CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_X, _kmsBearb);
            _orientierungX.Label += $" X";

            _orientierungY = CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_Y, _kmsBearb);
            _orientierungY.Label += $" Y";

            _orientierungZ = CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_Z, _kmsBearb);
            _orientierungZ.Label += $" Z";

            Properties.Add(_orientierungX);
            Properties.Add(_orientierungY);
            Properties.Add(_orientierungZ);

            Properties.Add(new EmptyPropertyViewModel());

            _lineareTeilungCheckBox = CreateCheckBox(5266, "Lineare Teilung", FIELD_ID.BEARBEITUNGEN_LD, _kmsBearb);
            Properties.Add(_lineareTeilungCheckBox);

            _startPunktx = CreateFavoriteVarEditableComboBox(9506, "Startpunkt x", 
                FIELD_ID.START_PUNKT_X, _kmsBearb, FavoriteListType.GeneralExpression);
            _startPunktx.Label += $" {Translate(9446, "[SX]")}";
            _startPunktx.CopyValueEnabledFunc = () => { return _startPunktx.IsVisible; };

            _startPunkty = CreateFavoriteVarEditableComboBox(9507, "Startpunkt y", 
                FIELD_ID.START_PUNKT_Y, _kmsBearb, FavoriteListType.GeneralExpression);
            _startPunkty.Label += $" {Translate(9447, "[SY]")}";
            _startPunkty.CopyValueEnabledFunc = () => { return _startPunkty.IsVisible; };

            _startPunktz = CreateFavoriteVarEditableComboBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z, 
                _kmsBearb, FavoriteListType.GeneralExpression);
            _startPunktz.Label += $" {Translate(9448, "[SZ]")}";
            _startPunktz.CopyValueEnabledFunc = () => { return _startPunktz.IsVisible; };

            _endPunktx = CreateFavoriteVarEditableComboBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X,
                _kmsBearb, FavoriteListType.GeneralExpression);
            _endPunktx.Label += $" {Translate(9452, "[EX]")}";
            _endPunktx.CopyValueEnabledFunc = () => { return _endPunktx.IsVisible; };

            _endPunkty = CreateFavoriteVarEditableComboBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y,
                _kmsBearb, FavoriteListType.GeneralExpression);
            _endPunkty.Label += $" {Translate(9453, "[EY]")}";
            _endPunkty.CopyValueEnabledFunc = () => { return _endPunkty.IsVisible; };

            _endPunktz = CreateFavoriteVarEditableComboBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z, 
                _kmsBearb, FavoriteListType.GeneralExpression);
            _endPunktz.Label += $" {Translate(9454, "[EZ]")}";
            _endPunktz.CopyValueEnabledFunc = () => { return _endPunktz.IsVisible; };
            
            _startNumPunktx = CreateNumTextBox(9506, "Startpunkt x", FIELD_ID.START_PUNKT_X_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _startNumPunktx.Label += $" {Translate(9446, "[SX]")}";
            _startNumPunktx.CopyValueEnabledFunc = () => { return _startNumPunktx.IsVisible; };

            _startNumPunkty = CreateNumTextBox(9507, "Startpunkt y", FIELD_ID.START_PUNKT_Y_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _startNumPunkty.Label += $" {Translate(9447, "[SY]")}";
            _startNumPunkty.CopyValueEnabledFunc = () => { return _startNumPunkty.IsVisible; };

            _startNumPunktz = CreateNumTextBox(9508, "Startpunkt z", FIELD_ID.START_PUNKT_Z_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _startNumPunktz.Label += $" {Translate(9448, "[SZ]")}";
            _startNumPunktz.CopyValueEnabledFunc = () => { return _startNumPunktz.IsVisible; };

            _endNumPunktx = CreateNumTextBox(9495, "Endpunkt x", FIELD_ID.END_PUNKT_X_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _endNumPunktx.Label += $" {Translate(9452, "[EX]")}";
            _endNumPunktx.CopyValueEnabledFunc = () => { return _endNumPunktx.IsVisible; };

            _endNumPunkty = CreateNumTextBox(9496, "Endpunkt y", FIELD_ID.END_PUNKT_Y_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _endNumPunkty.Label += $" {Translate(9453, "[EY]")}";
            _endNumPunkty.CopyValueEnabledFunc = () => { return _endNumPunkty.IsVisible; };

            _endNumPunktz = CreateNumTextBox(9497, "Endpunkt z", FIELD_ID.END_PUNKT_Z_NUM, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            _endNumPunktz.Label += $" {Translate(9454, "[EZ]")}";
            _endNumPunktz.CopyValueEnabledFunc = () => { return _endNumPunktz.IsVisible; };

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

            Properties.Add(new EmptyPropertyViewModel());

            var tiefe = CreateNumVarTextBox(9532, "Tiefe", FIELD_ID.TIEFE, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            tiefe.Label += $" {Translate(9449, "[T]")}";
            Properties.Add(tiefe);
            
            // Diameter uses the same variable-capable INTEGER box type as depth.
            var durchmesser = CreateNumVarTextBox(9533, "Durchmesser", FIELD_ID.DURCHMESSER, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            durchmesser.Label += $" {Translate(9450, "[DIA]")}";
            Properties.Add(durchmesser);
            
            var lrraster = CreateNumTextBox(9163, "Raster", FIELD_ID.RASTER, _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.INTEGER);
            // Here the brackets are added around the translated text, whereas the other tags carry
            // their brackets inside the translation's default text.
            lrraster.Label += $" [{Translate(11531, "RST")}]";
            Properties.Add(lrraster);

            Properties.Add(CreateComboBox(11525, "Rasterbezug", FIELD_ID.RASTERBEZUG, _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG)));
        }
        #endregion

        #region updateOrientierung (updates the Orientierung property)

        /// <summary>
        /// Casts the index to an OrientierungType and asks OrientierungTransform for the vector
        /// that matches this item's _type. For example, if a first call maps to points P, P is
        /// cached, and a later index that yields null reuses P.
        /// </summary>
        protected override void updateOrientierung(Int32 typeInt)
        {
            var type = (OrientierungTransform.OrientierungType)typeInt;

            var orientierungPoints = OrientierungTransform.ConvertOrienterungIntoXYZ(_type, type);
            // When the conversion returns null, the points from the last call (or whatever
            // _orientierungPunkte already held) are written again.
            if (orientierungPoints == null)
            {
                orientierungPoints = _orientierungPunkte;
            }

            // Each axis is written to _kmsBearb first and then formatted back from the model
            // value, so the text box shows exactly what was stored on the item.
            _kmsBearb.Orient_X = orientierungPoints.OrientierungX;
            _orientierungX.Value = DataFieldConverter.ConvertToString(_kmsBearb.Orient_X);

            _kmsBearb.Orient_Y = orientierungPoints.OrientierungY;
            _orientierungY.Value = DataFieldConverter.ConvertToString(_kmsBearb.Orient_Y);
            
            _kmsBearb.Orient_Z = orientierungPoints.OrientierungZ;
            _orientierungZ.Value = DataFieldConverter.ConvertToString(_kmsBearb.Orient_Z);

            // The index is stored after the model and boxes are updated, so the visibility update
            // and the Orienterung notification both run against the new values.
            _orientierungIndex = typeInt;
            updateOrientierungVisuality(typeInt);
            OnPropertyChanged(() => Orienterung);

            // After the fallback this holds the converted or cached points. Storing them keeps the
            // cache current for the next index that cannot be converted.
            if (orientierungPoints != null)
            {
                _orientierungPunkte = orientierungPoints;
            }
        }
        #endregion
    }
}
