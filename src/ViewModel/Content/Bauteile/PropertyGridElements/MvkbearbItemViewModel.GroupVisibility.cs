/*
 * Decides which property-grid rows of a processing element are shown, based on its processing
 * type, and builds the grid group for that element's orientation. SwitchVisibility takes an
 * integer type code, stores the matching BearbeitungType in _type and sets IsVisible on a fixed
 * set of row view-model fields, so each case fully defines which rows are shown for that type.
 * _lineareTeilung decides which of the two end-point row sets is shown for Falz and Nut. Every row
 * field except _senkungControlsList is dereferenced without a null check, so all of them must be
 * created before SwitchVisibility runs. FillGroupPropertyOrientierung creates the orientation
 * combo and X/Y/Z boxes only when _kmsBearb is present, and then calls updateOrientierungVisuality
 * with the stored orientation index.
 */
using ElementManagerControl.View;
using imos.Data;
using imos.Data.Model.Bauteile;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;
using WPFFramework;

using WPFFramework.ContextMenus.DynContextMenus;

namespace ElementManagerControl.ViewModel.Content.Bauteile.PropertyGridElements
{
    public abstract partial class MvkbearbItemViewModel : GridRowItemViewModel, IContextMenuHandler, IGridViewAddNewRowViewModel, IGridViewDuplicateRowViewModel, IGridViewCopyPasteRowViewModel, IGridViewRemoveRowViewModel
    {
        #region : Group functions :

