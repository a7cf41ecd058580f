/*
 * Converts between three enum types nested in EnumShare: FolderItemType, SelectedObjItemType and
 * FavoriteListType. Two switch methods map FolderItemType to SelectedObjItemType and back. The
 * favorite-list conversions delegate to HistoryTranslation, and the
 * FolderItemType/FavoriteListType pairs chain through SelectedObjItemType in two steps. Each
 * conversion has a Try form that returns null when no mapping exists, and a plain form that calls
 * it and throws EnumConverterException on null. An overload that takes a name can ask
 * KmsFolderData or KtFolderData for a more specific FolderItemType before falling back to the
 * plain switch.
 */
using System;

using imos.Data.Services.Data;

namespace ElementManagerControl.HelperClassen
{
    using SharedEnums = EnumShare;

    /// <summary>
    /// Static-only helper: it keeps no state between calls, except the KmsFolderData and
    /// KtFolderData objects that the name-based overload creates on each call.
    /// </summary>
    public class EnumConverter
    {
        /// <summary>
        /// Shares its name with the EnumShare enum container. Inside this class, the simple name
        /// EnumShare in expression position binds to this object-typed property, not to the type.
        /// That is why the case labels and assignments below go through the SharedEnums alias,
        /// while type positions such as return and parameter types can still write EnumShare
        /// directly.
        /// </summary>
        public static object EnumShare { get; private set; }

        #region FolderItemType <-> SelectedObjItemType

