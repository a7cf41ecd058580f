/*
 * Supplies the images, interactive-control requests, formulas and numeric conversions behind a
 * property-grid row for one machining operation (IBearbeitung). GetImage is the entry point: it
 * picks an image for the asked field, using a combo-box-specific helper where the field's selected
 * value matters. It then maps the field to an interactive control kind and, if one applies and a
 * handler is attached, raises OnImageShiftClick with a value, formula and axis read from the
 * shared _kmsBearb record. The mapping reads the shared _lineareTeilung flag and _type.
 * updateStartEndValues either snapshots the start and end coordinates into
 * _lineareTeilungMemorizerFloat or writes them back, depending on _memorizer.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Bauteile;
using System;
using System.Windows.Media;
using WPFFramework.ContextMenus.DynContextMenus;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        /// <summary>
        /// Called with the row's data and a field identifier; throws NotSupportedException unless T
        /// is FIELD_ID and fields is an IBearbeitung, so a null fields also throws. Fields missing
        /// from the switch, such as the start and end point coordinates, reach the default branch
        /// and return null, yet they can still raise the interactive-control event below. For
        /// example, START_PUNKT_Z with _lineareTeilung false returns null, requests
        /// StartPunkt_XY_Z, and sends formula SPlinz and length type 2.
        /// </summary>
        override protected ImageSource GetImage<T>(IimosData fields, T type)
        {
            // The "as" cast to a nullable FIELD_ID yields null for any other T, which is what the
            // guard below tests.
            FIELD_ID? typeField = type as FIELD_ID?;
            if (typeField == null || !(fields is IBearbeitung))
            {
                throw new NotSupportedException();
            }
            // The cast cannot fail here, because the is-check above already passed; bearb is
            // therefore non-null for every helper called below.
            IBearbeitung bearb = (IBearbeitung)fields;
            ImageSource returnImageSource = null;

            switch (typeField)
            {
                // The value-dependent helpers are used only for BEARBEITUNGSTYP, SENKUNG,
                // RICHTUNG, BEARBEITUNG, ENDFORM and RASTERBEZUG; each other listed field gets the
                // NO_IMAGE resource directly.
                case FIELD_ID.BEARBEITUNGSTYP:
                    returnImageSource = GetImage_Bearbeitungstyp(bearb);
                    break;
                case FIELD_ID.INNENKONTUREN:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORIENTIERUNG_X:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORIENTIERUNG_Y:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ORIENTIERUNG_Z:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.TIEFE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DURCHMESSER:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SENKUNG:
                    returnImageSource = GetImage_Senkung(bearb);
                    break;
                case FIELD_ID.SENKUNG_TIEFE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.SENKUNG_DURCHMESSER:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.BREITE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.KANTENPROFIL:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RICHTUNG:
                    returnImageSource = GetImage_Richtung(bearb);
                    break;
                case FIELD_ID.BEARBEITUNG:
                    returnImageSource = GetImage_Bearbeitung(bearb);
                    break;
                case FIELD_ID.ENDFORM:
                    returnImageSource = GetImage_Endform(bearb);
                    break;
                case FIELD_ID.RASTER:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RASTERBEZUG:
                    returnImageSource = GetImage_Rasterbezug(bearb);
                    break;
                case FIELD_ID.WORKGROUP:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RECHTECKTASCHE_LANGE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RECHTECKTASCHE_BREITE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RECHTECKTASCHE_TIEFE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.RECHTECKTASCHE_RADIUS:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.WERKEZEUG:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.VORSCHUB_XY:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.VORSCHUB_Z:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.DREHZAHL:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.KREISTASCHE_DURCHMESSER:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.FALZBREITE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ZUSTELLUNG:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ZUSTELLMASS_VORNE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ZUSTELLMASS_HINTEN:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.ZUSTELLTIEFE_VORNE:
                    returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                // Unlisted fields leave returnImageSource at null, so callers must handle a null
                // image.
                default:
                    break;
            }
            // Computed after the image, so the event fires on every GetImage call for a mapped
            // field, not only on a click.
            BearbeitungInteractiveControlsType typeControl = getTypeControl((FIELD_ID)typeField);
            // Kein means the field has no interactive control; in that case, or with no
            // subscribers, no event is raised.
            if (OnImageShiftClick != null && typeControl != BearbeitungInteractiveControlsType.Kein)
            {
                // Each argument is computed from the same field: getValue from the control kind,
                // getFormula and getLengthType from the field ID. These read _kmsBearb, so that
                // record must be set before GetImage is called for a coordinate, orientation or
                // end-form field.
                OnImageShiftClick(this, new InteractiveControlArgs()
                {
                    InterType = typeControl,
                    Value = getValue(typeControl),
                    Formula = getFormula((FIELD_ID)typeField),
                    LengthType = getLengthType((FIELD_ID)typeField),
                });
            }
            // Stored only after the event, so handlers still see the previously recorded field in
            // _fieldIdType while they run.
            _fieldIdType = (FIELD_ID)typeField;
            return returnImageSource;
        }

        /// <summary>
        /// Reads the selected combo box value of BEARBEITUNGSTYP and switches on values 1 to 8.
        /// Each of those values, and any other value through the initial assignment, gives the
        /// NO_IMAGE resource. A null argument also returns NO_IMAGE.
        /// </summary>
        private ImageSource GetImage_Bearbeitungstyp(IBearbeitung bearb)
        {
            ImageSource returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (bearb != null)
            {
                // GetComboBoxValue is given the field ID; its integer result is matched against
                // the cases below.
                switch (GetComboBoxValue<FIELD_ID>(bearb, FIELD_ID.BEARBEITUNGSTYP))
                {
                    case 1:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 2:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 3:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 4:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 5:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 6:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 7:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 8:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                }
            }
            return returnImageSource;
        }

        /// <summary>
        /// Same pattern as GetImage_Bearbeitungstyp, switching on the SENKUNG combo value with
        /// cases 0 to 2. Each case and any other value give the NO_IMAGE resource.
        /// </summary>
        private ImageSource GetImage_Senkung(IBearbeitung bearb)
        {
            ImageSource returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (bearb != null)
            {
                switch (GetComboBoxValue<FIELD_ID>(bearb, FIELD_ID.SENKUNG))
                {
                    case 0:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 1:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 2:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                }
            }
            return returnImageSource;
        }

        /// <summary>
        /// Switches on the RICHTUNG combo value with cases 0 to 2. Each case, and a null argument
        /// through the starting value, returns the NO_IMAGE resource.
        /// </summary>
        private ImageSource GetImage_Richtung(IBearbeitung bearb)
        {
            ImageSource returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (bearb != null)
            {
                switch (GetComboBoxValue<FIELD_ID>(bearb, FIELD_ID.RICHTUNG))
                {
                    case 0:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 1:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 2:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                }
            }
            return returnImageSource;
        }

        /// <summary>
        /// Switches on the BEARBEITUNG combo value, which has only cases 0 and 1. Any other value
        /// keeps the initial NO_IMAGE resource.
        /// </summary>
        private ImageSource GetImage_Bearbeitung(IBearbeitung bearb)
        {
            ImageSource returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (bearb != null)
            {
                switch (GetComboBoxValue<FIELD_ID>(bearb, FIELD_ID.BEARBEITUNG))
                {
                    case 0:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 1:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                }
            }
            return returnImageSource;
        }

        /// <summary>
        /// Switches on the ENDFORM combo value with cases 0 to 2. All cases and any unmatched value
        /// return the NO_IMAGE resource.
        /// </summary>
        private ImageSource GetImage_Endform(IBearbeitung bearb)
        {
            ImageSource returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (bearb != null)
            {
                switch (GetComboBoxValue<FIELD_ID>(bearb, FIELD_ID.ENDFORM))
                {
                    case 0:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 1:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 2:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                }
            }
            return returnImageSource;
        }

        /// <summary>
        /// Switches on the RASTERBEZUG combo value with cases 0 to 2. Any value outside them falls
        /// through with the NO_IMAGE resource already assigned.
        /// </summary>
        private ImageSource GetImage_Rasterbezug(IBearbeitung bearb)
        {
            ImageSource returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
            if (bearb != null)
            {
                switch (GetComboBoxValue<FIELD_ID>(bearb, FIELD_ID.RASTERBEZUG))
                {
                    case 0:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 1:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;

                    case 2:
                        returnImageSource = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                        break;
                }
            }
            return returnImageSource;
        }

        /// <summary>
        /// Maps a coordinate field to its axis index: X fields give 0, Y fields 1 and Z fields 2.
        /// For example, END_PUNKT_Y_NUM yields 1. Any non-coordinate field also yields 0, so 0
        /// alone does not show that the field was an X coordinate.
        /// </summary>
        private int getLengthType(FIELD_ID type)
        {
            int returnValue = 0;
            switch (type)
            {
                case FIELD_ID.START_PUNKT_X:
                case FIELD_ID.START_PUNKT_X_NUM:
                case FIELD_ID.END_PUNKT_X:
                case FIELD_ID.END_PUNKT_X_NUM:
                    returnValue = 0;
                    break;
                case FIELD_ID.START_PUNKT_Y:
                case FIELD_ID.START_PUNKT_Y_NUM:
                case FIELD_ID.END_PUNKT_Y:
                case FIELD_ID.END_PUNKT_Y_NUM:
                    returnValue = 1;
                    break;
                case FIELD_ID.START_PUNKT_Z:
                case FIELD_ID.START_PUNKT_Z_NUM:
                case FIELD_ID.END_PUNKT_Z:
                case FIELD_ID.END_PUNKT_Z_NUM:
                    returnValue = 2;
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Returns the formula text stored in _kmsBearb for a start or end coordinate, in either
        /// its plain or _NUM form. LINEARE_UNTERTEILUNG_X and _Y share the start point's X and Y
        /// formulas, so changing one of those mappings affects both fields.
        /// </summary>
        private string getFormula(FIELD_ID type)
        {
            string returnString = String.Empty;
            // _kmsBearb is dereferenced only in the coordinate cases; for any other field the
            // method returns String.Empty without touching it.
            switch (type)
            {
                case FIELD_ID.START_PUNKT_X:
                case FIELD_ID.START_PUNKT_X_NUM:
                case FIELD_ID.LINEARE_UNTERTEILUNG_X:
                    returnString = _kmsBearb.SPlinx;
                    break;
                case FIELD_ID.START_PUNKT_Y:
                case FIELD_ID.START_PUNKT_Y_NUM:
                case FIELD_ID.LINEARE_UNTERTEILUNG_Y:
                    returnString = _kmsBearb.SPliny;
                    break;
                case FIELD_ID.START_PUNKT_Z:
                case FIELD_ID.START_PUNKT_Z_NUM:
                    returnString = _kmsBearb.SPlinz;
                    break;
                case FIELD_ID.END_PUNKT_X:
                case FIELD_ID.END_PUNKT_X_NUM:
                    returnString = _kmsBearb.EPlinx;
                    break;
                case FIELD_ID.END_PUNKT_Y:
                case FIELD_ID.END_PUNKT_Y_NUM:
                    returnString = _kmsBearb.EPliny;
                    break;
                case FIELD_ID.END_PUNKT_Z:
                case FIELD_ID.END_PUNKT_Z_NUM:
                    returnString = _kmsBearb.EPlinz;
                    break;
                // Orientation, depth and diameter fields carry no formula here and fall out with
                // the empty string.
                case FIELD_ID.ORIENTIERUNG:
                    break;
                case FIELD_ID.TIEFE:
                    break;
                case FIELD_ID.DURCHMESSER:
                    break;
                case FIELD_ID.ORIENTIERUNG_X:
                    break;
                case FIELD_ID.ORIENTIERUNG_Y:
                    break;
                case FIELD_ID.ORIENTIERUNG_Z:
                    break;
                default:
                    break;
            }
            return returnString;
        }

        /// <summary>
        /// Derives the integer value sent with the interactive-control event, or -1 when the
        /// control kind has no value. Subclasses may override it. The linear-division (_LT) kinds
        /// and both Richtung kinds fall to the default and give -1.
        /// </summary>
        virtual protected int getValue(BearbeitungInteractiveControlsType typeControl)
        {
            int returnValue = -1;
            switch (typeControl)
            {
                case BearbeitungInteractiveControlsType.StartPunkt_XY:
                    returnValue = _kmsBearb.Insert_I;
                    break;
                case BearbeitungInteractiveControlsType.EndPunkt_XY:
                    returnValue = _kmsBearb.End_Pt_I;
                    break;
                case BearbeitungInteractiveControlsType.StartPunkt_XY_Z:
                    // Collapses the insert index into a flag: an Insert_I of 5 gives 1, and an
                    // Insert_I of 3 or less gives 0.
                    if (_kmsBearb.Insert_I > 3)
                    {
                        returnValue = 1;
                    }
                    else
                    {
                        returnValue = 0;
                    }
                    break;
                case BearbeitungInteractiveControlsType.EndPunkt_XY_Z:
                    // Same threshold as the start point, applied to End_Pt_I.
                    if (_kmsBearb.End_Pt_I > 3)
                    {
                        returnValue = 1;
                    }
                    else
                    {
                        returnValue = 0;
                    }
                    break;
                case BearbeitungInteractiveControlsType.Orientierung_Bohrlocher:
                case BearbeitungInteractiveControlsType.Orientierung_Lochreihen:
                case BearbeitungInteractiveControlsType.Orientierung_Nut:
                    // The three orientation components are combined into one orientation enum
                    // value and passed on as its integer.
                    returnValue = (int)OrientierungTransform.ConvertXYZIntoOrienterung(_kmsBearb.Orient_X, _kmsBearb.Orient_Y, _kmsBearb.Orient_Z);
                    break;
                case BearbeitungInteractiveControlsType.Endform_Nut:
                    returnValue = _kmsBearb.Endform;
                    break;
                default:
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Chooses the interactive control for a field from the field ID, the shared
        /// _lineareTeilung flag and the operation type _type. Kein, the starting value, tells
        /// GetImage not to raise an event.
        /// </summary>
        private BearbeitungInteractiveControlsType getTypeControl(FIELD_ID type)
        {
            BearbeitungInteractiveControlsType returnValue = BearbeitungInteractiveControlsType.Kein;
            switch (type)
            {
                case FIELD_ID.START_PUNKT_X:
                case FIELD_ID.START_PUNKT_X_NUM:
                case FIELD_ID.START_PUNKT_Y:
                case FIELD_ID.START_PUNKT_Y_NUM:
                    // With linear division active, the _LT variants are chosen instead; getValue
                    // gives -1 for every _LT variant.
                    if (!_lineareTeilung)
                    {
                        returnValue = BearbeitungInteractiveControlsType.StartPunkt_XY;
                    }
                    else
                    {
                        returnValue = BearbeitungInteractiveControlsType.StartPunkt_XY_LT;
                    }
                    break;
                // The linear-division fields always map to the start-point _LT control, whatever
                // _lineareTeilung is.
                case FIELD_ID.LINEARE_UNTERTEILUNG_X:
                case FIELD_ID.LINEARE_UNTERTEILUNG_Y:
                    returnValue = BearbeitungInteractiveControlsType.StartPunkt_XY_LT;
                    break;
                case FIELD_ID.END_PUNKT_X:
                case FIELD_ID.END_PUNKT_X_NUM:
                case FIELD_ID.END_PUNKT_Y:
                case FIELD_ID.END_PUNKT_Y_NUM:
                    if (!_lineareTeilung)
                    {
                        returnValue = BearbeitungInteractiveControlsType.EndPunkt_XY;
                    }
                    else
                    {
                        returnValue = BearbeitungInteractiveControlsType.EndPunkt_XY_LT;
                    }
                    break;
                case FIELD_ID.START_PUNKT_Z:
                case FIELD_ID.START_PUNKT_Z_NUM:
                    if (!_lineareTeilung)
                    {
                        returnValue = BearbeitungInteractiveControlsType.StartPunkt_XY_Z;
                    }
                    else
                    {
                        returnValue = BearbeitungInteractiveControlsType.StartPunkt_XY_Z_LT;
                    }
                    break;
                case FIELD_ID.END_PUNKT_Z:
                case FIELD_ID.END_PUNKT_Z_NUM:
                    if (!_lineareTeilung)
                    {
                        returnValue = BearbeitungInteractiveControlsType.EndPunkt_XY_Z;
                    }
                    else
                    {
                        returnValue = BearbeitungInteractiveControlsType.EndPunkt_XY_Z_LT;
                    }
                    break;
                // Only the listed operation types get an orientation control. For any other _type,
                // ORIENTIERUNG stays Kein and no event is raised.
                case FIELD_ID.ORIENTIERUNG:
                    switch (_type)
                    {
                        case BearbeitungType.Bohrlocher:
                            returnValue = BearbeitungInteractiveControlsType.Orientierung_Bohrlocher;
                            break;

                        case BearbeitungType.Lochreihe:
                            returnValue = BearbeitungInteractiveControlsType.Orientierung_Lochreihen;
                            break;

                        case BearbeitungType.Nut:
                        case BearbeitungType.Langloch:
                        case BearbeitungType.Kreisnut:
                        case BearbeitungType.Rechtecktasche:
                        case BearbeitungType.Kreistasche:
                            returnValue = BearbeitungInteractiveControlsType.Orientierung_Nut;
                            break;
                    }
                    break;
                // Only Nut and Lochreihe have a direction control; other operation types leave
                // Kein.
                case FIELD_ID.RICHTUNG:
                    switch (_type)
                    {
                        case BearbeitungType.Nut:
                            returnValue = BearbeitungInteractiveControlsType.Richtung_Nut;
                            break;

                        case BearbeitungType.Lochreihe:
                            returnValue = BearbeitungInteractiveControlsType.Richtung_Lochreihen;
                            break;
                    }
                    break;
                // ENDFORM maps to the groove end-form control for every _type, and getValue then
                // reports _kmsBearb.Endform.
                case FIELD_ID.ENDFORM:
                    returnValue = BearbeitungInteractiveControlsType.Endform_Nut;
                    break;
                default:
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Forwards the combo box button click to OnFavoritClick, keeping the original sender. If
        /// nobody is subscribed, the click has no effect.
        /// </summary>
        protected override void comboBoxPropertyViewModel_OnButtonClick(Object sender, EventArgs e)
        {
            if (OnFavoritClick != null)
            {
                // The incoming EventArgs is not passed on; subscribers always receive
                // EventArgs.Empty.
                OnFavoritClick(sender, EventArgs.Empty);
            }
        }

        public void SelectedCell(int cell)
        {
        }

        /// <summary>
        /// Sets IsChanged on every property to the given flag. DataChanged is cleared whatever the
        /// flag is, so SetChange(true) marks the properties but leaves the row-level flag false.
        /// </summary>
        public override void SetChange(bool change)
        {
            foreach (var prop in Properties)
            {
                prop.IsChanged = change;
            }
            DataChanged = false;
        }

        /// <summary>
        /// Works in two directions, chosen by _memorizer. When it is false, the current start and
        /// end coordinates are copied from _kmsBearb into _lineareTeilungMemorizerFloat. When it is
        /// true, those stored values are written back into the numeric point properties. The array
        /// layout is indices 0 to 2 for start X, Y, Z and 3 to 5 for end X, Y, Z, so it needs at
        /// least six elements.
        /// </summary>
        private void updateStartEndValues()
        {
            if (_memorizer)
            {
                // Only Lochreihe and Nut restore end points; for other operation types, indices 3
                // to 5 are stored but never written back.
                if (_type == BearbeitungType.Lochreihe || _type == BearbeitungType.Nut)
                {
                    // Each stored millimetre float is turned into a string with Convert.ToString,
                    // which uses the current culture. It is then converted by mm2unit, and the
                    // result is made a string again for the property value.
                    _startNumPunktx.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[0])));
                    _startNumPunkty.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[1])));
                    _startNumPunktz.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[2])));
                    _endNumPunktx.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[3])));
                    _endNumPunkty.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[4])));
                    _endNumPunktz.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[5])));
                }
                else
                {
                    // Start point only: indices 0 to 2 go to the start X, Y and Z numeric
                    // properties, and the end properties keep whatever values they had.
                    _startNumPunktx.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[0])));
                    _startNumPunkty.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[1])));
                    _startNumPunktz.Value = Convert.ToString(mm2unit(Convert.ToString(_lineareTeilungMemorizerFloat[2])));
                }
            }
            else
            {
                // The snapshot is taken in millimetres as held in _kmsBearb; conversion to display
                // units happens only when the values are restored above.
                _lineareTeilungMemorizerFloat[0] = _kmsBearb.Insert_X;
                _lineareTeilungMemorizerFloat[1] = _kmsBearb.Insert_Y;
                _lineareTeilungMemorizerFloat[2] = _kmsBearb.Insert_Z;
                _lineareTeilungMemorizerFloat[3] = _kmsBearb.End_Pt_X;
                _lineareTeilungMemorizerFloat[4] = _kmsBearb.End_Pt_Y;
                _lineareTeilungMemorizerFloat[5] = _kmsBearb.End_Pt_Z;
            }
        }
    }
}