        /// <summary>
        /// Shows or hides the properties depending on the processing type of the Mvkbearb element
        /// </summary>
        private void SwitchVisibility(int newtype)
        {
            // The int code is compared against each BearbeitungType value cast to int. A code that
            // matches no case goes to default, which changes nothing.
            switch (newtype)
            {
                //BOHRUNG
                case (int)BearbeitungType.Bohrung:
                    {
                        // _type is written inside each case, so it only changes when the code
                        // matches a known type and always agrees with the visibility set below.
                        _type = BearbeitungType.Bohrung;

                        // A drilling has no end point, so both end-point row sets are hidden no
                        // matter what _lineareTeilung holds.
                        _endPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endPunkty.IsVisible = false;
                        _endPunktz.IsVisible = false;
                        _endNumPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = false;
                        _endNumPunktz.IsVisible = false;
                        // Among the dimension rows, drilling shows only depth and diameter. Width,
                        // the pocket sizes and the corner radius stay hidden.
                        _tiefe.IsVisible = true;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = true;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = false;
                        _rechtecktaschbreite.IsVisible = false;
                        _rechtecktaschtiefe.IsVisible = false;
                        _eckeRadius.IsVisible = false;

                        // All tool, feed, speed and infeed rows are hidden for drilling.
                        _falzbreite.IsVisible = false;
                        _kantenprofil.IsVisible = false;
                        _empftykanteprofil.IsVisible = false;
                        _werkzeug.IsVisible = false;
                        _vorschubXY.IsVisible = false;
                        _vorschubZ.IsVisible = false;
                        _drehzahl.IsVisible = false;
                        _zustellung.IsVisible = false;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        // The grid and the three combo rows are hidden for drilling.
                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = false;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        // This is the only case that turns the senkung rows on. Every other case
                        // hides them. The list is null-checked because it may not exist, while the
                        // other fields are used directly and would throw if they were null.
                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = true);
                        break;
                    }


                //FALZARBEITUNG
                case (int)BearbeitungType.Falz:
                    {
                        // Falz shows one of the two end-point sets, chosen by _lineareTeilung.
                        _type = BearbeitungType.Falz;

                        // The two sets are always opposite. With _lineareTeilung true,
                        // _endPunktx/y/z are shown and _endNumPunktx/y/z are hidden. With false,
                        // the numeric set is shown and the plain set is hidden. The user never
                        // sees both sets at once.
                        _endNumPunktx.IsVisible = !_lineareTeilung;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = !_lineareTeilung;
                        _endNumPunktz.IsVisible = !_lineareTeilung;
                        _endPunktx.IsVisible = _lineareTeilung;
                        _endPunkty.IsVisible = _lineareTeilung;
                        _endPunktz.IsVisible = _lineareTeilung;
                        // Falz is the only type that shows _breite. It shows it together with
                        // depth, while diameter and all pocket rows are hidden.
                        _tiefe.IsVisible = true;
                        _breite.IsVisible = true;
                        _durchmesser.IsVisible = false;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = false;
                        _rechtecktaschbreite.IsVisible = false;
                        _rechtecktaschtiefe.IsVisible = false;
                        _eckeRadius.IsVisible = false;

                        // _falzbreite is hidden here even though the type is Falz. Of the profile
                        // and tool rows, only _kantenprofil is shown.
                        _falzbreite.IsVisible = false;
                        _kantenprofil.IsVisible = true;
                        _empftykanteprofil.IsVisible = false;
                        _werkzeug.IsVisible = false;
                        _vorschubXY.IsVisible = false;
                        _vorschubZ.IsVisible = false;
                        _drehzahl.IsVisible = false;
                        _zustellung.IsVisible = false;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        // Falz shows all three combos (rasterbezug, profilseite, bearbeitung) but
                        // hides the grid row.
                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = true;
                        _profilseiteCombo.IsVisible = true;
                        _bearbeitungCombo.IsVisible = true;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                //NUTARBEITUNG
                case (int)BearbeitungType.Nut:
                    {
                        // Nut uses the same end-point rule as Falz. It differs in showing diameter
                        // instead of width, hiding _kantenprofil, and showing the grid rows
                        // instead of the profile side and processing combos.
                        _type = BearbeitungType.Nut;
                        _endNumPunktx.IsVisible = !_lineareTeilung;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = !_lineareTeilung;
                        _endNumPunktz.IsVisible = !_lineareTeilung;
                        _endPunktx.IsVisible = _lineareTeilung;
                        _endPunkty.IsVisible = _lineareTeilung;
                        _endPunktz.IsVisible = _lineareTeilung;
                        _tiefe.IsVisible = true;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = true;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = false;
                        _rechtecktaschbreite.IsVisible = false;
                        _rechtecktaschtiefe.IsVisible = false;
                        _eckeRadius.IsVisible = false;

                        _falzbreite.IsVisible = false;
                        _kantenprofil.IsVisible = false;
                        _empftykanteprofil.IsVisible = false;
                        _werkzeug.IsVisible = false;
                        _vorschubXY.IsVisible = false;
                        _vorschubZ.IsVisible = false;
                        _drehzahl.IsVisible = false;
                        _zustellung.IsVisible = false;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        // Nut is the only case that shows _raster. Its reference combo is shown
                        // with it, while _profilseiteCombo and _bearbeitungCombo are hidden.
                        _raster.IsVisible = true;
                        _rasterbezugCombo.IsVisible = true;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                //ArbeitGruppe
                case (int)BearbeitungType.WorkGroup:
                    {
                        // A work group shows exactly one row from this method, _workgroupName.
                        // Every other row, including the senkung list, is hidden.
                        _type = BearbeitungType.WorkGroup;
                        _endPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endPunkty.IsVisible = false;
                        _endPunktz.IsVisible = false;
                        _endNumPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = false;
                        _endNumPunktz.IsVisible = false;
                        _tiefe.IsVisible = false;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = false;
                        _workgroupName.IsVisible = true;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = false;
                        _rechtecktaschbreite.IsVisible = false;
                        _rechtecktaschtiefe.IsVisible = false;
                        _eckeRadius.IsVisible = false;

                        _falzbreite.IsVisible = false;
                        _kantenprofil.IsVisible = false;
                        _empftykanteprofil.IsVisible = false;
                        _werkzeug.IsVisible = false;
                        _vorschubXY.IsVisible = false;
                        _vorschubZ.IsVisible = false;
                        _drehzahl.IsVisible = false;
                        _zustellung.IsVisible = false;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = false;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                //KREISTASCHENARBEITUNG
                case (int)BearbeitungType.Kreistasche:
                    {
                        // Circle pocket hides the general depth row and uses _rechtecktaschtiefe
                        // as its depth, alongside _kreistaschdurchmesser.
                        _type = BearbeitungType.Kreistasche;
                        _endPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endPunkty.IsVisible = false;
                        _endPunktz.IsVisible = false;
                        _endNumPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = false;
                        _endNumPunktz.IsVisible = false;
                        _tiefe.IsVisible = false;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = false;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = true;
                        _rechtecktaschlaenge.IsVisible = false;
                        _rechtecktaschbreite.IsVisible = false;
                        // _rechtecktaschtiefe is the depth row shared by every pocket and milling
                        // case (Kreistasche, Rechtecktasche, Konturfraesung, Fraesung). In each of
                        // those cases _tiefe is hidden.
                        _rechtecktaschtiefe.IsVisible = true;
                        _eckeRadius.IsVisible = false;

                        _falzbreite.IsVisible = false;
                        // From here, circle pocket shows the edge profile, tool, both feeds, speed
                        // and infeed rows. It hides the front, back and front-depth infeed rows.
                        _kantenprofil.IsVisible = true;
                        _empftykanteprofil.IsVisible = true;
                        _werkzeug.IsVisible = true;
                        _vorschubXY.IsVisible = true;
                        _vorschubZ.IsVisible = true;
                        _drehzahl.IsVisible = true;
                        _zustellung.IsVisible = true;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        // Grid and combo rows belong only to Falz and Nut. They are hidden for
                        // every pocket and milling type.
                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = false;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                //RECHTECKTASCHENARBEITUNG
                case (int)BearbeitungType.Rechtecktasche:
                    {
                        // Rectangle pocket shows length, width, depth and corner radius, plus the
                        // same tool rows as circle pocket. _kreistaschdurchmesser and _falzbreite
                        // stay hidden.
                        _type = BearbeitungType.Rechtecktasche;
                        _endPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endPunkty.IsVisible = false;
                        _endPunktz.IsVisible = false;
                        _endNumPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = false;
                        _endNumPunktz.IsVisible = false;
                        _tiefe.IsVisible = false;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = false;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = true;
                        _rechtecktaschbreite.IsVisible = true;
                        _rechtecktaschtiefe.IsVisible = true;
                        _eckeRadius.IsVisible = true;

                        _falzbreite.IsVisible = false;
                        _kantenprofil.IsVisible = true;
                        _empftykanteprofil.IsVisible = true;
                        _werkzeug.IsVisible = true;
                        _vorschubXY.IsVisible = true;
                        _vorschubZ.IsVisible = true;
                        _drehzahl.IsVisible = true;
                        _zustellung.IsVisible = true;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = false;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                // RECHTECKIGEN NUTEN BEARBEITEN
                case (int)BearbeitungType.Konturfraesung:
                    {
                        // Konturfraesung shows the largest set of rows in this method. It has all
                        // rectangle-pocket rows plus _falzbreite and the three front/back infeed
                        // rows.
                        _type = BearbeitungType.Konturfraesung;
                        _endPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endPunkty.IsVisible = false;
                        _endPunktz.IsVisible = false;
                        _endNumPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = false;
                        _endNumPunktz.IsVisible = false;
                        _tiefe.IsVisible = false;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = false;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = true;
                        _rechtecktaschbreite.IsVisible = true;
                        _rechtecktaschtiefe.IsVisible = true;
                        _eckeRadius.IsVisible = true;

                        // _falzbreite is shown only for Konturfraesung and Fraesung, not for the
                        // Falz case itself.
                        _falzbreite.IsVisible = true;
                        _kantenprofil.IsVisible = true;
                        _empftykanteprofil.IsVisible = true;
                        _werkzeug.IsVisible = true;
                        _vorschubXY.IsVisible = true;
                        _vorschubZ.IsVisible = true;
                        _drehzahl.IsVisible = true;
                        _zustellung.IsVisible = true;
                        // Only Konturfraesung shows the front infeed, back infeed and front infeed
                        // depth rows. Every other case hides them.
                        _zustellvorne.IsVisible = true;
                        _zustellhinten.IsVisible = true;
                        _zustelltiefevorne.IsVisible = true;

                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = false;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                // Fraesung matches Konturfraesung row for row, except that the three front/back
                // infeed rows are hidden. It also equals rectangle pocket plus _falzbreite.
                case (int)BearbeitungType.Fraesung:
                    {
                        _type = BearbeitungType.Fraesung;
                        _endPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endPunkty.IsVisible = false;
                        _endPunktz.IsVisible = false;
                        _endNumPunktx.IsVisible = false;//is used to calculate gedrehten punkt
                        _endNumPunkty.IsVisible = false;
                        _endNumPunktz.IsVisible = false;
                        _tiefe.IsVisible = false;
                        _breite.IsVisible = false;
                        _durchmesser.IsVisible = false;
                        _workgroupName.IsVisible = false;

                        _kreistaschdurchmesser.IsVisible = false;
                        _rechtecktaschlaenge.IsVisible = true;
                        _rechtecktaschbreite.IsVisible = true;
                        _rechtecktaschtiefe.IsVisible = true;
                        _eckeRadius.IsVisible = true;

                        _falzbreite.IsVisible = true;
                        _kantenprofil.IsVisible = true;
                        _empftykanteprofil.IsVisible = true;
                        _werkzeug.IsVisible = true;
                        _vorschubXY.IsVisible = true;
                        _vorschubZ.IsVisible = true;
                        _drehzahl.IsVisible = true;
                        _zustellung.IsVisible = true;
                        _zustellvorne.IsVisible = false;
                        _zustellhinten.IsVisible = false;
                        _zustelltiefevorne.IsVisible = false;

                        _raster.IsVisible = false;
                        _rasterbezugCombo.IsVisible = false;
                        _profilseiteCombo.IsVisible = false;
                        _bearbeitungCombo.IsVisible = false;

                        if (_senkungControlsList != null)
                            _senkungControlsList.ForEach(item => item.IsVisible = false);
                        break;
                    }
                // No field is touched for an unknown code. _type and every IsVisible value keep
                // what the previous call set. On a first call, they keep their initial values.
                default:
                    break;
            }

        }


        /// <summary>
        /// Creates the orientation group of the Mvkbearb element
        /// </summary>
        protected GroupPropertyViewModel FillGroupPropertyOrientierung()
        {
            // A new group is built on each call. Calling this method again replaces the combo and
            // X/Y/Z fields with new instances, and any earlier group keeps the old ones.
            var groupProperty = new GroupPropertyViewModel();
            // The label and the combo below both use text id 9355 with the same default text. The
            // group image is the constant no-image resource.
            groupProperty.Label = Translate(9355, "Orientierung");
            groupProperty.Image = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);

            //if object has no valid value do not display combobox and textbox
            //formaly the combo would be set to nullws and the combo displaye "x"
            //but it is not a valid value -> because it would save the wrong value
            if (_kmsBearb != null)
            {
                #region orientierung group

                // The combo is bound to the orientation field of _kmsBearb. Its choices come from
                // the processing-orientation data list.
                _orientierungCombo = CreateComboBox(
                        9355, "Orientierung",
                        FIELD_ID.ORIENTIERUNG,
                        _kmsBearb,
                        _dataList.GetList(HelperClassen.IMOSDATALIST_TYPE.BEARBEITUNG_ORIENTIERUNG)
                    );
                // A space and the translated tag for id 9451 are added to the label. If Translate
                // returns both defaults, the label reads "Orientierung [OR]".
                _orientierungCombo.Label += string.Format(" {0}", Translate(9451, "[OR]"));

                groupProperty.Properties.Add(_orientierungCombo);

                // The three numeric boxes share text id 9355 and differ only in field id. The axis
                // suffix added after each one gives, for example, "Orientierung X" for this box.
                _orientierungX = CreateNumTextBox(
                             9355, "Orientierung",
                             FIELD_ID.ORIENTIERUNG_X,
                             _kmsBearb
                         );
                _orientierungX.Label += " X";

                _orientierungY = CreateNumTextBox(
                             9355, "Orientierung",
                             FIELD_ID.ORIENTIERUNG_Y,
                             _kmsBearb
                         );
                _orientierungY.Label += " Y";

                _orientierungZ = CreateNumTextBox(
                             9355, "Orientierung",
                             FIELD_ID.ORIENTIERUNG_Z,
                             _kmsBearb
                         );
                _orientierungZ.Label += " Z";

                // The order of Add sets the row order in the group: combo, X, Y, Z, then one empty
                // entry. That makes five entries in total.
                groupProperty.Properties.Add(_orientierungX);
                groupProperty.Properties.Add(_orientierungY);
                groupProperty.Properties.Add(_orientierungZ);
                // An EmptyPropertyViewModel is added after Z as the fifth entry. It is not bound
                // to any field of _kmsBearb.
                groupProperty.Properties.Add(new EmptyPropertyViewModel());

                // This runs only after the combo and all three boxes have been assigned, so it
                // gets the instances created in this call. It is passed the stored
                // _orientierungIndex, not a value read from the new combo.
                updateOrientierungVisuality(_orientierungIndex);

                #endregion
            }

            // When _kmsBearb is null, the group is still returned with its label and image but
            // without any properties. The orientation fields are then left as they were before the
            // call.
            return groupProperty;
        }
        #endregion
    }
}