        #region FolderItemType -> SelectedObjItemType
        /// <summary>
        /// Maps a folder item type to its selected-object type, or returns null when the switch has
        /// no case for the input. Several inputs share one result, so this direction loses
        /// information: for example, PrFolder and PrFolderTrash both give ProcFolder.
        /// </summary>
        public static EnumShare.SelectedObjItemType? TrySelectedItemTypeByFolderItemType(EnumShare.FolderItemType folderItemType)
        {
            // Starts as null and stays null for any FolderItemType value that no case below names,
            // because the switch has no default branch.
            EnumShare.SelectedObjItemType? returnValue = null;
            // Each case assigns exactly one result and breaks. Cases that are stacked without a
            // body fall through to the next assignment, which is how the many-to-one groups
            // further down are formed.
            switch (folderItemType)
            {
                case SharedEnums.FolderItemType.Assembly: // 100
                    returnValue = SharedEnums.SelectedObjItemType.Assembly;   //1
                    break;
                case SharedEnums.FolderItemType.Sot: // 304
                    returnValue = SharedEnums.SelectedObjItemType.SOT;    //2
                    break;
                case SharedEnums.FolderItemType.Sol: // 303
                    returnValue = SharedEnums.SelectedObjItemType.SOL;    //3
                    break;
                case SharedEnums.FolderItemType.Sos: // 302
                    returnValue = SharedEnums.SelectedObjItemType.SOS;    //4
                    break;
                case SharedEnums.FolderItemType.Sod: // 300
                    returnValue = SharedEnums.SelectedObjItemType.SOD;    //5
                    break;
                case SharedEnums.FolderItemType.ExtraMaterial: // 253
                    returnValue = SharedEnums.SelectedObjItemType.ExtraMaterial;  //6
                    break;
                case SharedEnums.FolderItemType.LevelType: // 178
                    returnValue = SharedEnums.SelectedObjItemType.LevelType;  //7
                    break;
                case SharedEnums.FolderItemType.Schema: // 4
                    returnValue = SharedEnums.SelectedObjItemType.Schema; // 8
                    break;
                case SharedEnums.FolderItemType.Revision: // 13
                    returnValue = SharedEnums.SelectedObjItemType.Revision;   // 9
                    break;
                case SharedEnums.FolderItemType.Costs: // 5
                    returnValue = SharedEnums.SelectedObjItemType.Costs; //10
                    break;
                case SharedEnums.FolderItemType.Doors: // 3
                    returnValue = SharedEnums.SelectedObjItemType.Doors; //11
                    break;
                case SharedEnums.FolderItemType.Windows: // 252
                    returnValue = SharedEnums.SelectedObjItemType.Windows;    //12
                    break;
                case SharedEnums.FolderItemType.Adapter: // 251
                    returnValue = SharedEnums.SelectedObjItemType.Adapter;    //13
                    break;
                case SharedEnums.FolderItemType.Options: // 308
                    returnValue = SharedEnums.SelectedObjItemType.Options;    //14
                    break;
                case SharedEnums.FolderItemType.Item: // 1
                    returnValue = SharedEnums.SelectedObjItemType.Item;   //15
                    break;
                case SharedEnums.FolderItemType.Handles: // 14
                    returnValue = SharedEnums.SelectedObjItemType.Handles;    //16
                    break;
                case SharedEnums.FolderItemType.Fittings: // 6
                    returnValue = SharedEnums.SelectedObjItemType.Fittings; //17
                    break;
                case SharedEnums.FolderItemType.Hinges: // 8
                    returnValue = SharedEnums.SelectedObjItemType.Hinges;   //18
                    break;
                case SharedEnums.FolderItemType.Profile: // 55
                    returnValue = SharedEnums.SelectedObjItemType.Profile;   //19
                    break;
                case SharedEnums.FolderItemType.Color: // 36
                    returnValue = SharedEnums.SelectedObjItemType.Color;   //20
                    break;
                case SharedEnums.FolderItemType.Voltup: // 159
                    returnValue = SharedEnums.SelectedObjItemType.Voltup; // 21
                    break;
                case SharedEnums.FolderItemType.Voltic: // 160
                    returnValue = SharedEnums.SelectedObjItemType.Voltic; // 22
                    break;
                case SharedEnums.FolderItemType.Beslag: // 161
                    returnValue = SharedEnums.SelectedObjItemType.Beslag;
                    break;
                case SharedEnums.FolderItemType.Symbols: // 181
                    returnValue = SharedEnums.SelectedObjItemType.Symbols;
                    break;
                case SharedEnums.FolderItemType.Consumables: // 170
                    returnValue = SharedEnums.SelectedObjItemType.Consumables;
                    break;
                case SharedEnums.FolderItemType.Glass: // 171
                    returnValue = SharedEnums.SelectedObjItemType.Glass;
                    break;
                case SharedEnums.FolderItemType.Panel: // 192
                    returnValue = SharedEnums.SelectedObjItemType.Panel;
                    break;
                // The names differ on purpose: Packaging maps to Packreceipts. The reverse switch
                // maps Packreceipts back to Packaging, so this pair round-trips.
                case SharedEnums.FolderItemType.Packaging: // 104
                    returnValue = SharedEnums.SelectedObjItemType.Packreceipts;
                    break;
                case SharedEnums.FolderItemType.Portal: // 186
                    returnValue = SharedEnums.SelectedObjItemType.Portal;
                    break;
                case SharedEnums.FolderItemType.Hardware: // 164
                    returnValue = SharedEnums.SelectedObjItemType.Hardware;
                    break;
                // LoggingDevice becomes Logging. The reverse switch restores LoggingDevice, so
                // this pair also round-trips despite the different names.
                case SharedEnums.FolderItemType.LoggingDevice: // 266
                    returnValue = SharedEnums.SelectedObjItemType.Logging;
                    break;
                case SharedEnums.FolderItemType.Resistro: // 265
                    returnValue = SharedEnums.SelectedObjItemType.Resistro;
                    break;
                case SharedEnums.FolderItemType.Modul: // 262
                    returnValue = SharedEnums.SelectedObjItemType.Modul;
                    break;
                case SharedEnums.FolderItemType.Image: // 267
                    returnValue = SharedEnums.SelectedObjItemType.Image;
                    break;
                // ProductItem and KmsFolderProductItem collapse into one selected type. The
                // reverse switch only returns ProductItem, so KmsFolderProductItem does not
                // survive a round trip unless the name-based overload recovers it through
                // KmsFolderData.
                case SharedEnums.FolderItemType.ProductItem: // 174
                case SharedEnums.FolderItemType.KmsFolderProductItem: // 999997
                    returnValue = SharedEnums.SelectedObjItemType.ProductItem;
                    break;
                case SharedEnums.FolderItemType.CrmUsers: // 185
                    returnValue = SharedEnums.SelectedObjItemType.CRM_User;
                    break;
                case SharedEnums.FolderItemType.Cad: // 102
                    returnValue = SharedEnums.SelectedObjItemType.Cad;
                    break;
                case SharedEnums.FolderItemType.Drawings: // 101
                    returnValue = SharedEnums.SelectedObjItemType.Drawing;
                    break;
                case SharedEnums.FolderItemType.FittingsIO: // 188
                    returnValue = SharedEnums.SelectedObjItemType.FittingsIO;
                    break;
                case SharedEnums.FolderItemType.KmsPackages: // 999996
                    returnValue = SharedEnums.SelectedObjItemType.KmsPackages;
                    break;
                case SharedEnums.FolderItemType.KmsSolitaire: // 999994
                    returnValue = SharedEnums.SelectedObjItemType.KmsSolitaire;
                    break;
                case SharedEnums.FolderItemType.KmsSoSystem: // 999995
                    returnValue = SharedEnums.SelectedObjItemType.KmsSoSystem;
                    break;
                case SharedEnums.FolderItemType.KmsSuperior: // 999993
                    returnValue = SharedEnums.SelectedObjItemType.KmsSuperior;
                    break;
                case SharedEnums.FolderItemType.KmsItem: // 999992
                    returnValue = SharedEnums.SelectedObjItemType.KmsItem;
                    break;

                // Hardware2 is a separate value from Hardware and keeps its own selected type in
                // both directions.
                case SharedEnums.FolderItemType.Hardware2: // 163
                    returnValue = SharedEnums.SelectedObjItemType.Hardware2;
                    break;
                case SharedEnums.FolderItemType.CrmCustomer: // 198
                    returnValue = SharedEnums.SelectedObjItemType.CRM_Customer;
                    break;
                case SharedEnums.FolderItemType.Suppliers: // 172
                    returnValue = SharedEnums.SelectedObjItemType.Suppliers;
                    break;
                case SharedEnums.FolderItemType.CrmOffer: // 301
                    returnValue = SharedEnums.SelectedObjItemType.CRM_Offer;
                    break;
                // CrmObjekt maps to CRM_Project. The reverse switch maps CRM_Project back to
                // CrmObjekt.
                case SharedEnums.FolderItemType.CrmObjekt: // 313
                    returnValue = SharedEnums.SelectedObjItemType.CRM_Project;
                    break;
                case SharedEnums.FolderItemType.CrmAddress: // 347
                    returnValue = SharedEnums.SelectedObjItemType.CRM_Address;
                    break;
                case SharedEnums.FolderItemType.CrmContact: // 346
                    returnValue = SharedEnums.SelectedObjItemType.CRM_Contact;
                    break;
                // Glass2 maps to Glas2, spelled differently in the two enums. Both directions name
                // these exact members.
                case SharedEnums.FolderItemType.Glass2: // 306
                    returnValue = SharedEnums.SelectedObjItemType.Glas2;
                    break;
                case SharedEnums.FolderItemType.CrmAppointment: // 349
                    returnValue = SharedEnums.SelectedObjItemType.CrmAppointment;
                    break;
                case SharedEnums.FolderItemType.CrmCall: // 350
                    returnValue = SharedEnums.SelectedObjItemType.CrmCall;
                    break;
                // All five process-folder variants (PrFolder, PrFolderHistory, PrFolderLost,
                // PrFolderTrash, PrFolderRoot) become ProcFolder. Traced back through the reverse
                // switch, ProcFolder gives PrFolderHistory, so PrFolder -> ProcFolder ->
                // PrFolderHistory. Only PrFolderHistory round-trips to itself.
                case SharedEnums.FolderItemType.PrFolder: // 20
                case SharedEnums.FolderItemType.PrFolderHistory: // 45
                case SharedEnums.FolderItemType.PrFolderLost: // 46
                case SharedEnums.FolderItemType.PrFolderTrash: // 47
                case SharedEnums.FolderItemType.PrFolderRoot: // 48
                    returnValue = SharedEnums.SelectedObjItemType.ProcFolder; // 57
                    break;
                // PdmTerminalProject and PdmTerminalProjectFolder both become KmsProject. The
                // reverse switch returns PdmTerminalProject, so only that member round-trips.
                case SharedEnums.FolderItemType.PdmTerminalProject: // 11000
                case SharedEnums.FolderItemType.PdmTerminalProjectFolder: // 999991
                    returnValue = SharedEnums.SelectedObjItemType.KmsProject;
                    break;
                // The Pdm-prefixed folder types map to Kms-prefixed selected types. Callers
                // comparing names across the two enums cannot rely on matching prefixes.
                case SharedEnums.FolderItemType.PdmVerladeliste:  // 11120
                    returnValue = SharedEnums.SelectedObjItemType.KmsPackage;
                    break;
                case SharedEnums.FolderItemType.PdmLoadingdevice:  // 11100
                    returnValue = SharedEnums.SelectedObjItemType.KmsLoadingdevice;
                    break;
                case SharedEnums.FolderItemType.PdmProjectView:  // 999988
                    returnValue = SharedEnums.SelectedObjItemType.KmsProjectView;
                    break;
                case SharedEnums.FolderItemType.MfiJournal: // 468
                    returnValue = SharedEnums.SelectedObjItemType.MfiJournal;
                    break;
                // MeasuringObject has no trailing numeric note, unlike its neighbours. The mapping
                // is still a direct one-to-one by member name in both directions.
                case SharedEnums.FolderItemType.MeasuringObject:
                    returnValue = SharedEnums.SelectedObjItemType.MeasuringObject;
                    break;
                case SharedEnums.FolderItemType.MeasuringObjectMeasurement: // 470
                    returnValue = SharedEnums.SelectedObjItemType.MeasuringObjectMeasurement;
                    break;
                case SharedEnums.FolderItemType.PrivateModule: // 309
                    returnValue = SharedEnums.SelectedObjItemType.PrivateModule;
                    break;
                // Cfg maps to CfgName. The reverse switch turns CfgName back into Cfg.
                case SharedEnums.FolderItemType.Cfg: // 227
                    returnValue = SharedEnums.SelectedObjItemType.CfgName;
                    break;
                case SharedEnums.FolderItemType.CrmOrder: // 473
                    returnValue = SharedEnums.SelectedObjItemType.CrmOrder;
                    break;
                case SharedEnums.FolderItemType.CrmContract: // 478
                    returnValue = SharedEnums.SelectedObjItemType.CrmContract;
                    break;
                case SharedEnums.FolderItemType.ExtraWork: // 480
                    returnValue = SharedEnums.SelectedObjItemType.ExtraWork;
                    break;
                case SharedEnums.FolderItemType.ProductionFlow: // 481
                    returnValue = SharedEnums.SelectedObjItemType.ProductionFlow;
                    break;
                case SharedEnums.FolderItemType.ProductionOrder: // 482
                    returnValue = SharedEnums.SelectedObjItemType.ProductionOrder;
                    break;
                case SharedEnums.FolderItemType.ProductionSegment: // 483
                    returnValue = SharedEnums.SelectedObjItemType.ProductionSegment;
                    break;
                case SharedEnums.FolderItemType.ProductionStep: // 484
                    returnValue = SharedEnums.SelectedObjItemType.ProductionStep;
                    break;
                case SharedEnums.FolderItemType.ProcMasterData: // 666
                    returnValue = SharedEnums.SelectedObjItemType.ProcMasterData;
                    break;
                case SharedEnums.FolderItemType.MfiProject: // 472
                    returnValue = SharedEnums.SelectedObjItemType.MfiProject;
                    break;
                case SharedEnums.FolderItemType.BusinessUnit: // 123
                    returnValue = SharedEnums.SelectedObjItemType.BusinessUnit;
                    break;
                // CrmOrderChange maps by identical member name in both directions.
                case SharedEnums.FolderItemType.CrmOrderChange:
                    returnValue = SharedEnums.SelectedObjItemType.CrmOrderChange;
                    break;
                // ClaimObject becomes Claim, and Documents becomes VehicleDocument. Both are
                // reversed exactly in the other switch.
                case SharedEnums.FolderItemType.ClaimObject: // 485
                    returnValue = SharedEnums.SelectedObjItemType.Claim;
                    break;
                case SharedEnums.FolderItemType.Documents: // 486
                    returnValue = SharedEnums.SelectedObjItemType.VehicleDocument;
                    break;
                case SharedEnums.FolderItemType.InternalOrder: // 487
                    returnValue = SharedEnums.SelectedObjItemType.InternalOrder;
                    break;
            }
            // Returns null for any unhandled input; only the throwing wrapper below turns that
            // into an exception.
            return returnValue;
        }

