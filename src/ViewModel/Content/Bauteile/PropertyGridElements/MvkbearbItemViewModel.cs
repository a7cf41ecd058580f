/*
 * Builds the property grid rows for one machining entry from the single record held in _kmsBearb.
 * Every row is created through the class's factory helpers and bound to a field of that record,
 * then appended to Properties in a fixed order. The machining type is read once at the start, and
 * a chain of checks on that number decides which rows start visible. For example, type 2 shows end
 * points, depth, width, edge profile, profile side, machining, end form and grid reference. Type 4
 * shows only the workgroup name among the type-dependent rows. Several rows also hold lambdas that
 * read their current visibility whenever copying is asked for.
 */
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using EnumShare;
using imos.Data;
using imosLibrary;
using System;
using System.Collections.Generic;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel,
                                                          IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel,
                                                          IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Creates every row once, in display order, and sets each row's starting visibility from
        /// the machining type. Rows whose visibility is not set here keep whatever the factory
        /// gives them. Calling it a second time would append a second set of rows to Properties,
        /// because nothing here clears the collection first.
        /// </summary>
        private void FillPropertyGridItems()
        {
            // The type is read into a local once, so every visibility check below sees the same
            // value. A later change to _kmsBearb.Type does not reach rows already built by this
            // method.
            int bearbeitungsTyp = _kmsBearb.Type;
            // The type selector itself is never hidden here. It is the first row and is bound to
            // FIELD_ID.BEARBEITUNGSTYP on the same record.
            _bearbeitungstypCombo =
             CreateComboBox(7703, "Bearbeitungstyp", FIELD_ID.BEARBEITUNGSTYP, _kmsBearb,
                            _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_TYPE));
            Properties.Add(_bearbeitungstypCombo);

            _orientierungCombo =
             CreateComboBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG, _kmsBearb,
                            _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG));
            // The label gets a space and the translated short tag, so the combo shows its base
            // text followed by the tag, such as "[OR]" when Translate returns its second argument.
            _orientierungCombo.Label += string.Format(" {0}", Translate(9451, "[OR]"));
            Properties.Add(_orientierungCombo);

            // The three numeric orientation components reuse the combo's first two arguments and
            // only differ by the " X", " Y" or " Z" suffix. CONV_TYPE.NONE means they are not
            // treated as lengths, unlike the point and size fields further down.
            _orientierungX =
             CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_X, _kmsBearb,
                              NumBasePropertyViewModel.CONV_TYPE.NONE);
            _orientierungX.Label += " X";
            Properties.Add(_orientierungX);

            _orientierungY =
             CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_Y, _kmsBearb,
                              NumBasePropertyViewModel.CONV_TYPE.NONE);
            _orientierungY.Label += " Y";
            Properties.Add(_orientierungY);

            _orientierungZ =
             CreateNumTextBox(9355, "Orientierung", FIELD_ID.ORIENTIERUNG_Z, _kmsBearb,
                              NumBasePropertyViewModel.CONV_TYPE.NONE);
            _orientierungZ.Label += " Z";
            Properties.Add(_orientierungZ);

            // An empty entry that separates the orientation block from the following group. It
            // carries no field binding.
            Properties.Add(new EmptyPropertyViewModel());

            // Bound to FIELD_ID.BEARBEITUNGEN_LD and, like the orientation rows, always left at
            // its default visibility.
            _lineareTeilungCheckBox =
             CreateCheckBox(5266, "Lineare Teilung", FIELD_ID.BEARBEITUNGEN_LD,
                            _kmsBearb);
            Properties.Add(_lineareTeilungCheckBox);

            // Startpunkte x,y,z
            _startPunktx = CreateFavoriteVarEditableComboBox(9506, "Startpunkt x",
                                                             FIELD_ID.START_PUNKT_X, _kmsBearb,
                                                             FavoriteListType.MVK_BEARB_STARTPUNKT, true);
            // Start point x exists twice: this favourite-list combo on START_PUNKT_X and a numeric
            // box on START_PUNKT_X_NUM below, both with the same label. No type check touches the
            // start point rows here.
            _startPunktx.Label += string.Format(" {0}", Translate(9446, "[SX]"));
            // The lambda reads IsVisible when it is called rather than when it is created. As a
            // result, copying follows whatever visibility the row has at that moment, including
            // changes made after this method.
            _startPunktx.CopyValueEnabledFunc = () => { return _startPunktx.IsVisible; };
            Properties.Add(_startPunktx);

            _startPunkty = CreateFavoriteVarEditableComboBox(9507, "Startpunkt y",
                                                             FIELD_ID.START_PUNKT_Y, _kmsBearb,
                                                             FavoriteListType.MVK_BEARB_STARTPUNKT, true);
            _startPunkty.Label += string.Format(" {0}", Translate(9447, "[SY]"));
            _startPunkty.CopyValueEnabledFunc = () => { return _startPunkty.IsVisible; };
            Properties.Add(_startPunkty);

            _startPunktz = CreateFavoriteVarEditableComboBox(9508, "Startpunkt z",
                                                             FIELD_ID.START_PUNKT_Z, _kmsBearb,
                                                             FavoriteListType.MVK_BEARB_STARTPUNKT, true);
            _startPunktz.Label += string.Format(" {0}", Translate(9448, "[SZ]"));
            _startPunktz.CopyValueEnabledFunc = () => { return _startPunktz.IsVisible; };
            Properties.Add(_startPunktz);

            // The numeric twins use CONV_TYPE.LENGTH, so their values go through length
            // conversion. The combo variants above take no conversion type.
            _startNumPunktx = CreateNumTextBox(9506, "Startpunkt x",
                                               FIELD_ID.START_PUNKT_X_NUM, _kmsBearb,
                                               NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _startNumPunktx.Label += string.Format(" {0}", Translate(9446, "[SX]"));
            _startNumPunktx.CopyValueEnabledFunc = () => { return _startNumPunktx.IsVisible; };
            Properties.Add(_startNumPunktx);

            _startNumPunkty = CreateNumTextBox(9507, "Startpunkt y",
                                               FIELD_ID.START_PUNKT_Y_NUM, _kmsBearb,
                                               NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _startNumPunkty.Label += string.Format(" {0}", Translate(9447, "[SY]"));
            _startNumPunkty.CopyValueEnabledFunc = () => { return _startNumPunkty.IsVisible; };
            Properties.Add(_startNumPunkty);

            _startNumPunktz = CreateNumTextBox(9508, "Startpunkt z",
                                               FIELD_ID.START_PUNKT_Z_NUM, _kmsBearb,
                                               NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _startNumPunktz.Label += string.Format(" {0}", Translate(9448, "[SZ]"));
            _startNumPunktz.CopyValueEnabledFunc = () => { return _startNumPunktz.IsVisible; };
            Properties.Add(_startNumPunktz);

            // Endpunkte x,y,z
            _endPunktx = CreateFavoriteVarEditableComboBox(9495, "Endpunkt x",
                                                           FIELD_ID.END_PUNKT_X, _kmsBearb,
                                                           FavoriteListType.MVK_BEARB_STARTPUNKT, true);
            // End points reuse the start point favourite list type. Unlike the start points, they
            // are shown only for machining types 2 and 3.
            _endPunktx.Label += string.Format(" {0}", Translate(9452, "[EX]"));
            _endPunktx.CopyValueEnabledFunc = () => { return _endPunktx.IsVisible; };
            // Example: type 3 makes this row visible. Type 1 hides it, so for type 1 the
            // CopyValueEnabledFunc above reports false until something makes the row visible
            // again.
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _endPunktx.IsVisible = true;
            }
            else
            {
                _endPunktx.IsVisible = false;
            }
            Properties.Add(_endPunktx);

            _endPunkty = CreateFavoriteVarEditableComboBox(9496, "Endpunkt y",
                                                           FIELD_ID.END_PUNKT_Y, _kmsBearb,
                                                           FavoriteListType.MVK_BEARB_STARTPUNKT, true);
            _endPunkty.Label += string.Format(" {0}", Translate(9453, "[EY]"));
            _endPunkty.CopyValueEnabledFunc = () => { return _endPunkty.IsVisible; };
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _endPunkty.IsVisible = true;
            }
            else
            {
                _endPunkty.IsVisible = false;
            }
            Properties.Add(_endPunkty);

            _endPunktz = CreateFavoriteVarEditableComboBox(9497, "Endpunkt z",
                                                           FIELD_ID.END_PUNKT_Z, _kmsBearb,
                                                           FavoriteListType.MVK_BEARB_STARTPUNKT, true);
            _endPunktz.Label += string.Format(" {0}", Translate(9454, "[EZ]"));
            _endPunktz.CopyValueEnabledFunc = () => { return _endPunktz.IsVisible; };
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _endPunktz.IsVisible = true;
            }
            else
            {
                _endPunktz.IsVisible = false;
            }
            Properties.Add(_endPunktz);

            // The numeric end point rows follow exactly the same type 2 or 3 rule as the combo end
            // point rows.
            _endNumPunktx = CreateNumTextBox(9495, "Endpunkt x",
                                             FIELD_ID.END_PUNKT_X_NUM, _kmsBearb,
                                             NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _endNumPunktx.Label += string.Format(" {0}", Translate(9452, "[EX]"));
            _endNumPunktx.CopyValueEnabledFunc = () => { return _endNumPunktx.IsVisible; };
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _endNumPunktx.IsVisible = true;
            }
            else
            {
                _endNumPunktx.IsVisible = false;
            }
            Properties.Add(_endNumPunktx);

            _endNumPunkty = CreateNumTextBox(9496, "Endpunkt y",
                                             FIELD_ID.END_PUNKT_Y_NUM, _kmsBearb,
                                             NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _endNumPunkty.Label += string.Format(" {0}", Translate(9453, "[EY]"));
            _endNumPunkty.CopyValueEnabledFunc = () => { return _endNumPunkty.IsVisible; };
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _endNumPunkty.IsVisible = true;
            }
            else
            {
                _endNumPunkty.IsVisible = false;
            }
            Properties.Add(_endNumPunkty);

            _endNumPunktz = CreateNumTextBox(9497, "Endpunkt z",
                                             FIELD_ID.END_PUNKT_Z_NUM, _kmsBearb,
                                             NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _endNumPunktz.Label += string.Format(" {0}", Translate(9454, "[EZ]"));
            _endNumPunktz.CopyValueEnabledFunc = () => { return _endNumPunktz.IsVisible; };
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _endNumPunktz.IsVisible = true;
            }
            else
            {
                _endNumPunktz.IsVisible = false;
            }
            Properties.Add(_endNumPunktz);

            // An empty entry separating the point coordinates from the dimension rows.
            Properties.Add(new EmptyPropertyViewModel());

            // Tiefe, Breite, Durchmesser
            _tiefe = CreateNumVarTextBox(9532, "Tiefe", FIELD_ID.TIEFE, _kmsBearb,
                                         NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // Depth is shown for types 1, 2 and 3, which covers every type that shows either width
            // or diameter.
            _tiefe.Label += string.Format(" {0}", Translate(9449, "[T]"));
            if ((bearbeitungsTyp == 1) || (bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _tiefe.IsVisible = true;
            }
            else
            {
                _tiefe.IsVisible = false;
            }
            Properties.Add(_tiefe);


            // Width is tied to type 2 alone, so types 1 and 3 show depth without width.
            _breite = CreateNumVarTextBox(11321, "Breite [B]", FIELD_ID.BREITE,
                                          _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _breite.Label += string.Format(" {0}", Translate(9455, "[B]"));
            if (bearbeitungsTyp == 2)
            {
                _breite.IsVisible = true;
            }
            else
            {
                _breite.IsVisible = false;
            }
            Properties.Add(_breite);


            _durchmesser = CreateNumVarTextBox(9533, "Durchmesser",
                                               FIELD_ID.DURCHMESSER, _kmsBearb,
                                               NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _durchmesser.Label += string.Format(" {0}", Translate(9450, "[DIA]"));
            // Diameter is shown for types 1 and 3. Together with the width row this means type 2
            // shows width, type 3 shows diameter, and type 1 shows diameter and, further down, the
            // countersink rows.
            if ((bearbeitungsTyp == 1) || (bearbeitungsTyp == 3))
            {
                _durchmesser.IsVisible = true;
            }
            else
            {
                _durchmesser.IsVisible = false;
            }
            Properties.Add(_durchmesser);

            // Senkung
            _senkungControlsList = new List<BasePropertyViewModel>();
            // The four countersink entries, including a leading empty entry, are collected in a
            // list kept in a field. That keeps them reachable as a group after they are added to
            // Properties. Each is visible only for type 1.
            _senkungControlsList.Add(new EmptyPropertyViewModel() { IsVisible = bearbeitungsTyp == 1 });
            _senkungCombo = CreateComboBox(6326, "Senkung", FIELD_ID.SENKUNG,
                                           _kmsBearb, _dataList.GetList(IMOSDATALIST_TYPE.MVKBEARB_SENKUNG));
            _senkungCombo.IsVisible = (bearbeitungsTyp == 1);
            _senkungControlsList.Add(_senkungCombo);
            _senkungTiefe = CreateNumVarTextBox(9532, "Tiefe",
                                                FIELD_ID.SENKUNG_TIEFE, _kmsBearb,
                                                NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _senkungTiefe.Label += string.Format(" {0}", Translate(9449, "[T]"));
            // Countersink depth and diameter stay visible for type 1 but are disabled while
            // CounterSinkType is 0. Once a non-zero countersink type is set on the record, they
            // become editable.
            _senkungTiefe.Enabled = _kmsBearb.CounterSinkType != 0;
            _senkungTiefe.IsVisible = bearbeitungsTyp == 1;
            _senkungControlsList.Add(_senkungTiefe);
            _senkungDurchmesser = CreateNumVarTextBox(9533, "Durchmesser",
                                                      FIELD_ID.SENKUNG_DURCHMESSER, _kmsBearb,
                                                      NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _senkungDurchmesser.Label += string.Format(" {0}", Translate(9450, "[DIA]"));
            _senkungDurchmesser.Enabled = _kmsBearb.CounterSinkType != 0;
            _senkungDurchmesser.IsVisible = bearbeitungsTyp == 1;
            _senkungControlsList.Add(_senkungDurchmesser);

            // Appending the whole list here keeps the four countersink entries adjacent in
            // Properties, in the same order they were added to the list.
            _senkungControlsList.ForEach(item => { Properties.Add(item); });

            // WorkGroup
            _workgroupName =
             CreateFavoriteEditableComboBox(9203, "Name", FIELD_ID.WORKGROUP, _kmsBearb,
                                            FavoriteListType.MVK_BEARBEITUNG_WORKGROUP, true);
            // The workgroup name uses its own favourite list and is the only row in this method
            // tied to type 4.
            if (bearbeitungsTyp == 4)
            {
                _workgroupName.IsVisible = true;
            }
            else
            {
                _workgroupName.IsVisible = false;
            }
            Properties.Add(_workgroupName);

            // Kreistasche Durchmesser
            _kreistaschdurchmesser = CreateNumVarTextBox(9533, "Durchmesser",
                                                         FIELD_ID.KREISTASCHE_DURCHMESSER, _kmsBearb,
                                                         NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _kreistaschdurchmesser.Label += string.Format(" {0}", Translate(9450, "[DIA]"));
            // The circular pocket diameter is bound to its own field, separate from the drill
            // diameter above, and is shown only for type 6.
            if (bearbeitungsTyp == 6)
            {
                _kreistaschdurchmesser.IsVisible = true;
            }
            else
            {
                _kreistaschdurchmesser.IsVisible = false;
            }
            Properties.Add(_kreistaschdurchmesser);

            // Rechtecktasche Länge
            _rechtecktaschlaenge = CreateNumVarTextBox(11320, "Länge",
                                                       FIELD_ID.RECHTECKTASCHE_LANGE, _kmsBearb,
                                                       NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _rechtecktaschlaenge.Label += string.Format(" {0}", Translate(9456, "[WX]"));
            // Pocket length, pocket width and corner radius share the rule "type 5, 7 or 8", so
            // type 6 hides them.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _rechtecktaschlaenge.IsVisible = true;
            }
            else
            {
                _rechtecktaschlaenge.IsVisible = false;
            }
            Properties.Add(_rechtecktaschlaenge);

            // Rechtecktasche Breite
            _rechtecktaschbreite = CreateNumVarTextBox(11321, "Breite",
                                                       FIELD_ID.RECHTECKTASCHE_BREITE, _kmsBearb,
                                                       NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _rechtecktaschbreite.Label += string.Format(" {0}", Translate(9457, "[WY]"));
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _rechtecktaschbreite.IsVisible = true;
            }
            else
            {
                _rechtecktaschbreite.IsVisible = false;
            }
            Properties.Add(_rechtecktaschbreite);

            // Rechtecktasche Tiefe
            _rechtecktaschtiefe = CreateNumVarTextBox(9532, "Tiefe",
                                                      FIELD_ID.RECHTECKTASCHE_TIEFE, _kmsBearb,
                                                      NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _rechtecktaschtiefe.Label += string.Format(" {0}", Translate(9458, "[WZ]"));
            // Pocket depth adds type 6 to that rule. The type 6 case therefore shows diameter and
            // depth but no length, width or radius.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) || (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _rechtecktaschtiefe.IsVisible = true;
            }
            else
            {
                _rechtecktaschtiefe.IsVisible = false;
            }
            Properties.Add(_rechtecktaschtiefe);

            // Ecke Radius
            _eckeRadius = CreateNumVarTextBox(7701, "Eckradius",
                                              FIELD_ID.RECHTECKTASCHE_RADIUS, _kmsBearb,
                                              NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            _eckeRadius.Label += string.Format(" {0}", Translate(9459, "[R]"));
            // The corner radius is bound to RECHTECKTASCHE_RADIUS and follows the same visibility
            // as pocket length and width.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _eckeRadius.IsVisible = true;
            }
            else
            {
                _eckeRadius.IsVisible = false;
            }
            Properties.Add(_eckeRadius);

            //Falzbreite
            _falzbreite = CreateNumVarTextBox(11526, "Versatz für Falzbreite",
                                              FIELD_ID.FALZBREITE, _kmsBearb,
                                              NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // The offset row gets no label suffix, unlike the other dimension rows, and is shown
            // only for types 7 and 8.
            if ((bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _falzbreite.IsVisible = true;
            }
            else
            {
                _falzbreite.IsVisible = false;
            }
            Properties.Add(_falzbreite);

            // Kantenprofil
            _kantenprofil =
             CreateFavoriteEditableComboBox(9501, "Kantenprofil", FIELD_ID.KANTENPROFIL,
                                            _kmsBearb, FavoriteListType.MVK_NUTPROFIL, true);
            // The edge profile is shown for type 2 and for types 5 to 8. It is hidden for types 1,
            // 3 and 4.
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 5) ||
                (bearbeitungsTyp == 6) || (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _kantenprofil.IsVisible = true;
            }
            else
            {
                _kantenprofil.IsVisible = false;
            }
            Properties.Add(_kantenprofil);

            // Empty 5, 6, 7, 8
            _empftykanteprofil = new EmptyPropertyViewModel { };
            // The empty entry after the edge profile appears for types 5 to 8 but not for type 2.
            // So for type 2 the profile side combo follows the edge profile directly.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) || (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _empftykanteprofil.IsVisible = true;
            }
            else
            {
                _empftykanteprofil.IsVisible = false;
            }
            Properties.Add(_empftykanteprofil);

            // Profilseite
            _profilseiteCombo =
              CreateComboBox(6322, "Profilseite", FIELD_ID.PROFILSEITE, _kmsBearb,
                             _dataList.GetList(IMOSDATALIST_TYPE.MVKBEARB_PROFILSEITE));
            // The profile side combo is shown only for type 2, assigned directly from the
            // comparison instead of through an if/else.
            _profilseiteCombo.IsVisible = bearbeitungsTyp == 2;
            Properties.Add(_profilseiteCombo);

            // Werkezeug
            _werkzeug =
             CreateNumTextBox(11538, "Werkezeug", FIELD_ID.WERKEZEUG, _kmsBearb,
                              NumBasePropertyViewModel.CONV_TYPE.NONE);
            // The tool row and the spindle-speed row use CONV_TYPE.NONE, while the feed and infeed
            // rows beside them use LENGTH. All of them are visible for types 5 to 8.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) ||
                (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _werkzeug.IsVisible = true;
            }
            else
            {
                _werkzeug.IsVisible = false;
            }
            Properties.Add(_werkzeug);

            // Vorschub XY
            _vorschubXY = CreateNumTextBox(11539, "Vorschub XY", FIELD_ID.VORSCHUB_XY,
                                           _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // Feed XY is converted as a length and shares the types 5 to 8 rule with feed Z, speed
            // and infeed.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) ||
                (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _vorschubXY.IsVisible = true;
            }
            else
            {
                _vorschubXY.IsVisible = false;
            }
            Properties.Add(_vorschubXY);

            // Vorschub Z
            _vorschubZ = CreateNumTextBox(11540, "Vorschub Z", FIELD_ID.VORSCHUB_Z,
                                          _kmsBearb, NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) ||
                (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _vorschubZ.IsVisible = true;
            }
            else
            {
                _vorschubZ.IsVisible = false;
            }
            Properties.Add(_vorschubZ);

            // Drehzahl
            _drehzahl = CreateNumTextBox(8150, "Drehzahl", FIELD_ID.DREHZAHL, _kmsBearb,
                                         NumBasePropertyViewModel.CONV_TYPE.NONE);
            // Speed is visible for the same types 5 to 8 and, like the tool row, is not converted
            // as a length.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) ||
                (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _drehzahl.IsVisible = true;
            }
            else
            {
                _drehzahl.IsVisible = false;
            }
            Properties.Add(_drehzahl);

            // Zustellung
            _zustellung = CreateNumTextBox(11542, "Zustellung",
                                           FIELD_ID.ZUSTELLUNG, _kmsBearb,
                                           NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // Infeed is shown for all pocket-like types 5 to 8. The three front and back infeed
            // rows that follow are limited to type 7.
            if ((bearbeitungsTyp == 5) || (bearbeitungsTyp == 6) ||
                (bearbeitungsTyp == 7) || (bearbeitungsTyp == 8))
            {
                _zustellung.IsVisible = true;
            }
            else
            {
                _zustellung.IsVisible = false;
            }
            Properties.Add(_zustellung);

            _zustellvorne = CreateNumTextBox(11543, "Zustellmaß vorne",
                                             FIELD_ID.ZUSTELLMASS_VORNE, _kmsBearb,
                                             NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // Type 7 alone shows the front and back infeed amounts and the front infeed depth.
            // Type 8, which otherwise matches type 7 in this method, hides them.
            if ((bearbeitungsTyp == 7))
            {
                _zustellvorne.IsVisible = true;
            }
            else
            {
                _zustellvorne.IsVisible = false;
            }
            Properties.Add(_zustellvorne);

            _zustellhinten = CreateNumTextBox(11544, "Zustellmaß hinten",
                                              FIELD_ID.ZUSTELLMASS_HINTEN, _kmsBearb,
                                              NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            if ((bearbeitungsTyp == 7))
            {
                _zustellhinten.IsVisible = true;
            }
            else
            {
                _zustellhinten.IsVisible = false;
            }
            Properties.Add(_zustellhinten);

            _zustelltiefevorne = CreateNumTextBox(11545, "Zustelltiefe vorne",
                                                  FIELD_ID.ZUSTELLTIEFE_VORNE, _kmsBearb,
                                                  NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            if ((bearbeitungsTyp == 7))
            {
                _zustelltiefevorne.IsVisible = true;
            }
            else
            {
                _zustelltiefevorne.IsVisible = false;
            }
            Properties.Add(_zustelltiefevorne);

            // Bearbeitung
            _bearbeitungCombo =
             CreateComboBox(9371, "Bearbeitung", FIELD_ID.BEARBEITUNG, _kmsBearb,
                            _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_NUTEN));
            // The machining combo and the end form combo are type 2 only, each filled from its own
            // data list.
            if ((bearbeitungsTyp == 2))
            {
                _bearbeitungCombo.IsVisible = true;
            }
            else
            {
                _bearbeitungCombo.IsVisible = false;
            }
            Properties.Add(_bearbeitungCombo);

            // Endenform
            _endformCombo =
             CreateComboBox(11521, "Endenform", FIELD_ID.ENDFORM, _kmsBearb,
                            _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_ENDFORM));
            if ((bearbeitungsTyp == 2))
            {
                _endformCombo.IsVisible = true;
            }
            else
            {
                _endformCombo.IsVisible = false;
            }
            Properties.Add(_endformCombo);

            // Raster
            _raster = CreateNumTextBox(9163, "Raster", FIELD_ID.RASTER, _kmsBearb,
                                       NumBasePropertyViewModel.CONV_TYPE.LENGTH);
            // Here the brackets come from the format string and the translated text is placed
            // inside them. Elsewhere in this method the brackets are part of the second argument
            // passed to Translate.
            _raster.Label += string.Format(" [{0}]", Translate(11531, "RST"));
            if (bearbeitungsTyp == 3)
            {
                _raster.IsVisible = true;
            }
            else
            {
                _raster.IsVisible = false;
            }
            Properties.Add(_raster);

            // Rasterbezug
            _rasterbezugCombo =
             CreateComboBox(11525, "Rasterbezug", FIELD_ID.RASTERBEZUG, _kmsBearb,
                            _dataList.GetList(IMOSDATALIST_TYPE.BEARBEITUNG_RASTERBEZUG));
            // The grid reference is shown for types 2 and 3, while the grid value above is shown
            // only for type 3. So type 2 shows the reference without a grid value.
            if ((bearbeitungsTyp == 2) || (bearbeitungsTyp == 3))
            {
                _rasterbezugCombo.IsVisible = true;
            }
            else
            {
                _rasterbezugCombo.IsVisible = false;
            }
            // The last row appended. Because rows are added strictly in sequence, moving any block
            // above changes its position in Properties.
            Properties.Add(_rasterbezugCombo);
        }
    }
}
