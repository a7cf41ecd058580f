/*
 * Applies property-grid edits for one machining operation to its IBearbeitung record and reads
 * back its two checkbox fields. SetStringValue and SetCheckBoxValue dispatch on a FIELD_ID.
 * Numeric fields keep a number and a matching text field, and in linear-division mode the start
 * and end coordinates are stored as text only. Coordinate edits can also be saved into two
 * six-slot memorizer arrays: slots 0–2 hold start X/Y/Z and slots 3–5 hold end X/Y/Z. Toggling
 * linear division writes those slots back into _kmsBearb. Countersink width is derived from a
 * view-model-held countersink diameter, and UpdateCountersink_B and UpdateSenkungDurchmesser
 * convert between the two.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.Data.Model.Bauteile;
using WPFFramework.HelperClassen;
using System;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel,
                                                   WPFFramework.ContextMenus.DynContextMenus.IContextMenuHandler,
                                                   WPFFramework.ContextMenus.DynContextMenus.IGridViewAddNewRowViewModel,
                                                   WPFFramework.ContextMenus.DynContextMenus.IGridViewDuplicateRowViewModel,
                                                   WPFFramework.ContextMenus.DynContextMenus.IGridViewCopyPasteRowViewModel,
                                                   WPFFramework.ContextMenus.DynContextMenus.IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Writes one text edit into the record and raises the matching change notifications. It
        /// throws NotSupportedException unless type is a FIELD_ID and fields implements
        /// IBearbeitung. Fields with an empty case, and FIELD_IDs not listed, are accepted and
        /// ignored. Numeric cases pass DataFieldConverter a setter for the number and, for some
        /// fields, one for the matching text field.
        /// </summary>
        protected override void SetStringValue<T>(IimosData fields, T type, string newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || fields as IBearbeitung == null)
                throw new NotSupportedException();
            var bearbeitung = (IBearbeitung)fields;

            // Always true here, because a null fieldId has already thrown above.
            if (fieldId != null)
            {
                switch (fieldId.Value)
                {
                    case FIELD_ID.ORIENTIERUNG: break;

                    case FIELD_ID.RASTERBEZUG: break;

                    case FIELD_ID.RICHTUNG: break;

                    case FIELD_ID.BEARBEITUNG: break;

                    case FIELD_ID.ENDFORM: break;

                    case FIELD_ID.PARTNERSUCHE: break;

                    // type2 is declared in this section but, by C# switch-block scoping, it is
                    // also used by the later cases. Each of those cases assigns it before reading
                    // it.
                    case FIELD_ID.LINEARE_UNTERTEILUNG_X:
                        var type2 = getTypeControl(fieldId.Value);

                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Insert_X = f;
                        }, (s) =>
                        {
                            bearbeitung.SPlinx = s;
                        });

                        // The image-shift event is raised only when a listener is attached and the
                        // field maps to an interactive control other than None. Value, Formula and
                        // LengthType are read after the record has been written.
                        if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                        {
                            OnImageShiftClick(this, new InteractiveControlArgs
                            {
                                InterType = type2,
                                Value = getValue(type2),
                                Formula = getFormula(fieldId.Value),
                                LengthType = getLengthType(fieldId.Value)
                            });
                        }
                        break;

                    // Same as the X case, except that the control type is looked up after the
                    // value has been written rather than before.
                    case FIELD_ID.LINEARE_UNTERTEILUNG_Y:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Insert_Y = f;
                        }, (s) =>
                        {
                            bearbeitung.SPliny = s;
                        });

                        type2 = getTypeControl(fieldId.Value);
                        if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                        {
                            OnImageShiftClick(this, new InteractiveControlArgs
                            {
                                InterType = type2,
                                Value = getValue(type2),
                                Formula = getFormula(fieldId.Value),
                                LengthType = getLengthType(fieldId.Value)
                            });
                        }
                        break;

                    case FIELD_ID.START_NUM_PUNKT_X: break;
                    // Both the plain and the numeric start-X variants go through this path.
                    case FIELD_ID.START_PUNKT_X:
                    case FIELD_ID.START_PUNKT_X_NUM:
                        // In linear-division mode the coordinate is kept only as text, with commas
                        // turned into dots (so "12,5" is stored as "12.5"). Otherwise the number
                        // is written and the text is cleared, so only one form stays set.
                        if (_bearbeitungenLineareTeilung)
                        {
                            bearbeitung.SPlinx = newValue.Replace(",", ".");
                        }
                        else
                        {
                            DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                            {
                                bearbeitung.Insert_X = f;
                            }, null);
                            bearbeitung.SPlinx = String.Empty;
                        }
                        OnPropertyChanged(() => StartPunkx);

                        // With _notModifyPos set, the notification above still fires, but the
                        // remembered start point, the memorizer and the image-shift event are all
                        // skipped.
                        if (!_notModifyPos)
                        {
                            // The remembered position and X value are read from _kmsBearb, not
                            // from the bearbeitung argument.
                            _initialStartPunkt.Pos = _kmsBearb.Insert_I;
                            _initialStartPunkt.X = _kmsBearb.Insert_X;
                            if (_memorizer)
                            {
                                if (_bearbeitungenLineareTeilung)
                                {
                                    // Memorizer slot 0 holds start X. It stores the text as typed,
                                    // before comma replacement, and maps exactly "0.00" to an
                                    // empty string, so "0,00" or "0" is stored unchanged.
                                    _lineareTeilungMemorizer[0] = newValue == "0.00" ? String.Empty : newValue;
                                }
                                else
                                {
                                    // This stores whatever Insert_X holds after conversion, which
                                    // is the previous value if the converter did not call the
                                    // float setter.
                                    _lineareTeilungMemorizerFloat[0] = bearbeitung.Insert_X;
                                }
                            }
                            type2 = getTypeControl(fieldId.Value);
                            if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                            {
                                OnImageShiftClick(this, new InteractiveControlArgs
                                {
                                    InterType = type2,
                                    Value = getValue(type2),
                                    Formula = getFormula(fieldId.Value),
                                    LengthType = getLengthType(fieldId.Value)
                                });
                            }
                        }
                        break;

                    // Mirrors the start-X case for Y, using memorizer slot 1 and
                    // _initialStartPunkt.Y.
                    case FIELD_ID.START_PUNKT_Y:
                    case FIELD_ID.START_PUNKT_Y_NUM:
                        if (_bearbeitungenLineareTeilung)
                        {
                            bearbeitung.SPliny = newValue.Replace(",", ".");
                        }
                        else
                        {
                            DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                            {
                                bearbeitung.Insert_Y = f;
                            }, null);
                            bearbeitung.SPliny = String.Empty;
                        }
                        OnPropertyChanged(() => StartPunky);
                        if (!_notModifyPos)
                        {
                            _initialStartPunkt.Pos = _kmsBearb.Insert_I;
                            _initialStartPunkt.Y = _kmsBearb.Insert_Y;
                            if (_memorizer)
                            {
                                if (_bearbeitungenLineareTeilung)
                                {
                                    _lineareTeilungMemorizer[1] = newValue == "0.00" ? String.Empty : newValue;
                                }
                                else
                                {
                                    _lineareTeilungMemorizerFloat[1] = bearbeitung.Insert_Y;
                                }
                            }
                            type2 = getTypeControl(fieldId.Value);
                            if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                            {
                                OnImageShiftClick(this, new InteractiveControlArgs
                                {
                                    InterType = type2,
                                    Value = getValue(type2),
                                    Formula = getFormula(fieldId.Value),
                                    LengthType = getLengthType(fieldId.Value)
                                });
                            }
                        }
                        break;
                    // Unlike the X and Y cases, Z is not guarded by _notModifyPos and does not
                    // update _initialStartPunkt. The memorizer (slot 2) and the image-shift event
                    // therefore run on every edit.
                    case FIELD_ID.START_PUNKT_Z:
                    case FIELD_ID.START_PUNKT_Z_NUM:
                        if (_bearbeitungenLineareTeilung)
                        {
                            bearbeitung.SPlinz = newValue.Replace(",", ".");
                        }
                        else
                        {
                            DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                            {
                                bearbeitung.Insert_Z = f;
                            }, null);
                            bearbeitung.SPlinz = String.Empty;
                        }
                        OnPropertyChanged(() => StartPunkz);
                        type2 = getTypeControl(fieldId.Value);
                        if (_memorizer)
                        {
                            if (_bearbeitungenLineareTeilung)
                            {
                                _lineareTeilungMemorizer[2] = newValue == "0.00" ? String.Empty : newValue;
                            }
                            else
                            {
                                _lineareTeilungMemorizerFloat[2] = bearbeitung.Insert_Z;
                            }
                        }
                        if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                        {
                            OnImageShiftClick(this, new InteractiveControlArgs
                            {
                                InterType = type2,
                                Value = getValue(type2),
                                Formula = getFormula(fieldId.Value),
                                LengthType = getLengthType(fieldId.Value)
                            });
                        }
                        break;
                    // End-point cases mirror the start-point ones, with EPlin* text, End_Pt_*
                    // numbers and memorizer slots 3–5.
                    case FIELD_ID.END_PUNKT_X:
                    case FIELD_ID.END_PUNKT_X_NUM:
                        if (_bearbeitungenLineareTeilung)
                        {
                            bearbeitung.EPlinx = newValue.Replace(",", ".");
                        }
                        else
                        {
                            DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                            {
                                bearbeitung.End_Pt_X = f;
                            }, null);
                            bearbeitung.EPlinx = String.Empty;
                        }
                        OnPropertyChanged(() => EndPunkx);
                        // The guard covers the end-X and end-Y cases only. End-Z further down
                        // always updates the memorizer and raises the event.
                        if (!_notModifyPos)
                        {
                            _initialEndPunkt.Pos = _kmsBearb.End_Pt_I;
                            _initialEndPunkt.X = _kmsBearb.End_Pt_X;
                            type2 = getTypeControl(fieldId.Value);
                            if (_memorizer)
                            {
                                if (_bearbeitungenLineareTeilung)
                                {
                                    // Slot 3 holds end X, with the same "0.00"-to-empty mapping as
                                    // the start slots.
                                    _lineareTeilungMemorizer[3] = newValue == "0.00" ? String.Empty : newValue;
                                }
                                else
                                {
                                    _lineareTeilungMemorizerFloat[3] = bearbeitung.End_Pt_X;
                                }
                            }
                            if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                            {
                                OnImageShiftClick(this, new InteractiveControlArgs
                                {
                                    InterType = type2,
                                    Value = getValue(type2),
                                    Formula = getFormula(fieldId.Value),
                                    LengthType = getLengthType(fieldId.Value)
                                });
                            }
                        }
                        break;
                    case FIELD_ID.END_PUNKT_Y:
                    case FIELD_ID.END_PUNKT_Y_NUM:
                        if (_bearbeitungenLineareTeilung)
                        {
                            bearbeitung.EPliny = newValue.Replace(",", ".");
                        }
                        else
                        {
                            DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                            {
                                bearbeitung.End_Pt_Y = f;
                            }, null);
                            bearbeitung.EPliny = String.Empty;
                        }
                        OnPropertyChanged(() => EndPunky);
                        if (!_notModifyPos)
                        {
                            _initialEndPunkt.Pos = _kmsBearb.End_Pt_I;
                            _initialEndPunkt.Y = _kmsBearb.End_Pt_Y;
                            type2 = getTypeControl(fieldId.Value);
                            if (_memorizer)
                            {
                                if (_bearbeitungenLineareTeilung)
                                {
                                    // Slot 4 holds end Y.
                                    _lineareTeilungMemorizer[4] = newValue == "0.00" ? String.Empty : newValue;
                                }
                                else
                                {
                                    _lineareTeilungMemorizerFloat[4] = bearbeitung.End_Pt_Y;
                                }
                            }
                            if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                            {
                                OnImageShiftClick(this, new InteractiveControlArgs
                                {
                                    InterType = type2,
                                    Value = getValue(type2),
                                    Formula = getFormula(fieldId.Value),
                                    LengthType = getLengthType(fieldId.Value)
                                });
                            }
                        }
                        break;
                    // Like start-Z, this case has no _notModifyPos guard and does not touch
                    // _initialEndPunkt.
                    case FIELD_ID.END_PUNKT_Z:
                    case FIELD_ID.END_PUNKT_Z_NUM:
                        if (_bearbeitungenLineareTeilung)
                        {
                            bearbeitung.EPlinz = newValue.Replace(",", ".");
                        }
                        else
                        {
                            DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                            {
                                bearbeitung.End_Pt_Z = f;
                            }, null);
                            bearbeitung.EPlinz = String.Empty;
                        }
                        OnPropertyChanged(() => EndPunkz);
                        type2 = getTypeControl(fieldId.Value);
                        if (_memorizer)
                        {
                            if (_bearbeitungenLineareTeilung)
                            {
                                // Slot 5 holds end Z.
                                _lineareTeilungMemorizer[5] = newValue == "0.00" ? String.Empty : newValue;
                            }
                            else
                            {
                                _lineareTeilungMemorizerFloat[5] = bearbeitung.End_Pt_Z;
                            }
                        }
                        if (OnImageShiftClick != null && type2 != BearbeitungInteractiveControlsType.None)
                        {
                            OnImageShiftClick(this, new InteractiveControlArgs
                            {
                                InterType = type2,
                                Value = getValue(type2),
                                Formula = getFormula(fieldId.Value),
                                LengthType = getLengthType(fieldId.Value)
                            });
                        }
                        break;

                    case FIELD_ID.TIEFE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Deepnes = f;
                        }, (s) =>
                        {
                            bearbeitung.SDeepnes = s;
                        });
                        OnPropertyChanged(() => Tiefe);
                        break;

                    case FIELD_ID.BREITE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Width = f;
                        }, (s) =>
                        {
                            bearbeitung.SWidth = s;
                        });
                        OnPropertyChanged(() => Breite);
                        break;

                    // After the hole diameter changes, the countersink width is recalculated from
                    // the stored countersink diameter. Example: if SenkungDurchmesser is 12 and
                    // the new diameter is 8, CounterSink_B becomes 2.
                    case FIELD_ID.DURCHMESSER:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Diameter = f;
                        }, (s) =>
                        {
                            bearbeitung.SDiameter = s;
                        });
                        UpdateCountersink_B(bearbeitung);

                        // The same notification is raised by the KREISTASCHE_DURCHMESSER case,
                        // although that case writes Param_04 instead of Diameter.
                        OnPropertyChanged(() => KreistascheDurchmesser);
                        break;
                    case FIELD_ID.SENKUNG_TIEFE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.CounterSink_H = f;
                        }, (s) =>
                        {
                            bearbeitung.SCounterSink_H = s;
                        });
                        break;
                    // The countersink diameter is not a field on the record. It is kept in the
                    // view-model properties below, and only the derived width CounterSink_B is
                    // written to bearbeitung.
                    case FIELD_ID.SENKUNG_DURCHMESSER:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            SenkungDurchmesser = f;
                        }, (s) =>
                        {
                            this.SenkungDurchmesserStr = s;
                        });
                        UpdateCountersink_B(bearbeitung);
                        break;
                    // The three orientation components are float-only, with no text setter, and
                    // each raises the same combined Orienterung notification.
                    case FIELD_ID.ORIENTIERUNG_X:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Orient_X = f;
                        }, null);
                        OnPropertyChanged(() => Orienterung);
                        break;

                    case FIELD_ID.ORIENTIERUNG_Y:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Orient_Y = f;
                        }, null);
                        OnPropertyChanged(() => Orienterung);
                        break;

                    case FIELD_ID.ORIENTIERUNG_Z:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Orient_Z = f;
                        }, null);
                        OnPropertyChanged(() => Orienterung);
                        break;

                    case FIELD_ID.RASTER:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Offset = f;
                        }, null);
                        OnPropertyChanged(() => Raster);
                        break;

                    // Rectangular-pocket length, width, depth and corner radius are kept in
                    // Param_04 to Param_07, each with a text counterpart.
                    case FIELD_ID.RECHTECKTASCHE_LANGE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_04 = f;
                        }, (s) =>
                        {
                            bearbeitung.SParam_04 = s;
                        });
                        OnPropertyChanged(() => RechtecktascheLange);
                        break;

                    case FIELD_ID.RECHTECKTASCHE_BREITE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_05 = f;
                        }, (s) =>
                        {
                            bearbeitung.SParam_05 = s;
                        });

                        OnPropertyChanged(() => RechtecktascheBreite);

                        break;

                    case FIELD_ID.RECHTECKTASCHE_TIEFE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_06 = f;
                        }, (s) =>
                        {
                            bearbeitung.SParam_06 = s;
                        });
                        OnPropertyChanged(() => RechtecktascheTiefe);
                        break;

                    case FIELD_ID.RECHTECKTASCHE_RADIUS:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_07 = f;
                        }, (s) =>
                        {
                            bearbeitung.SParam_07 = s;
                        });
                        OnPropertyChanged(() => RechtecktascheEckeRadius);
                        break;

                    // The tool, feed, infeed, speed and infeed-dimension fields below are
                    // float-only Param_* slots and raise no notification.
                    case FIELD_ID.WERKEZEUG:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_16 = f;
                        }, null);
                        break;

                    case FIELD_ID.VORSCHUB_XY:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_09 = f;
                        }, null);
                        break;

                    case FIELD_ID.VORSCHUB_Z:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_08 = f;
                        }, null);
                        break;

                    case FIELD_ID.ZUSTELLUNG:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_10 = f;
                        }, null);
                        break;

                    case FIELD_ID.DREHZAHL:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_01 = f;
                        }, null);
                        break;

                    case FIELD_ID.ZUSTELLMASS_VORNE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_17 = f;
                        }, null);
                        break;

                    case FIELD_ID.ZUSTELLMASS_HINTEN:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_18 = f;
                        }, null);
                        break;

                    case FIELD_ID.ZUSTELLTIEFE_VORNE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_19 = f;
                        }, null);
                        break;

                    // This case shares Param_04/SParam_04 with RECHTECKTASCHE_LANGE, so both
                    // fields edit the same stored value.
                    case FIELD_ID.KREISTASCHE_DURCHMESSER:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_04 = f;
                        }, (s) =>
                        {
                            bearbeitung.SParam_04 = s;
                        });
                        OnPropertyChanged(() => KreistascheDurchmesser);
                        break;

                    case FIELD_ID.FALZBREITE:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Param_14 = f;
                        }, (s) =>
                            {
                                bearbeitung.SParam_14 = s;
                            });
                        break;

                    // This case writes the same Diameter/SDiameter pair as DURCHMESSER, but it
                    // does not recalculate the countersink and raises no notification.
                    case FIELD_ID.PARTNERFANGRADIUS:
                        DataFieldConverter.ConvertFloatFromString(newValue, (f) =>
                        {
                            bearbeitung.Diameter = f;
                        }, (s) =>
                            {
                                bearbeitung.SDiameter = s;
                            });
                        break;

                    // The name is written first, and then the linear inner-contour state is
                    // refreshed from the stored name.
                    case FIELD_ID.INNENKONTUREN:
                        bearbeitung.Name = newValue;

                        UpdateInnenkonturenLineare(bearbeitung.Name);

                        break;

                    case FIELD_ID.BEARBEITUNGEN_LD: break;

                    case FIELD_ID.KANTENPROFIL:
                        bearbeitung.Name = newValue;
                        break;

                    case FIELD_ID.VERBINDER:
                        bearbeitung.Name = newValue;
                        break;

                    // Of the cases that write only the name, this is the only one that also raises
                    // the Name notification.
                    case FIELD_ID.WORKGROUP:
                        bearbeitung.Name = newValue;
                        OnPropertyChanged(() => Name);
                        break;

                    case FIELD_ID.BEARBEITUNGSTYP: break;
                    case FIELD_ID.SENKUNG: break;
                    default:
                        break;
                }//switch
            }
        }
        /// <summary>
        /// Countersink outer diameter held on the view model. It is the number half of the pair and
        /// is meaningful only while SenkungDurchmesserStr is empty.
        /// </summary>
        protected float SenkungDurchmesser { get; set; }
        /// <summary>
        /// Countersink diameter as text. When it is not empty, the number half is ignored by
        /// UpdateCountersink_B.
        /// </summary>
        protected string SenkungDurchmesserStr { get; set; }
        /// <summary>
        /// Loads the countersink diameter from the record, reversing UpdateCountersink_B. It
        /// returns early, changing nothing, when the null check on bearbeitung reports failure.
        /// </summary>
        protected void UpdateSenkungDurchmesser(IBearbeitung bearbeitung)
        {
            if (!imosLogging.CheckBool(bearbeitung != null, CoderE.Programming, SeverityE.Error, "static MvkbearbItemViewModel.UpdateSenkungDurchmesser(IBearbeitung): bearbeitung == <null>"))
                return;


            // Numeric mode: diameter = hole diameter + 2 × width. Example: Diameter 8 and
            // CounterSink_B 2 give 12, which is the value UpdateCountersink_B turns back into 2.
            if (String.IsNullOrEmpty(bearbeitung.SCounterSink_B))
            {
                SenkungDurchmesser = bearbeitung.Diameter + 2 * bearbeitung.CounterSink_B;
                SenkungDurchmesserStr = String.Empty;
            }
            else
            {
                // Text mode: SCounterSink_B holds the countersink-diameter text verbatim, as
                // written by UpdateCountersink_B, so it is copied back unchanged and the number is
                // zeroed.
                SenkungDurchmesser = 0;
                SenkungDurchmesserStr = bearbeitung.SCounterSink_B;
            }
        }
        /// <summary>
        /// Derives the record's countersink width from the hole diameter and SenkungDurchmesser. It
        /// must run after either of them changes, as the DURCHMESSER and SENKUNG_DURCHMESSER cases
        /// do. It returns early, changing nothing, when the null check on bearbeitung reports
        /// failure.
        /// </summary>
        protected void UpdateCountersink_B(IBearbeitung bearbeitung)
        {
            if (!imosLogging.CheckBool(bearbeitung != null, CoderE.Programming, SeverityE.Error, "static MvkbearbItemViewModel.UpdateCountersink_B(IBearbeitung): bearbeitung == <null>"))
                return;

            // floatEmpty is true when the hole diameter has no text form, meaning it is a plain
            // number.
            var floatEmpty = String.IsNullOrEmpty(bearbeitung.SDiameter);
            var strEmpty = String.IsNullOrEmpty(SenkungDurchmesserStr);
            // The width is computed only when both inputs are plain numbers. Example: (12 − 8) /
            // 2f = 2. A countersink smaller than the hole gives a negative width, such as (6 − 8)
            // / 2f = −1.
            if (floatEmpty && strEmpty)
            {
                bearbeitung.CounterSink_B = (SenkungDurchmesser - bearbeitung.Diameter) / 2f;
                bearbeitung.SCounterSink_B = String.Empty;
            }
            else
            {
                // If either input is text, the width number is zeroed and the text slot receives
                // the countersink text. When only the hole diameter is text, the slot receives the
                // countersink number formatted by float.ToString(), which uses the current
                // culture.
                bearbeitung.CounterSink_B = 0;
                bearbeitung.SCounterSink_B = strEmpty ? SenkungDurchmesser.ToString() : SenkungDurchmesserStr;
            }
        }

        /// <summary>
        /// Applies a checkbox change. It throws NotSupportedException on a wrong type or record,
        /// like SetStringValue. FIELD_IDs other than the two handled here are ignored.
        /// </summary>
        protected override void SetCheckBoxValue<T>(IimosData fields, T type, bool newValue)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || fields as IBearbeitung == null)
                throw new NotSupportedException();
            var bearbeitung = (IBearbeitung)fields;

            switch (fieldId.Value)
            {
                case FIELD_ID.PARTNERSUCHE:
                    // The partner-search flag is stored as 1 or 0 in Bearb, and the partner
                    // capture-radius row is enabled only while the flag is on.
                    bearbeitung.Bearb = newValue ? 1 : 0;
                    _partnerFangradius.Enabled = newValue;
                    break;

                case FIELD_ID.BEARBEITUNGEN_LD:
                    // The view-model flag is set before the helper calls, because they and the
                    // string setters read _bearbeitungenLineareTeilung.
                    _bearbeitungenLineareTeilung = newValue;
                    UpdateLineareTeilung(_bearbeitungenLineareTeilung);
                    if (_bearbeitungenLineareTeilung)
                    {
                        updateLineareTeilungDefault();
                        // Bit value 8 marks linear division on both start and end positions, and
                        // the other bits are preserved. Example: Insert_I 3 becomes 11 here, and
                        // clearing it below turns 11 back into 3.
                        bearbeitung.Insert_I |= 8;
                        bearbeitung.End_Pt_I |= 8;
                    }
                    else
                    {
                        bearbeitung.Insert_I &= ~8;
                        bearbeitung.End_Pt_I &= ~8;
                        updateStartEndValues();
                    }
                    // The restore runs last, so any field it writes overrides what the default and
                    // start/end update calls set on that same field.
                    if (_memorizer)
                    {
                        RestoreDataFromMemorizer();
                    }
                    break;
            }
        }
        /// <summary>
        /// Writes the memorized coordinates for the current mode into _kmsBearb. Text slots 0–2 go
        /// to start text in linear mode, or float slots 0–2 go to the start numbers with the texts
        /// cleared. Slots 3–5 are applied only for Rechtecktasche and Nut.
        /// </summary>
        private void RestoreDataFromMemorizer()
        {
            if (_bearbeitungenLineareTeilung)
            {
                // The IsNullOrEmpty test turns a null slot into an empty string, so the text
                // fields are never set to null.
                _kmsBearb.SPlinx = String.IsNullOrEmpty(_lineareTeilungMemorizer[0])
                    ? string.Empty
                    : _lineareTeilungMemorizer[0];
                _kmsBearb.SPliny = String.IsNullOrEmpty(_lineareTeilungMemorizer[1])
                    ? String.Empty
                    : _lineareTeilungMemorizer[1];
                _kmsBearb.SPlinz = String.IsNullOrEmpty(_lineareTeilungMemorizer[2])
                    ? String.Empty
                    : _lineareTeilungMemorizer[2];
                if (_type == BearbeitungType.Rechtecktasche ||
                    _type == BearbeitungType.Nut)
                {
                    _kmsBearb.EPlinx = String.IsNullOrEmpty(_lineareTeilungMemorizer[3])
                        ? String.Empty
                        : _lineareTeilungMemorizer[3];
                    _kmsBearb.EPliny = String.IsNullOrEmpty(_lineareTeilungMemorizer[4])
                        ? String.Empty
                        : _lineareTeilungMemorizer[4];
                    _kmsBearb.EPlinz = String.IsNullOrEmpty(_lineareTeilungMemorizer[5])
                        ? String.Empty
                        : _lineareTeilungMemorizer[5];
                }
            }
            else
            {
                // In numeric mode the text fields are cleared after the numbers are restored,
                // leaving only the numeric form set, as the string setters do.
                _kmsBearb.Insert_X = _lineareTeilungMemorizerFloat[0];
                _kmsBearb.Insert_Y = _lineareTeilungMemorizerFloat[1];
                _kmsBearb.Insert_Z = _lineareTeilungMemorizerFloat[2];
                _kmsBearb.SPlinx = String.Empty;
                _kmsBearb.SPliny = String.Empty;
                _kmsBearb.SPlinz = String.Empty;
                if (_type == BearbeitungType.Rechtecktasche ||
                    _type == BearbeitungType.Nut)
                {
                    _kmsBearb.End_Pt_X = _lineareTeilungMemorizerFloat[3];
                    _kmsBearb.End_Pt_Y = _lineareTeilungMemorizerFloat[4];
                    _kmsBearb.End_Pt_Z = _lineareTeilungMemorizerFloat[5];
                    _kmsBearb.EPlinx = String.Empty;
                    _kmsBearb.EPliny = String.Empty;
                    _kmsBearb.EPlinz = String.Empty;
                }
            }
        }

        /// <summary>
        /// Reads a checkbox state. It throws on a wrong type or record, and it returns false for
        /// any FIELD_ID not handled.
        /// </summary>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            var fieldId = type as FIELD_ID?;
            if (fieldId == null || fields as IBearbeitung == null)
                throw new NotSupportedException();
            var bearbeitung = (IBearbeitung)fields;
            var retval = false;
            switch (fieldId.Value)
            {
                case FIELD_ID.PARTNERSUCHE:
                    // Only a Bearb value of exactly 1 reads as checked, so any other value such as
                    // 2 reads as unchecked.
                    retval = bearbeitung.Bearb == 1;
                    break;
                case FIELD_ID.BEARBEITUNGEN_LD:
                    // This returns the view-model flag, not bit 8 of Insert_I, so the two can
                    // differ if the record is changed elsewhere.
                    retval = _bearbeitungenLineareTeilung;
                    break;
            }
            return retval;
        }
    }
}