        /// <summary>
        /// Throwing form of the lookup above. It returns the mapped value directly, or raises
        /// EnumConverterException when the Try form yields null. Example:
        /// SelectedItemTypeByFolderItemType(PrFolderRoot) returns ProcFolder.
        /// </summary>
        public static EnumShare.SelectedObjItemType SelectedItemTypeByFolderItemType(EnumShare.FolderItemType folderItemType)
        {
            EnumShare.SelectedObjItemType? returnValue = TrySelectedItemTypeByFolderItemType(folderItemType);
            // A null here means the input has no case in the switch. The message includes the
            // input value via String.Format, and the exception's second argument is passed as
            // null.
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to SelectedObjItemType", folderItemType), null);
            // The explicit cast unwraps the nullable; it cannot fail here because null was already
            // excluded above.
            return (EnumShare.SelectedObjItemType)returnValue;
        }
        #endregion

        #region SelectedObjItemType -> FolderItemType
        /// <summary>
        /// Inverse mapping from selected-object type to folder item type. It is one-to-one per case
        /// but picks a single representative where the forward switch is many-to-one. It returns
        /// null for any SelectedObjItemType that has no case below.
        /// </summary>
        public static EnumShare.FolderItemType? TryFolderItemTypeBySelectedItemType(EnumShare.SelectedObjItemType selectedItemType)
        {
            // Null until a case matches; with no default branch, an unlisted selected type leaves
            // it null.
            EnumShare.FolderItemType? returnValue = null;
            switch (selectedItemType)
            {
                case SharedEnums.SelectedObjItemType.Assembly: //1
                    returnValue = SharedEnums.FolderItemType.Assembly;  // 100
                    break;
                case SharedEnums.SelectedObjItemType.SOT: //2
                    returnValue = SharedEnums.FolderItemType.Sot; // 304
                    break;
                case SharedEnums.SelectedObjItemType.SOL: //3
                    returnValue = SharedEnums.FolderItemType.Sol; // 303
                    break;
                case SharedEnums.SelectedObjItemType.SOS: //4
                    returnValue = SharedEnums.FolderItemType.Sos; // 302
                    break;
                case SharedEnums.SelectedObjItemType.SOD: //5
                    returnValue = SharedEnums.FolderItemType.Sod; // 300
                    break;
                case SharedEnums.SelectedObjItemType.ExtraMaterial: //6
                    returnValue = SharedEnums.FolderItemType.ExtraMaterial; // 253
                    break;
                case SharedEnums.SelectedObjItemType.LevelType: //7
                    returnValue = SharedEnums.FolderItemType.LevelType; // 178
                    break;
                case SharedEnums.SelectedObjItemType.Schema: // 8
                    returnValue = SharedEnums.FolderItemType.Schema; // 4
                    break;
                case SharedEnums.SelectedObjItemType.Revision: // 9
                    returnValue = SharedEnums.FolderItemType.Revision; // 13
                    break;
                case SharedEnums.SelectedObjItemType.Costs: //10
                    returnValue = SharedEnums.FolderItemType.Costs; // 5
                    break;
                case SharedEnums.SelectedObjItemType.Doors: //11
                    returnValue = SharedEnums.FolderItemType.Doors;  // 3
                    break;
                case SharedEnums.SelectedObjItemType.Windows: //12
                    returnValue = SharedEnums.FolderItemType.Windows; // 252
                    break;
                case SharedEnums.SelectedObjItemType.Adapter: //13
                    returnValue = SharedEnums.FolderItemType.Adapter; // 251
                    break;
                case SharedEnums.SelectedObjItemType.Options: //14
                    returnValue = SharedEnums.FolderItemType.Options; // 308
                    break;
                case SharedEnums.SelectedObjItemType.Item: //15
                    returnValue = SharedEnums.FolderItemType.Item; // 1
                    break;
                case SharedEnums.SelectedObjItemType.Handles: //16
                    returnValue = SharedEnums.FolderItemType.Handles; // 14
                    break;
                case SharedEnums.SelectedObjItemType.Fittings: //17
                    returnValue = SharedEnums.FolderItemType.Fittings; // 6
                    break;
                case SharedEnums.SelectedObjItemType.Hinges: //18
                    returnValue = SharedEnums.FolderItemType.Hinges; // 8
                    break;
                case SharedEnums.SelectedObjItemType.Profile: //19
                    returnValue = SharedEnums.FolderItemType.Profile;    //55
                    break;
                case SharedEnums.SelectedObjItemType.Color: //20
                    returnValue = SharedEnums.FolderItemType.Color;    //36
                    break;
                case SharedEnums.SelectedObjItemType.Voltup: // 21
                    returnValue = SharedEnums.FolderItemType.Voltup; // 159
                    break;
                case SharedEnums.SelectedObjItemType.Voltic: // 22
                    returnValue = SharedEnums.FolderItemType.Voltic;  // 160
                    break;
                case SharedEnums.SelectedObjItemType.Beslag:
                    returnValue = SharedEnums.FolderItemType.Beslag;  // 161
                    break;
                case SharedEnums.SelectedObjItemType.Symbols:
                    returnValue = SharedEnums.FolderItemType.Symbols; // 181
                    break;
                case SharedEnums.SelectedObjItemType.Consumables:
                    returnValue = SharedEnums.FolderItemType.Consumables; // 170
                    break;
                case SharedEnums.SelectedObjItemType.Glass:
                    returnValue = SharedEnums.FolderItemType.Glass; // 171
                    break;
                case SharedEnums.SelectedObjItemType.Panel:
                    returnValue = SharedEnums.FolderItemType.Panel; // 192
                    break;
                // Reverse of the Packaging -> Packreceipts pair, keeping the round trip
                // consistent.
                case SharedEnums.SelectedObjItemType.Packreceipts:
                    returnValue = SharedEnums.FolderItemType.Packaging; // 104
                    break;
                case SharedEnums.SelectedObjItemType.Portal:
                    returnValue = SharedEnums.FolderItemType.Portal; // 186
                    break;
                case SharedEnums.SelectedObjItemType.Hardware:
                    returnValue = SharedEnums.FolderItemType.Hardware; // 164
                    break;
                case SharedEnums.SelectedObjItemType.FittingsIO:
                    returnValue = SharedEnums.FolderItemType.FittingsIO; // 188
                    break;
                case SharedEnums.SelectedObjItemType.Logging:
                    returnValue = SharedEnums.FolderItemType.LoggingDevice; // 266
                    break;
                case SharedEnums.SelectedObjItemType.Resistro:
                    returnValue = SharedEnums.FolderItemType.Resistro; // 265
                    break;
                case SharedEnums.SelectedObjItemType.Modul:
                    returnValue = SharedEnums.FolderItemType.Modul; // 262
                    break;
                case SharedEnums.SelectedObjItemType.Image:
                    returnValue = SharedEnums.FolderItemType.Image; // 267
                    break;
                // Always gives plain ProductItem, never KmsFolderProductItem. Telling those two
                // apart needs the name-based overload, which asks KmsFolderData first.
                case SharedEnums.SelectedObjItemType.ProductItem:
                    returnValue = SharedEnums.FolderItemType.ProductItem; // 174
                    break;
                case SharedEnums.SelectedObjItemType.CRM_User:
                    returnValue = SharedEnums.FolderItemType.CrmUsers; // 185
                    break;
                case SharedEnums.SelectedObjItemType.Cad:
                    returnValue = SharedEnums.FolderItemType.Cad; // 102
                    break;
                case SharedEnums.SelectedObjItemType.Drawing:
                    returnValue = SharedEnums.FolderItemType.Drawings; // 101
                    break;
                case SharedEnums.SelectedObjItemType.KmsPackages:
                    returnValue = SharedEnums.FolderItemType.KmsPackages; // 999996
                    break;
                case SharedEnums.SelectedObjItemType.KmsSolitaire:
                    returnValue = SharedEnums.FolderItemType.KmsSolitaire; // 999994
                    break;
                case SharedEnums.SelectedObjItemType.KmsSoSystem:
                    returnValue = SharedEnums.FolderItemType.KmsSoSystem; // 999995
                    break;
                case SharedEnums.SelectedObjItemType.KmsSuperior:
                    returnValue = SharedEnums.FolderItemType.KmsSuperior; // 999993
                    break;
                case SharedEnums.SelectedObjItemType.KmsItem:
                    returnValue = SharedEnums.FolderItemType.KmsItem; // 999992
                    break;
                case SharedEnums.SelectedObjItemType.Hardware2:
                    returnValue = SharedEnums.FolderItemType.Hardware2; // 163
                    break;
                case SharedEnums.SelectedObjItemType.CRM_Customer:
                    returnValue = SharedEnums.FolderItemType.CrmCustomer; // 198
                    break;
                case SharedEnums.SelectedObjItemType.Suppliers:
                    returnValue = SharedEnums.FolderItemType.Suppliers; // 172
                    break;
                case SharedEnums.SelectedObjItemType.CRM_Offer:
                    returnValue = SharedEnums.FolderItemType.CrmOffer; // 301
                    break;
                case SharedEnums.SelectedObjItemType.CRM_Project:
                    returnValue = SharedEnums.FolderItemType.CrmObjekt; // 313
                    break;
                case SharedEnums.SelectedObjItemType.CRM_Address:
                    returnValue = SharedEnums.FolderItemType.CrmAddress; // 347
                    break;
                case SharedEnums.SelectedObjItemType.CRM_Contact:
                    returnValue = SharedEnums.FolderItemType.CrmContact; // 346
                    break;
                case SharedEnums.SelectedObjItemType.Glas2:
                    returnValue = SharedEnums.FolderItemType.Glass2; // 306
                    break;
                case SharedEnums.SelectedObjItemType.CrmAppointment:
                    returnValue = SharedEnums.FolderItemType.CrmAppointment; // 349
                    break;
                case SharedEnums.SelectedObjItemType.CrmCall:
                    returnValue = SharedEnums.FolderItemType.CrmCall; // 350
                    break;
                // Picks PrFolderHistory as the single representative of the five process-folder
                // types that all map forward to ProcFolder. Other variants need the name-based
                // overload, which consults KtFolderData.
                case SharedEnums.SelectedObjItemType.ProcFolder:
                    returnValue = SharedEnums.FolderItemType.PrFolderHistory; // 45
                    break;
                // Picks PdmTerminalProject rather than PdmTerminalProjectFolder for KmsProject.
                case SharedEnums.SelectedObjItemType.KmsProject:
                    returnValue = SharedEnums.FolderItemType.PdmTerminalProject; // 11000
                    break;
                case SharedEnums.SelectedObjItemType.KmsPackage:
                    returnValue = SharedEnums.FolderItemType.PdmVerladeliste; // 11120
                    break;
                case SharedEnums.SelectedObjItemType.KmsLoadingdevice:
                    returnValue = SharedEnums.FolderItemType.PdmLoadingdevice; // 11100
                    break;
                case SharedEnums.SelectedObjItemType.KmsProjectView:
                    returnValue = SharedEnums.FolderItemType.PdmProjectView; // 999988
                    break;
                case SharedEnums.SelectedObjItemType.MfiJournal:
                    returnValue = SharedEnums.FolderItemType.MfiJournal; // 468
                    break;
                case SharedEnums.SelectedObjItemType.MeasuringObject:
                    returnValue = SharedEnums.FolderItemType.MeasuringObject;
                    break;
                case SharedEnums.SelectedObjItemType.MeasuringObjectMeasurement:
                    returnValue = SharedEnums.FolderItemType.MeasuringObjectMeasurement; // 470
                    break;
                case SharedEnums.SelectedObjItemType.PrivateModule:
                    returnValue = SharedEnums.FolderItemType.PrivateModule; // 309
                    break;
                case SharedEnums.SelectedObjItemType.CfgName:
                    returnValue = SharedEnums.FolderItemType.Cfg; // 227
                    break;
                case SharedEnums.SelectedObjItemType.CrmOrder:
                    returnValue = SharedEnums.FolderItemType.CrmOrder; // 473
                    break;
                case SharedEnums.SelectedObjItemType.CrmContract:
                    returnValue = SharedEnums.FolderItemType.CrmContract; // 478
                    break;
                case SharedEnums.SelectedObjItemType.ExtraWork:
                    returnValue = SharedEnums.FolderItemType.ExtraWork; // 480
                    break;
                case SharedEnums.SelectedObjItemType.ProductionFlow:
                    returnValue = SharedEnums.FolderItemType.ProductionFlow; // 481
                    break;
                case SharedEnums.SelectedObjItemType.ProductionOrder:
                    returnValue = SharedEnums.FolderItemType.ProductionOrder; // 482
                    break;
                case SharedEnums.SelectedObjItemType.ProductionSegment:
                    returnValue = SharedEnums.FolderItemType.ProductionSegment; // 483
                    break;
                case SharedEnums.SelectedObjItemType.ProductionStep:
                    returnValue = SharedEnums.FolderItemType.ProductionStep; // 484
                    break;
                case SharedEnums.SelectedObjItemType.ProcMasterData:
                    returnValue = SharedEnums.FolderItemType.ProcMasterData; // 666
                    break;
                case SharedEnums.SelectedObjItemType.MfiProject:
                    returnValue = SharedEnums.FolderItemType.MfiProject; // 472
                    break;
                case SharedEnums.SelectedObjItemType.BusinessUnit:
                    returnValue = SharedEnums.FolderItemType.BusinessUnit; // 123
                    break;
                case SharedEnums.SelectedObjItemType.CrmOrderChange:
                    returnValue = SharedEnums.FolderItemType.CrmOrderChange;
                    break;
                case SharedEnums.SelectedObjItemType.Claim:
                    returnValue = SharedEnums.FolderItemType.ClaimObject; // 485
                    break;
                case SharedEnums.SelectedObjItemType.VehicleDocument:
                    returnValue = SharedEnums.FolderItemType.Documents; // 486
                    break;
                case SharedEnums.SelectedObjItemType.InternalOrder:
                    returnValue = SharedEnums.FolderItemType.InternalOrder; // 487
                    break;
            }
            // Null means no case matched; the throwing overload below converts that into
            // EnumConverterException.
            return returnValue;
        }

