/*
 * Saves, saves under a new name, and deletes a door element together with its left and right
 * single-door records, connector records and article XML data, and supplies the values that the
 * property grid shows for door fields. SaveData and SaveAs share the same flow: Validate_Is_Filler
 * runs first, then a Yes/No question appears if the primary connector has TechnoConn false, and
 * only then are records written. SaveData updates the existing rows, while SaveAs inserts copies
 * under the new name. The protected Get…Value overrides pick a helper by the runtime type of the
 * data object and by the FIELD_ID, and throw NotSupportedException for any other type. Kms preset
 * dimensions are fetched from _apiInterface on demand and cached in fields, with uint.MaxValue
 * meaning "not fetched yet".
 */
using System;
using System.Windows;

using imos.Data;
using imos.Data.Model;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Basisdaten;

using WPFFramework;
using WPFFramework.HelperClassen;
using WPFFramework.Services;

using ElementManagerControl;
using ElementManagerControl.HelperClassen;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data.Services.Data;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Repräsentiert ein ViewModel im MVVM, das den Wert der Türen im abgebildeten Properties-Fenster kapselt.
    /// </summary>
    public partial class EinzelteileTuerenPropertyGridViewModel : BasePropertyGridViewModel
    {
        #region Methods
        /// <summary>
        /// Zentrales Speichern der Viewmodeldaten.
        /// Diese Methode muss alle saveables abarbeiten.
        /// </summary>
        public bool SaveData()
        {
            // Starts as true, so when _door or _cpConnprim is null nothing is written and the
            // method still reports success.
            bool bReturn = true;

            // Runs before the null check and before the question, so the filler flag on _door can
            // be cleared in memory even when the user declines and nothing is saved.
            Validate_Is_Filler();

            if (_door != null && _cpConnprim != null)
            {
                // TechnoConn false marks connectors that, as the question text says, are no longer
                // supported. Answering No leaves bReturn false and skips every write. Answering
                // Yes sets TechnoConn true, so the record written below no longer triggers the
                // question.
                if(_cpConnprim.TechnoConn == false)
                {
                    bReturn = false;
                    string strQuestion = Translate(19701, "Dieses Element enthält Verbinder, die nicht mehr unterstützt werden. Durch den Speichervorgang werden diese Verbinder entfernt. Wollen Sie das Element dennoch speichern?");
                    MessageBoxResult result = new MessageBoxHelper(Translate(6512, "Speichern"), strQuestion, System.Windows.MessageBoxImage.Question).ShowYesNoBox();
                    if (result == MessageBoxResult.Yes)
                    {
                        _cpConnprim.TechnoConn = true;
                        bReturn = true;
                    }
                }

                if(bReturn == true)
                {
                    // saveInfo runs on _door before Update, so any values it sets on the door
                    // reach the database in this same update.
                    saveInfo(_door);
                    _door.Update();

                    // Each single-door record gets the name derived from the door name with
                    // CreateNameTuer (true for left, false for right). It is then written by
                    // Delete followed by Insert instead of Update.
                    _doorRelations.Tuer_L.Name = CreateNameTuer(_door.Name, true);
                    _doorRelations.Tuer_L.Delete();
                    _doorRelations.Tuer_L.Insert();

                    _doorRelations.Tuer_R.Name = CreateNameTuer(_door.Name, false);
                    _doorRelations.Tuer_R.Delete();
                    _doorRelations.Tuer_R.Insert();

                    // Connectors are written after the doors. The connector list and the article
                    // XML group are optional and are skipped when null.
                    _cpConnprim.Update();

                    if (_cpConnlist != null)
                    {
                        foreach (var item in _cpConnlist)
                        {
                            item.Update();
                        }
                    }

                    if(_articleXmlGroup != null)
                    {
                        _articleXmlGroup.SaveData();
                    }
                }               
            }

            //Waren die Daten gültig?
            return bReturn;
        }

        /// <summary>
        /// Uses the same confirmation flow as SaveData, but under the "Speichern unter" title, and
        /// writes every record with Insert under newname instead of updating. Returns false only
        /// when the user declines the question. Returns true without writing when _door or
        /// _cpConnprim is null.
        /// </summary>
        public bool SaveAs(string newname)
        {
            bool saveExecuted = true;
            Validate_Is_Filler();

            if (_door != null && _cpConnprim != null)
            {
                if (_cpConnprim.TechnoConn == false)
                {
                    saveExecuted = false;
                    string question = Translate(19701, "Dieses Element enthält Verbinder, die nicht mehr unterstützt werden. Durch den Speichervorgang werden diese Verbinder entfernt. Wollen Sie das Element dennoch speichern?");
                    MessageBoxResult result = new MessageBoxHelper(Translate(19057, "Speichern unter"), question, System.Windows.MessageBoxImage.Question).ShowYesNoBox();
                    if (result == MessageBoxResult.Yes)
                    {
                        _cpConnprim.TechnoConn = true;
                        saveExecuted = true;
                    }
                }

                if (saveExecuted == true)
                {
                    // saveInfo is applied before the name fields change, so it still sees the door
                    // under its current name.
                    saveInfo(_door);

                    // The door's own Tuer_L and Tuer_R fields receive the same derived names as
                    // the single-door records inserted below. The static DeleteData later reads
                    // these two fields to find those records.
                    _door.Name = newname;
                    _door.Tuer_L = CreateNameTuer(newname, true);
                    _door.Tuer_R = CreateNameTuer(newname, false);
                    _door.Insert();

                    _doorRelations.Tuer_L.Name = CreateNameTuer(newname, true);
                    _doorRelations.Tuer_L.Insert();

                    _doorRelations.Tuer_R.Name = CreateNameTuer(newname, false);
                    _doorRelations.Tuer_R.Insert();

                    // The primary connector and every connector list entry are renamed to newname,
                    // so they are all stored under the element name. The article XML group is
                    // saved under the same name.
                    _cpConnprim.Name = newname;
                    _cpConnprim.Insert();

                    if (_cpConnlist != null)
                    {
                        foreach (var item in _cpConnlist)
                        {
                            item.Name = newname;
                            item.Insert();
                        }
                    }

                    if(_articleXmlGroup != null)
                    {
                        _articleXmlGroup.SaveAs(newname);
                    }
                }

            }

            return saveExecuted;
        }

        /// <summary>
        /// Keeps Is_Filler only for a door whose TuerKlappe is 0 and whose Nod is 1. For example,
        /// TuerKlappe 0 with Nod 2 resets Is_Filler to 0. The grid element is then refreshed so the
        /// checkbox shows the cleared value; the null-conditional call skips the refresh when that
        /// element does not exist.
        /// </summary>
        private void Validate_Is_Filler()
        {
            //Das Ausfüll-Kz F der Tür löschen, wenn es keine Tür (TKz) ist oder die Tür nicht überlappend Dicht (Nod=1) ist.
            if (_door != null)
            {
                if (_door.TuerKlappe != 0 || _door.Nod != 1)
                {
                    _door.Is_Filler = 0;
                    _konstruktionIsFiller?.RefreshValue();
                }
            }
        }

        /// <summary>
        /// Löscht die Daten des geöffneten Artikels.
        /// Alle notwendigen delete-Operation zusammenfassen.
        /// Tür löschen, Favoriten löschen, Verbinder löschen, ...
        /// </summary>
        public bool DeleteData(string itemName)
        {
            // Works on itemName rather than _door.Name. It returns false when _door is null, or
            // when Door.Delete removed no row, and in that case no related record is touched.
            bool bReturn = false;

            if (_door != null)
            {
                if (Door.Delete(_sqlConnect, itemName) > 0)
                {
                    // The single-door records are found by the names CreateNameTuer derives from
                    // itemName, the same rule SaveData and SaveAs use when writing them.
                    DoorSing.Delete(_sqlConnect, CreateNameTuer(itemName, true));
                    DoorSing.Delete(_sqlConnect, CreateNameTuer(itemName, false));

                    // Löschen des Elementes aus den Favoriten
                    _favouriteList.RemoveFavourite(EnumShare.FavoriteListType.tuerElement, itemName);

                    CPConnprim.Delete(_sqlConnect, itemName);
                    CPConnlistCollection.Delete(_sqlConnect, itemName);

                    // The result becomes true once the door, single doors, favourite and
                    // connectors are deleted, before the article attribute rows are removed.
                    bReturn = true;

                    // Element aus der ImosItemAttribute tabelle löschen
                    ArticleXmlItemAttrData artXmlData = new ArticleXmlItemAttrData();
                    artXmlData.Delete(13, itemName);
                }
            }

            return bReturn;
        }

        /// <summary>
        /// Does nothing for a null or empty name. Otherwise it reads the door and takes the
        /// single-door names from its stored Tuer_L and Tuer_R fields instead of deriving them, and
        /// passes the temporary flag through to DoorSing.Delete. Unlike the instance DeleteData, it
        /// removes only the door and its two single-door records; favourites, connectors and
        /// article attributes are left in place.
        /// </summary>
        public static void DeleteData(ISQLConnect sqlConnect, string name, bool temporary)
        {
            Door door = null;

            if (!string.IsNullOrEmpty(name))
            {
                door = new Door(sqlConnect);
                door.Read(name);

                DoorSing.Delete(sqlConnect, door.Tuer_L, temporary);
                DoorSing.Delete(sqlConnect, door.Tuer_R, temporary);

                door.Delete();
                door = null;
            }
        }

        /// <summary>
        /// Lädt die zum PropertyGrid Item hinterlegten Werte aus der Datenbank.
        /// </summary>
        /// <typeparam name="T">Typ des aktuellen Eigenschaftswertes.</typeparam>
        /// <param name="fields">Objekt von welchem der Wert geholt werden soll.</param>
        /// <param name="type">Der zu ladende Eigenschaftswert.</param>
        /// <returns>Der Wert als String.</returns>
        protected override string GetStringValue<T>(IimosData fields, T type)
        {
            // `as FIELD_ID?` yields null when T is not FIELD_ID. That case throws, as does a data
            // object that is none of the four handled types. The is-checks below are tested in
            // order, so an object matching several interfaces is handled by the first one that
            // matches.
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || (!(fields is IDoor) && !(fields is IDoorSing) && !(fields is IKms) && !(fields is DoorRelations))) { throw new NotSupportedException(); }
            string value = string.Empty;
            if (fields is IDoor)
            {
                IDoor door = fields as IDoor;
                value = GetDoorStringValue(door, fieldType.Value);
            }
            else if (fields is IDoorSing)
            {
                IDoorSing doorSingle = fields as IDoorSing;
                value = GetDoorSingStringValue(doorSingle, fieldType.Value);
            }
            else if (fields is IKms)
            {
                IKms kms = fields as IKms;
                value = GetKmsStringValue(kms, fieldType.Value);
            }
            else if (fields is DoorRelations)
            {
                DoorRelations relations = fields as DoorRelations;
                value = GetDoorRelationsStringValue(relations, fieldType.Value);
            }
            return value;
        }

        private string GetDoorStringValue(IDoor model, FIELD_ID type)
        {
            string value = string.Empty;
            switch (type)
            {
                // Any field not listed in this switch returns an empty string. Each numeric case
                // pairs a float with a second stored field and leaves the formatting of the pair
                // to DataFieldConverter.
                case FIELD_ID.AUSPRAEGUNG_BESCHREIBUNGSTEXT:
                    value = model.CPInfotext;
                    break;
                case FIELD_ID.AUSPRAEGUNG_BAUTEILINFO:
                    value = model.Bt_Info;
                    break;
                // The left and the both-sides indent fields share the same source, FrontDist.
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_LINKS:
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_BEIDSEITIG:
                    value = DataFieldConverter.ConvertToString<float>(model.FrontDist, model.SFrontDis);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_RECHTS:
                    // The right indent is shown as FrontDist minus FrontDistR. For example,
                    // FrontDist 20 and FrontDistR 5 display 15.
                    value = DataFieldConverter.ConvertToString<float>(model.FrontDist - model.FrontDistR, model.SFrontDisR);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_FUGE:
                    value = DataFieldConverter.ConvertToString<float>(model.Fuge_2t, model.Fuge2_form);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_OBEN:
                    value = DataFieldConverter.ConvertToString<float>(model.DistUp, model.SdistUp);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_UNTEN:
                    value = DataFieldConverter.ConvertToString<float>(model.DistDn, model.SdistDn);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_ANSCHL:
                    value = DataFieldConverter.ConvertToString<float>(model.DistC, model.SdistC);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_AUFSCHL:
                    value = DataFieldConverter.ConvertToString<float>(model.DistJ, model.SdistJ);
                    break;
                case FIELD_ID.SCHLAGLEISTE_BREITE:
                    value = DataFieldConverter.ConvertToString<float>(model.SL_Breite, model.SL_SBreite);
                    break;
                case FIELD_ID.SCHLAGLEISTE_AUFLAGE:
                    value = DataFieldConverter.ConvertToString<float>(model.SL_Auflage, model.SL_SAuflag);
                    break;
                case FIELD_ID.SCHLAGLEISTE_ABSTAND_OBEN:
                    value = DataFieldConverter.ConvertToString<float>(model.SL_AbOben, model.SL_SAbOben);
                    break;
                case FIELD_ID.SCHLAGLEISTE_ABSTAND_UNTEN:
                    value = DataFieldConverter.ConvertToString<float>(model.SL_AbUnten, model.SL_SAbUnt);
                    break;
                case FIELD_ID.SCHLAGLEISTE_TIEFENVERSATZ:
                    value = model.SL_Tiefenv;
                    break;
            }

            return value;
        }

        private string GetDoorSingStringValue(IDoorSing model, FIELD_ID type)
        {
            string value = string.Empty;
            switch (type)
            {
                // Both damper fields read AltLin_Buffer of the single-door record that is passed
                // in; the caller selects the side by passing Tuer_L or Tuer_R.
                case FIELD_ID.VERBINDER_DAEMPFER_LINKS:
                case FIELD_ID.VERBINDER_DAEMPFER_RECHTS:
                    value = model.AltLin_Buffer;
                    break;
                default:
                    break;
            }
            return value;
        }

        /// <summary>
        /// Serves only the combined left/right damper field and returns empty for any other field,
        /// or when no door is attached.
        /// </summary>
        private string GetDoorRelationsStringValue(DoorRelations model, FIELD_ID type)
        {
            string value = string.Empty;
            if (type == FIELD_ID.VERBINDER_DAEMPFER_LINKS_RECHTS && model.Door != null)
            {
               //Anzahl - > Typ
                int nodID = model.Door.Nod;
                switch (nodID)
                {
                    case 1: //Überlappend (doppelt)
                        // The null check matters because AltLin_Buffer can be null, and
                        // string.Copy throws on null; a null buffer leaves the result empty.
                        string buffer = GetDoorSingStringValue(model.Tuer_L, FIELD_ID.VERBINDER_DAEMPFER_LINKS);
                        if (buffer != null)
                        {
                            value = (string.Copy(buffer));
                        }
                        break;
                    case 2: //Anschlag (einfach)
                        // With two doors, the combined field shows a value only when both sides
                        // agree. For example, "A" and "A" give "A", while "A" and "B", or one null
                        // side, give an empty string.
                        string bufferL = GetDoorSingStringValue(model.Tuer_L, FIELD_ID.VERBINDER_DAEMPFER_LINKS);
                        string bufferR = GetDoorSingStringValue(model.Tuer_R, FIELD_ID.VERBINDER_DAEMPFER_RECHTS);
                        if (bufferL != null && bufferR != null && string.Equals(bufferL, bufferR))
                        {
                            value = (string.Copy(bufferL));
                        }
                        break;
                    default:
                        break;
                }
            }
            return value;
        }

        /// <summary>
        /// Hidden preset-dimension groups return empty before any value is looked up. All three
        /// axes of a group depend on the visibility of that group's Z element. After that, cached
        /// API dimensions are preferred per axis, with the Kms record as the fallback.
        /// </summary>
        private string GetKmsStringValue(IKms kms, FIELD_ID type)
        {
            string value = string.Empty;

            switch (type)
            {
                case FIELD_ID.VORGABEMASS_X:
                case FIELD_ID.VORGABEMASS_Y:
                case FIELD_ID.VORGABEMASS_Z:
                    {
                        if (_massZ != null && _massZ.IsVisible == false)
                        {
                            //return empty if not visible
                            //otherwise the value will be displayd on revealing
                            return string.Empty;
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_LINKE_X:
                case FIELD_ID.VORGABEMASS_LINKE_Y:
                case FIELD_ID.VORGABEMASS_LINKE_Z:
                    {
                        if (_massLinkeZ != null && _massLinkeZ.IsVisible == false)
                        {
                            //return empty if not visible
                            //otherwise the value will be displayd on revealing
                            return string.Empty;
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_RECHTE_X:
                case FIELD_ID.VORGABEMASS_RECHTE_Y:
                case FIELD_ID.VORGABEMASS_RECHTE_Z:
                    {
                        if (_massRechteZ != null && _massRechteZ.IsVisible == false)
                        {
                            //return empty if not visible
                            //otherwise the value will be displayd on revealing
                            return string.Empty;
                        }
                        break;
                    }
                default:
                    break;
            }

            // uint.MaxValue marks the left preset as not fetched yet. HoleKmsVorgabemasse fills
            // the three ref fields and returns a bit mask, which is stored so later calls reuse
            // the cached values. Without an API interface, or with an empty left part name, the
            // mask is 0 and every axis falls back to the Kms record.
            if (_bauteilLinksVorgabeMassFlag == uint.MaxValue) 
            {
                _bauteilLinksVorgabeMassFlag = (_apiInterface != null && !string.IsNullOrEmpty(_bauteilLinke.Name)) 
                    ? 
                    _apiInterface.HoleKmsVorgabemasse(_bauteilLinke.Name, 
                    ref _bauteilLinksVorgabeMassDX, 
                    ref _bauteilLinksVorgabeMassDY, 
                    ref _bauteilLinksVorgabeMassDZ) 
                    : 
                    0;
            }

            // Same lazy fetch as above for the right part, with its own mask and its own three
            // cached dimensions.
            if (_bauteilRechtsVorgabeMassFlag == uint.MaxValue)
            {
                _bauteilRechtsVorgabeMassFlag = (_apiInterface != null && !string.IsNullOrEmpty(_bauteilRechte.Name))
                    ?
                    _apiInterface.HoleKmsVorgabemasse(_bauteilRechte.Name,
                    ref _bauteilRechtsVorgabeMassDX,
                    ref _bauteilRechtsVorgabeMassDY,
                    ref _bauteilRechtsVorgabeMassDZ)
                    :
                    0;
            }

            // Bit 0x01 selects X, 0x02 selects Y and 0x04 selects Z from the API values. For
            // example, mask 5 takes X and Z from the API and Y from kms.Sampdim_Y. The side-less
            // VORGABEMASS fields use the left mask and left values.
            switch (type)
            {
                case FIELD_ID.VORGABEMASS_X:
                case FIELD_ID.VORGABEMASS_LINKE_X:
                    {
                        if ((_bauteilLinksVorgabeMassFlag & 0x01) == 0x01)
                        {
                            value = DataFieldConverter.ConvertToString<double>(_bauteilLinksVorgabeMassDX);
                        }
                        else
                        {
                            value = DataFieldConverter.ConvertToString<float>(kms.Sampdim_X);
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_RECHTE_X:
                    {
                        if ((_bauteilRechtsVorgabeMassFlag & 0x01) == 0x01)
                        {
                            value = DataFieldConverter.ConvertToString<double>(_bauteilRechtsVorgabeMassDX);
                        }
                        else
                        {
                            // The right-side fallback reads the same Sampdim fields as the left
                            // one; which part's values appear depends on the kms record the caller
                            // passes.
                            value = DataFieldConverter.ConvertToString<float>(kms.Sampdim_X);
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_Y:
                case FIELD_ID.VORGABEMASS_LINKE_Y:
                    {
                        if ((_bauteilLinksVorgabeMassFlag & 0x02) == 0x02)
                        {
                            value = DataFieldConverter.ConvertToString<double>(_bauteilLinksVorgabeMassDY);
                        }
                        else
                        {
                            value = DataFieldConverter.ConvertToString<float>(kms.Sampdim_Y);
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_RECHTE_Y:
                    {
                        if ((_bauteilRechtsVorgabeMassFlag & 0x02) == 0x02)
                        {
                            value = DataFieldConverter.ConvertToString<double>(_bauteilRechtsVorgabeMassDY);
                        }
                        else
                        {
                            value = DataFieldConverter.ConvertToString<float>(kms.Sampdim_Y);
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_Z:
                case FIELD_ID.VORGABEMASS_LINKE_Z:
                    {
                        if ((_bauteilLinksVorgabeMassFlag & 0x04) == 0x04)
                        {
                            value = DataFieldConverter.ConvertToString<double>(_bauteilLinksVorgabeMassDZ);
                        }
                        else if(string.IsNullOrEmpty(value))
                        {
                            value = kms.Thk.ToString();
                        }
                        break;
                    }
                case FIELD_ID.VORGABEMASS_RECHTE_Z:
                    {
                        if ((_bauteilRechtsVorgabeMassFlag & 0x04) == 0x04)
                        {
                            value = DataFieldConverter.ConvertToString<double>(_bauteilRechtsVorgabeMassDZ);
                        }
                        else if(string.IsNullOrEmpty(value))
                        {
                            value = kms.Thk.ToString();
                        }
                        break;
                    }
            }

            return value;
        }
        /// <summary>
        /// Lädt die zum PropertyGrid Item hinterlegten Werte aus der Datenbank.
        /// </summary>
        /// <typeparam name="T">Typ des aktuellen Eigenschaftswertes.</typeparam>
        /// <param name="fields">Objekt von welchem der Wert geholt werden soll.</param>
        /// <param name="type">Der zu ladende Eigenschaftswert.</param>
        /// <returns>Wahrheitswert, falls das Feld aktiviert ist.</returns>
        protected override bool GetCheckBoxValue<T>(IimosData fields, T type)
        {
            // Throws when T is not FIELD_ID, or when the data object is neither IDoor nor
            // ICPConnprim. Unlisted fields return false. VERBINDUNGSSITUATION_CHECK is answered by
            // Do_Nut_erb for a door but by OnlyOneCon for a primary connector, so the result
            // depends on which object the caller passes.
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || (!(fields is IDoor) && !(fields is ICPConnprim))) { throw new NotSupportedException(); }
            bool ret = false;
            if (fields is IDoor)
            {
                IDoor door = fields as IDoor;
                switch (fieldType)
                {
                    case FIELD_ID.KONSTRUKTION_RECHTW:
                        ret = Convert.ToBoolean(door.RechtwJa);
                        break;
                    case FIELD_ID.KONSTRUKTION_FRONTABWICKLUNGAKTIV:
                        ret = Convert.ToBoolean(door.Fr_abw_akt);
                        break;
                    case FIELD_ID.KONSTRUKTION_EINRUECKUNG_BAUTEILSTAERKEEINBEZIEHEN:
                        ret = door.Ins_p_zsiz;
                        break;
                    case FIELD_ID.KONSTRUKTION_EINRUECKUNG_RECHTSABWEICHEND:
                        ret = IsEinrueckungLRUnterschiedlich(door);
                        break;
                    case FIELD_ID.INFO_ENABLE:
                        ret = Convert.ToBoolean(door.Sep_InfoLR);
                        break;                    
                    case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                        ret = door.Do_Nut_erb;
                        break;
                    case FIELD_ID.IS_FILLER:
                        // Any nonzero Is_Filler counts as checked.
                        ret = door.Is_Filler != 0;
                        break;
                }
            }
            else
            {
                ICPConnprim data = fields as ICPConnprim;
                switch (fieldType)
                {
                    case FIELD_ID.VERBINDUNGSSITUATION_CHECK:
                        ret = data.OnlyOneCon;
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Lädt die zum PropertyGrid Item hinterlegten Werte aus der Datenbank.
        /// </summary>
        /// <typeparam name="T">Typ des aktuellen Eigenschaftswertes.</typeparam>
        /// <param name="fields">Objekt von welchem der Wert geholt werden soll.</param>
        /// <param name="type">Der zu ladende Eigenschaftswert.</param>
        /// <returns>Der ausgewählte Wert der ComboBox.</returns>
        protected override object GetComboBoxValue<T>(IimosData fields, T type)
        {
            // Dispatches like GetStringValue, but over IDoor, IDoorSing, ICPConnlist and
            // DoorRelations, and throws NotSupportedException for other types or for a
            // non-FIELD_ID type.
            FIELD_ID? fieldType = type as FIELD_ID?;
            if (fieldType == null || (!(fields is IDoor) && !(fields is IDoorSing) && !(fields is ICPConnlist) && !(fields is DoorRelations))) { throw new NotSupportedException(); }
            object value = null;

            if (fields is IDoor)
            {
                Door door = fields as Door;
                value = GetDoorComboBoxValue(door, fieldType.Value);
            }
            else if (fields is IDoorSing)
            {
                IDoorSing singleDoor = fields as IDoorSing;
                value = GetDoorSingComboBoxValue(singleDoor, fieldType.Value);
            }
            else if (fields is ICPConnlist)
            {
                ICPConnlist connlist = fields as ICPConnlist;
                value = GetVerbinderComboBoxValue(connlist, fieldType.Value);
            }
            else if (fields is DoorRelations)
            {
                DoorRelations relations = fields as DoorRelations;
                value = GetDoorRelationsComboBoxValue(relations, fieldType.Value);
            }
            return value;
        }

        private object GetDoorComboBoxValue(IDoor model, FIELD_ID type)
        {
            // Unlike the other combo helpers, this default is a boxed 0 rather than null, so
            // unlisted fields, and the groove name while Do_Nut_erb is false, yield 0.
            object value = 0;
            switch (type)
            {
                case FIELD_ID.AUSPRAEGUNG_TUER_AUSFUEHRUNG:
                    value = getDoorType();
                    break;
                case FIELD_ID.AUSPRAEGUNG_TUER_ANZAHL:
                    value = model.Nod;
                    break;
                case FIELD_ID.KONSTRUKTION_KONSTRUKTION:
                    value = model.DoorType;
                    break;
                case FIELD_ID.KONSTRUKTION_ANSCHLAGKLAPPE:
                case FIELD_ID.KONSTRUKTION_ANSCHLAG:
                    value = model.DJoin;
                    break;
                case FIELD_ID.KONSTRUKTION_RECHTW_RECHTWBEZUG:
                    value = model.RechtwLi;
                    break;
                case FIELD_ID.KONSTRUKTION_RECHTW_POSBEZUG:
                    value = model.Bezug;
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_FUGE_ANORDNUNG:
                    value = model.LRSameSize;
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_POSVERBINDER:
                    value = model.ConnRef;
                    break;
                case FIELD_ID.SCHLAGLEISTE_BEFESTIGUNG:
                    // The two bool flags map in opposite directions. SL_Links true gives 0 and
                    // false gives 1, while SL_AussenE true gives 1 and false gives 0.
                    value = model.SL_Links ? 0 : 1;
                    break;
                case FIELD_ID.SCHLAGLEISTE_EINBAUSEITE:
                    value = model.SL_AussenE ? 1 : 0;
                    break;
                case FIELD_ID.SCHLAGLEISTE_NUTVERERBUNG:
                    value = model.Groove;
                    break;
                case FIELD_ID.SCHLAGLEISTE_BAUTEILAUSPRAEGUNG:
                    value = model.SL_Kms;
                    break;

                case FIELD_ID.INFO:
                case FIELD_ID.INFO_LINKS:
                    value = model.CpInfo;
                    break;
                case FIELD_ID.INFO_RECHTS:
                    value = model.CpInfoR;
                    break;
                case FIELD_ID.KONSTRUKTION_NUTVERERBUNGAKTIV_NUTVERERBUNGNAME:
                    if (model.Do_Nut_erb)
                    {
                        value = model.Nut_erb;
                    }
                    break;
            }

            return value;
        }

        private object GetDoorSingComboBoxValue(IDoorSing model, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.GRIFF_GRIFFKP_1:
                case FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_1:
                case FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_1:
                    value = model.Griff_MitT;
                    break;
                case FIELD_ID.GRIFF_GRIFFKP_2:
                case FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_2:
                case FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_2:
                    value = model.Griff_L;
                    break;
                case FIELD_ID.GRIFF_GRIFFKP_3:
                case FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_3:
                case FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_3:
                    value = model.Griff_R;
                    break;
                case FIELD_ID.VERBINDER_DAEMPFER_LINKS:
                case FIELD_ID.VERBINDER_DAEMPFER_RECHTS:
                    // Goes back through GetStringValue, which routes an IDoorSing to
                    // GetDoorSingStringValue, so the combo value is the AltLin_Buffer string or
                    // empty.
                    value = GetStringValue(model, type);
                    break;
                case FIELD_ID.AUSPRAEGUNG_TUER_BAUTEILAUSPRAEGUNG:
                case FIELD_ID.AUSPRAEGUNG_TUERLINKS_BAUTEILAUSPRAEGUNG:
                case FIELD_ID.AUSPRAEGUNG_TUERRECHTS_BAUTEILAUSPRAEGUNG:
                    value = model.Kms;
                    break;
            }

            return value;
        }

        private object GetDoorRelationsComboBoxValue(DoorRelations model, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                case FIELD_ID.VERBINDER_DAEMPFER_LINKS_RECHTS:
                    // GetStringValue routes DoorRelations to GetDoorRelationsStringValue, so the
                    // combo shows the shared damper, or an empty string when the two sides differ.
                    value = GetStringValue(model, type);
                    break;
            }
            return value;            
        }

        private object GetVerbinderComboBoxValue(ICPConnlist cpconnlist, FIELD_ID type)
        {
            object value = null;
            switch (type)
            {
                // All eight zone fields return the same ConnectId. Which zone and which door the
                // value belongs to depends only on the connector list entry the caller passes.
                case FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_OBEN:
                case FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_UNTEN:
                case FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_INNENBEREICH:
                case FIELD_ID.VERBINDER_TUERLINKS_VERBINDERZONE_ANSCHLAG:
                case FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_OBEN:
                case FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_UNTEN:
                case FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_INNENBEREICH:
                case FIELD_ID.VERBINDER_TUERRECHTS_VERBINDERZONE_ANSCHLAG:
                    value = cpconnlist.ConnectId;
                    break;
            }

            return value;
        }
        #endregion
    }
}
