/*
 * Picks the illustration image that a door property grid shows next to a field, based on which
 * field is shown and, for many fields, on the current values in the edited model. GetImage accepts
 * only a FIELD_ID key and one of four model kinds. It dispatches on the model's runtime type to
 * one of four private lookups, each a switch from field id to a constant image resource loaded
 * through ResourceHelper. Some door fields choose between images by reading model values such as
 * DJoin, Bezug, Nod or ConnRef, and one case reads the instance field _door instead of the passed
 * model. Any field or value combination without a mapping yields null rather than an error.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imosLibrary;
using System;
using System.Windows;
using System.Windows.Media;
using WPFFramework.HelperClassen;
using WPFFramework.Services;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Represents the <see cref="EinzelteileTuerenPropertyGridViewModel"/> class.
    /// </summary>
    public partial class EinzelteileTuerenPropertyGridViewModel : BasePropertyGridViewModel
    {
        /// <summary>
        /// Gets an image depending on given imosData and enumeration type
        /// </summary>
        /// <typeparam name="T">enumeration type</typeparam>
        /// <param name="fields">given imosData filled with model data</param>
        /// <param name="type">entry of given enumeration type T </param>
        /// <exception cref="System.NotSupportedException"></exception>
        protected override ImageSource GetImage<T>(IimosData fields, T type)
        {
            // The guard rejects any key that is not a FIELD_ID and any model that is not IDoor,
            // IDoorSing, ICPConnlist or DoorRelations. A null fields argument fails every is test,
            // so it also ends in NotSupportedException rather than a NullReferenceException.
            if (!(type is FIELD_ID) || (!(fields is IDoor) && !(fields is IDoorSing) && !(fields is ICPConnlist) && !(fields is DoorRelations)))
            {
                throw new NotSupportedException();
            }

            ImageSource image = null;
            // A generic T cannot be cast straight to an enum, so the value is boxed to object
            // first; the guard above ensures the unboxing cast succeeds.
            var item = (FIELD_ID)(object)type;
            // The branches are tested in order, so a model that implements more than one of these
            // types is handled only by the first match, with IDoor taking precedence over
            // IDoorSing, ICPConnlist and DoorRelations.
            if (fields is IDoor)
            {
                var model = (IDoor)fields;
                image = this.GetDoorImage(model, item);
            }
            else if (fields is IDoorSing)
            {
                var model = (IDoorSing)fields;
                image = this.GetDoorSingImage(model, item);
            }
            else if (fields is ICPConnlist)
            {
                var model = (ICPConnlist)fields;
                image = this.GetCPConnlistImage(model, item);
            }
            else if (fields is DoorRelations)
            {
                var model = (DoorRelations)fields;
                image = this.GetDoorRelationsImage(model, item);
            }

            // Stays null when the chosen lookup has no image for the field, so callers must accept
            // a null image.
            return image;
        }

        /// <summary>
        /// Each connector-list field gets one fixed image that depends only on the field id, not on
        /// the model's values; any other field id returns null.
        /// </summary>
        private ImageSource GetCPConnlistImage(ICPConnlist model, FIELD_ID type)
        {
            ImageSource img = null;
            switch (type)
            {
                case FIELD_ID.VERBINDUNGSSITUATION:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITU);
                    break;
                case FIELD_ID.VERBINDER_ANSCHLAGSEITE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUKLAPPEO);
                    break;
                case FIELD_ID.VERBINDER_AUFSCHLAGSEITE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUKLAPPEU);
                    break;
                case FIELD_ID.VERBINDER_LINKE_TUR:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_LTUER);
                    break;
                case FIELD_ID.VERBINDER_LINKS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUKLAPPEL);
                    break;
                case FIELD_ID.VERBINDER_RECHTS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUKLAPPER);
                    break;
                case FIELD_ID.VERBINDER_LINKS_RECHTS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUKLAPPELR);
                    break;
                case FIELD_ID.VERBINDER_RECHTE_TUR:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_RTUER);
                    break;
            }

            return img;
        }

        /// <summary>
        /// Several field ids share one image: the plain, left-door and right-door variants of the
        /// component-appearance field all map to STDAT_EMNG_AUSPR_BTA, and all nine handle fields
        /// map to STDAT_EMNG_GRIFFE. No model value is read.
        /// </summary>
        private ImageSource GetDoorSingImage(IDoorSing model, FIELD_ID type)
        {
            ImageSource img = null;
            switch (type)
            {
                case FIELD_ID.AUSPRAEGUNG_TUER_BAUTEILAUSPRAEGUNG:
                case FIELD_ID.AUSPRAEGUNG_TUERLINKS_BAUTEILAUSPRAEGUNG:
                case FIELD_ID.AUSPRAEGUNG_TUERRECHTS_BAUTEILAUSPRAEGUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTA);
                    break;
                case FIELD_ID.GRIFF_GRIFFKP_1:
                case FIELD_ID.GRIFF_GRIFFKP_2:
                case FIELD_ID.GRIFF_GRIFFKP_3:
                case FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_1:
                case FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_2:
                case FIELD_ID.GRIFF_TUERLINKS_GRIFFKP_3:
                case FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_1:
                case FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_2:
                case FIELD_ID.GRIFF_TUERRECHTS_GRIFFKP_3:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_GRIFFE);
                    break;
                // Both damper connector fields use STDAT_DISKREPTOREN, the same resource
                // GetDoorRelationsImage returns for VERBINDER_DAEMPFER_LINKS_RECHTS.
                case FIELD_ID.VERBINDER_DAEMPFER_LINKS_RECHTS:
                case FIELD_ID.VERBINDER_DAEMPFER:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DISKREPTOREN);
                    break;
            }

            return img;
        }

        /// <summary>
        /// Only VERBINDER_DAEMPFER_LINKS_RECHTS has an image for a DoorRelations model; every other
        /// field id returns null.
        /// </summary>
        private ImageSource GetDoorRelationsImage(DoorRelations model, FIELD_ID type)
        {
            ImageSource img = null;

            if (type == FIELD_ID.VERBINDER_DAEMPFER_LINKS_RECHTS)
            {
                img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_DISKREPTOREN);
            }

            return img;
        }

        /// <summary>
        /// The largest lookup: most fields map to a fixed resource, while the others pick an image
        /// from a numeric or boolean model value, and any value outside the listed cases leaves the
        /// result null.
        /// </summary>
        private ImageSource GetDoorImage(IDoor model, FIELD_ID type)
        {
            ImageSource img = null;

            switch (type)
            {
                case FIELD_ID.AUSPRAEGUNG_TUER_AUSFUEHRUNG:
                    // Flaps get their own image first; only non-flaps are split into single and
                    // double doors. That split reads this._door.Nod, not model.Nod, so it follows
                    // the instance's _door. Nod 1 gives the single-door image, and any other
                    // value, 0 or 2 for example, gives the double-door image.
                    if (!this.IsKlappe(model))
                    {
                        if (this._door.Nod == 1)
                        {
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFTUER);
                        }
                        else
                        {
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFDOPPELTUER);
                        }
                    }
                    else
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_AUSFKLAPPE); // Klappe
                    }

                    break;
                case FIELD_ID.AUSPRAEGUNG_TUER_ANZAHL:
                    // Unlike the previous case, the single/double choice here comes from
                    // IsDoppeltuer on the passed model, and the single-door branch uses the
                    // connector-situation image for a single door.
                    if (this.IsDoppeltuer(model))
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_DT);
                    }
                    else
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_VERB_SITUEINZELTUER);
                    }

                    break;
                case FIELD_ID.AUSPRAEGUNG_BESCHREIBUNGSTEXT:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BESCHREIBUNGSTEXT);
                    break;
                case FIELD_ID.AUSPRAEGUNG_BAUTEILINFO:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR_BTINFO);
                    break;
                case FIELD_ID.KONSTRUKTION_KONSTRUKTION:
                    // Only DoorType 1 and 2 have an image here; any other DoorType leaves the
                    // result null.
                    if (model.DoorType == 1)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTAUFSCHL);
                    }
                    else if (model.DoorType == 2)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_KONSTRARTEINSCHLAG);
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_ANSCHLAGKLAPPE:
                case FIELD_ID.KONSTRUKTION_ANSCHLAG:
                    // The flap stop and door stop fields share one mapping on DJoin: 0 gives
                    // ANSCHLAGR, 1 ANSCHLAGL, 2 ANSCHLAGO and 3 ANSCHLAGU. Any other value gives
                    // null.
                    if (model.DJoin == 0)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLAGR);
                    }
                    else if (model.DJoin == 1)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLAGL);
                    }
                    else if (model.DJoin == 2)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLAGO);
                    }
                    else if (model.DJoin == 3)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_ANSCHLAGU);
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_RECHTW:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_RECHTW);
                    break;
                case FIELD_ID.KONSTRUKTION_RECHTW_RECHTWBEZUG:
                    // RechtwLi 0 selects the image for the opening side and 1 the one for the
                    // hinge side, going by the resource names; other values give null.
                    if (model.RechtwLi == 0)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_RECHTWZURAUFSCHLS);
                    }
                    else if (model.RechtwLi == 1)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_RECHTWZURANSCHLS);
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_RECHTW_POSBEZUG:
                    // Bezug has images for 2, 3 and 0 only; a Bezug of 1 or any other value gives
                    // null. The tests are independent equalities, so their order does not change
                    // the result.
                    if (model.Bezug == 2)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_POSZURAUFSCHLS);
                    }
                    else if (model.Bezug == 3)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_POSZURANSCHLS);
                    }
                    else if (model.Bezug == 0)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_POSAUTO);
                    }

                    break;
                case FIELD_ID.IS_FILLER:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_TUERALSBLENDE);
                    break;
                case FIELD_ID.KONSTRUKTION_FRONTABWICKLUNGAKTIV:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_FRONTABWAKTIV);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECKUNG);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_LINKS:
                    // Chosen by model.Nod: 0 reuses the TUERALSBLENDE image that IS_FILLER uses, 1
                    // gives EINRUECK_L, and 2 gives the double-door variant EINRUECK_L_DT. A Nod
                    // of 3 or more, or a negative one, leaves the image null.
                    switch (model.Nod)
                    {
                        case 0:
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_TUERALSBLENDE);
                            break;
                        case 1:
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_L);
                            break;
                        case 2:
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_L_DT);
                            break;
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_RECHTS:
                    // Uses the same Nod cases as the left variant: 0 and 1 give the same resources
                    // as there, while 2 gives EINRUECK_R. Other Nod values give null.
                    switch (model.Nod)
                    {
                        case 0:
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_TUERALSBLENDE);
                            break;
                        case 1:
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_L);
                            break;
                        case 2:
                            img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_R);
                            break;
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_RECHTSABWEICHEND:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_DT_KONSTR_EINRUECKUNG_RECHTSABWEICHEND);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_FUGE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_FUGEDOPPELTUER);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_BAUTEILSTAERKEEINBEZIEHEN:
                    // Nod above 1 takes the double-door image, so Nod 2 gives the DT variant,
                    // while Nod 0 or 1 gives the single-door image.
                    if (model.Nod > 1)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_DT_KONSTR_EINRUECKUNG_PLUSBTDICKE);
                    }
                    else
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_PLUSBTDICKE);
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_FUGE_ANORDNUNG:
                    // IsDoppeltuerFugeMittig decides between the centred-gap image and the
                    // equal-width image; the else branch covers every model for which that helper
                    // returns false.
                    if (this.IsDoppeltuerFugeMittig(model))
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_ANORDNFUGEMITTIG);
                    }
                    else
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_EINRUECK_ANORDNGLEICHEBREITE);
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_POSVERBINDER:
                    // ConnRef 0, 1 and 2 each map to their own connector-position image; any other
                    // ConnRef gives null.
                    if (model.ConnRef == 0)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_VERBPOSUK);
                    }
                    else if (model.ConnRef == 1)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_VERBPOSKI);
                    }
                    else if (model.ConnRef == 2)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_VERBPOSKA);
                    }

                    break;
                case FIELD_ID.KONSTRUKTION_NUTVERERBUNGAKTIV_NUTVERERBUNGNAME:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_KONSTR_NUTVAKTIV);
                    break;
                case FIELD_ID.KONSTRUKTION_EINRUECKUNG_BEIDSEITIG:
                    // This field returns the explicit NO_IMAGE resource, not null, so the caller
                    // receives an image object here, unlike for unmapped fields.
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.NO_IMAGE);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_OBEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_UEBERSTAENDE_TUER_O);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_UNTEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_UEBERSTAENDE_TUER_U);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_ANSCHL:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_UEBERSTAENDE_TUER_AN);
                    break;
                case FIELD_ID.UEBERSTAENDE_TUER_AUFSCHL:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_UEBERSTAENDE_TUER_AUF);
                    break;
                case FIELD_ID.SCHLAGLEISTE_BAUTEILAUSPRAEGUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_AUSPR);
                    break;
                // All four product-info fields, the general, separate left/right, left and right
                // ones, resolve to the same DRPRODUCTINFO resource.
                case FIELD_ID.INFO:
                case FIELD_ID.INFO_SEPARATE_INFOS_LR:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.INFO_LINKS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.INFO_RECHTS:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.DRPRODUCTINFO);
                    break;
                case FIELD_ID.SCHLAGLEISTE_BEFESTIGUNG:
                    // The boolean SL_Links chooses the left fastening image when true and the
                    // right one when false, so this case never returns null.
                    if (model.SL_Links)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_BEFESTIGUNGL);
                    }
                    else
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_BEFESTIGUNGR);
                    }

                    break;
                case FIELD_ID.SCHLAGLEISTE_EINBAUSEITE:
                    // SL_AussenE true selects the outside installation-side image and false the
                    // inside one; both values map to an image.
                    if (model.SL_AussenE)
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_EINBSEITEA);
                    }
                    else
                    {
                        img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_EINBSEITEI);
                    }

                    break;
                case FIELD_ID.SCHLAGLEISTE_BREITE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_BREITE);
                    break;
                case FIELD_ID.SCHLAGLEISTE_AUFLAGE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_AUFLAGE);
                    break;
                case FIELD_ID.SCHLAGLEISTE_ABSTAND_OBEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_ABSTO);
                    break;
                case FIELD_ID.SCHLAGLEISTE_ABSTAND_UNTEN:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_ABSTU);
                    break;
                case FIELD_ID.SCHLAGLEISTE_TIEFENVERSATZ:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_TVERSATZ);
                    break;
                case FIELD_ID.SCHLAGLEISTE_NUTVERERBUNG:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_SCHLAGL_NUTERB);
                    break;
                // Both info-sentence fields share STDAT_EMNG_INFO, while INFO_ENABLE below has its
                // own resource.
                case FIELD_ID.INFO_SATZ_1:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_INFO);
                    break;
                case FIELD_ID.INFO_SATZ_2:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_INFO);
                    break;
                case FIELD_ID.INFO_ENABLE:
                    img = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.STDAT_EMNG_INFO_ENABLE);
                    break;
            }

            // Null for every field id not listed above and for listed fields whose model value
            // matched no branch.
            return img;
        }
    }
}