        /// <summary>
        /// Throwing form of the reverse lookup. For example,
        /// FolderItemTypeBySelectedItemType(CRM_Project) returns CrmObjekt, while an unhandled
        /// value throws.
        /// </summary>
        public static EnumShare.FolderItemType FolderItemTypeBySelectedItemType(EnumShare.SelectedObjItemType selectedItemType)
        {
            EnumShare.FolderItemType? returnValue = TryFolderItemTypeBySelectedItemType(selectedItemType);
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to FolderItemType", selectedItemType), null);
            return (EnumShare.FolderItemType)returnValue;
        }

        /// <summary>
        /// Name-aware reverse lookup. It only differs from the plain switch for ProductItem and
        /// ProcFolder with a non-null, non-empty name; all other inputs, and these two with an
        /// empty or null name, go straight to the switch.
        /// </summary>
        public static EnumShare.FolderItemType? TryFolderItemTypeBySelectedItemType(EnumShare.SelectedObjItemType selectedItemType, string name)
        {
            EnumShare.FolderItemType? returnValue = null;
            // For ProductItem, a fresh KmsFolderData is asked to resolve the name. A null answer
            // falls back to the switch, which returns ProductItem for this input, so this branch
            // does not reach the throw.
            if (!String.IsNullOrEmpty(name) && selectedItemType == SharedEnums.SelectedObjItemType.ProductItem)
            {
                KmsFolderData kmsFolderData = new KmsFolderData();
                returnValue = kmsFolderData.GetFolderItemType(name);
                if (returnValue == null)
                    returnValue = FolderItemTypeBySelectedItemType(selectedItemType);
            }
            else if (!String.IsNullOrEmpty(name) && selectedItemType == SharedEnums.SelectedObjItemType.ProcFolder)
            {
                // Same pattern for ProcFolder using KtFolderData. If the name does not resolve,
                // the fallback through the switch gives PrFolderHistory.
                KtFolderData ktFolderData = new KtFolderData();
                returnValue = ktFolderData.GetFolderItemType(name);
                if (returnValue == null)
                    returnValue = FolderItemTypeBySelectedItemType(selectedItemType);
            }
            else
                returnValue = EnumConverter.TryFolderItemTypeBySelectedItemType(selectedItemType);
            // Can be null only from the final else branch, because both name branches fall back to
            // a switch result that is defined for their input.
            return returnValue;
        }

        /// <summary>
        /// Throwing form of the name-aware lookup. Example: (ProcFolder, empty name) skips
        /// KtFolderData and returns PrFolderHistory through the switch.
        /// </summary>
        public static EnumShare.FolderItemType FolderItemTypeBySelectedItemType(EnumShare.SelectedObjItemType selectedItemType, string name)
        {
            EnumShare.FolderItemType? returnValue = TryFolderItemTypeBySelectedItemType(selectedItemType, name);
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to FolderItemType", selectedItemType), null);
            return (EnumShare.FolderItemType)returnValue;
        }
        #endregion

        #endregion

        #region FavoriteListType <-> SelectedObjItemType
        #region FavoriteListType -> SelectedObjItemType
        /// <summary>
        /// Delegates entirely to HistoryTranslation.GetRight and returns its result unchanged, so
        /// whether and when null comes back is decided there.
        /// </summary>
        public static EnumShare.SelectedObjItemType? TrySelectedItemTypeByImosfavoritelistType(EnumShare.FavoriteListType type)
        {
            return HistoryTranslation.GetRight(type);
        }

        /// <summary>
        /// Throwing form: any null from HistoryTranslation becomes EnumConverterException naming
        /// the favorite-list value.
        /// </summary>
        public static EnumShare.SelectedObjItemType SelectedItemTypeByImosfavoritelistType(EnumShare.FavoriteListType type)
        {
            EnumShare.SelectedObjItemType? returnValue = TrySelectedItemTypeByImosfavoritelistType(type);
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to SelectedObjItemType", type), null);
            return (EnumShare.SelectedObjItemType)returnValue;
        }
        #endregion

        #region SelectedObjItemType -> FavoriteListType
        /// <summary>
        /// Opposite direction of the favorite-list translation, delegating to
        /// HistoryTranslation.GetLeft and returning its result unchanged.
        /// </summary>
        public static EnumShare.FavoriteListType? TryImosfavoritelistTypeBySelectedItemType(EnumShare.SelectedObjItemType type)
        {
            return HistoryTranslation.GetLeft(type);
        }

        /// <summary>
        /// Throws when GetLeft yields null; otherwise it unwraps the nullable with an explicit
        /// cast.
        /// </summary>
        public static EnumShare.FavoriteListType ImosfavoritelistTypeBySelectedItemType(EnumShare.SelectedObjItemType type)
        {
            EnumShare.FavoriteListType? returnValue = TryImosfavoritelistTypeBySelectedItemType(type);
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to FavoriteListType", type), null);
            return (EnumShare.FavoriteListType)returnValue;
        }
        #endregion
        #endregion
        #region FolderItemType <-> ImosfavoritelistType
        #region FavoriteListType -> FolderItemType
        /// <summary>
        /// Chains two lookups: favorite-list type to selected type through HistoryTranslation, then
        /// selected type plus name to folder type through the name-aware overload. A null from the
        /// first step short-circuits to null without touching the name lookup.
        /// </summary>
        public static EnumShare.FolderItemType? TryFolderItemTypeByFavoriteListType(EnumShare.FavoriteListType favoriteListType, string name)
        {
            EnumShare.FolderItemType? returnValue = null;
            EnumShare.SelectedObjItemType? selectedObjItemType = TrySelectedItemTypeByImosfavoritelistType(favoriteListType);
            if (selectedObjItemType != null)
                returnValue = TryFolderItemTypeBySelectedItemType((EnumShare.SelectedObjItemType)selectedObjItemType, name);
            return returnValue;
        }

        /// <summary>
        /// Throwing form of the two-step lookup. The exception message names the original
        /// favorite-list value, not the intermediate selected type.
        /// </summary>
        public static EnumShare.FolderItemType FolderItemTypeByFavoriteListType(EnumShare.FavoriteListType favoriteListType, string name)
        {
            EnumShare.FolderItemType? returnValue = TryFolderItemTypeByFavoriteListType(favoriteListType, name);
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to FolderItemType", favoriteListType), null);
            return (EnumShare.FolderItemType)returnValue;
        }
        #endregion

        #region FolderItemType -> FavoriteListType
        /// <summary>
        /// Chains the forward switch with HistoryTranslation.GetLeft. Because the forward switch is
        /// many-to-one, distinct folder types can share a result: PrFolder and PrFolderLost both
        /// pass through ProcFolder and return whatever GetLeft gives for ProcFolder.
        /// </summary>
        public static EnumShare.FavoriteListType? TryFavoriteListTypeByFolderItemType(EnumShare.FolderItemType folderItemType)
        {
            EnumShare.FavoriteListType? returnValue = null;
            EnumShare.SelectedObjItemType? selectedItemType = TrySelectedItemTypeByFolderItemType(folderItemType);
            // The second step runs only when the folder type has a case in the forward switch;
            // otherwise null is returned without consulting HistoryTranslation.
            if (selectedItemType != null)
            {
                returnValue = TryImosfavoritelistTypeBySelectedItemType((EnumShare.SelectedObjItemType)selectedItemType);
            }
            return returnValue;
        }

        /// <summary>
        /// Throws EnumConverterException when either step of the chain yields null. The message
        /// names only the folder type, so it does not say which step failed.
        /// </summary>
        public static EnumShare.FavoriteListType FavoriteListTypeByFolderItemType(EnumShare.FolderItemType folderItemType)
        {
            EnumShare.FavoriteListType? returnValue = TryFavoriteListTypeByFolderItemType(folderItemType);
            if (returnValue == null)
                throw new EnumConverterException(String.Format("Could not convert {0} to FavoriteListType", folderItemType), null);
            return (EnumShare.FavoriteListType)returnValue;
        }
        #endregion
        #endregion
    }
}
