/*
 * Maps between three ways of naming an object category: favorite-list entries (FavoriteListType),
 * data objects (ImosDataBase) and selection/history entries (SelectedObjItemType). The two
 * GetRight overloads produce a SelectedObjItemType. One uses a plain switch on a FavoriteListType.
 * The other tests the runtime type of a data object, and for ICabin, ITraverse and IDoorSing
 * objects it queries the database through an ISQLConnect resolved from ServiceLocator. GetLeft
 * maps back only a handful of categories and throws for the rest. Every method is static, there
 * are no fields, and unmapped input comes back as null rather than as an exception, except in
 * GetLeft.
 */
namespace ElementManagerControl.HelperClassen
{
	using EnumShare;
	using imos.Base;
	using imos.Data;
	using imos.Data.Model.Artikel;
	using imos.Data.Model.Basisdaten;
	using imos.Data.Model.Bauteile;
	using imos.Data.Model.Connections;
	using imos.Data.Model.Dimensioning;
	using imos.Data.Model.Konstruktionsprinzipien;
	using imos.Data.Model.Labelling;
	using imos.Data.Model.Langteile;
	using imos.Data.Model.PXM;
	using imos.Data.Model.Schubkasten;
	using imos.Data.Model.Organizer;
	using imos.Data.Model.Variables;
	using imos.Data.Model.Descriptor;
	using imos.Data.Model.Conditions;
	using imos.MVVMHelper;
	using System;

	/// <summary>
	/// Holds only static methods and no fields, so calls need no instance and their order does not
	/// matter.
	/// </summary>
	public class HistoryTranslation
	{
		/// <summary>
		/// Maps a favorite-list category onto its selection category, mostly one to one with
		/// matching names. A few names differ (KmsModule to Kms, Konsole to Console, Docman to
		/// DocmanFormat, TagID to TagId, PartsList_Muster to PartsListPattern). Some pairs also
		/// collapse onto one target, so this mapping cannot be reversed exactly.
		/// </summary>
		public static SelectedObjItemType? GetRight(FavoriteListType type)
		{
			// Stays null for any FavoriteListType not listed in the switch, so callers must be
			// ready for a null result.
			SelectedObjItemType? retHistObj = null;

			switch (type)
			{
				case FavoriteListType.DefaultConstruction:
					retHistObj = SelectedObjItemType.DefaultConstruction;
					break;
				case FavoriteListType.Satz:
					retHistObj = SelectedObjItemType.Satz;
					break;
				case FavoriteListType.KmsModule:
					retHistObj = SelectedObjItemType.Kms;
					break;
				case FavoriteListType.Ident:
					retHistObj = SelectedObjItemType.Ident;
					break;
				case FavoriteListType.Install:
					retHistObj = SelectedObjItemType.Install;
					break;
				case FavoriteListType.Griff:
					retHistObj = SelectedObjItemType.Griff;
					break;
				case FavoriteListType.Material:
					retHistObj = SelectedObjItemType.Material;
					break;
				case FavoriteListType.GAllgemein:
					retHistObj = SelectedObjItemType.GAllgemein;
					break;
				case FavoriteListType.GHebelverstaerkung:
					retHistObj = SelectedObjItemType.GHebelverstaerkung;
					break;
				case FavoriteListType.GPressFoot:
					retHistObj = SelectedObjItemType.GPressFoot;
					break;
				case FavoriteListType.GBohren:
					retHistObj = SelectedObjItemType.GBohren;
					break;
				case FavoriteListType.Inseinsatz:
					retHistObj = SelectedObjItemType.Inseinsatz;
					break;
				case FavoriteListType.Surface:
					retHistObj = SelectedObjItemType.Surface;
					break;
				case FavoriteListType.Rendering:
					retHistObj = SelectedObjItemType.Rendering;
					break;
				case FavoriteListType.Zugh:
					retHistObj = SelectedObjItemType.Zugh;
					break;
				case FavoriteListType.Belegung:
					retHistObj = SelectedObjItemType.Belegung;
					break;
				case FavoriteListType.Beschrift:
					retHistObj = SelectedObjItemType.Beschrift;
					break;
				case FavoriteListType.Extrupar:
					retHistObj = SelectedObjItemType.Extrupar;
					break;
				case FavoriteListType.Aplatte:
					retHistObj = SelectedObjItemType.Aplatte;
					break;
				case FavoriteListType.Gitter:
					retHistObj = SelectedObjItemType.Gitter;
					break;
				case FavoriteListType.Quers:
					retHistObj = SelectedObjItemType.Quers;
					break;
				case FavoriteListType.Spoint:
					retHistObj = SelectedObjItemType.Spoint;
					break;
				case FavoriteListType.Sockle:
					retHistObj = SelectedObjItemType.Sockle;
					break;
				case FavoriteListType.Arbpl:
					retHistObj = SelectedObjItemType.Arbpl;
					break;
				case FavoriteListType.Kranl:
					retHistObj = SelectedObjItemType.Kranl;
					break;
				case FavoriteListType.Lichl:
					retHistObj = SelectedObjItemType.Lichl;
					break;
				case FavoriteListType.Cabback:
					retHistObj = SelectedObjItemType.Cabback;
					break;
				case FavoriteListType.Door:
					retHistObj = SelectedObjItemType.Door;
					break;
				case FavoriteListType.Autotuer:
					retHistObj = SelectedObjItemType.Autotuer;
					break;
				case FavoriteListType.Konsole:
					retHistObj = SelectedObjItemType.Console;
					break;
				case FavoriteListType.Sweep:
					retHistObj = SelectedObjItemType.Sweep;
					break;
				case FavoriteListType.Workgroup:
					retHistObj = SelectedObjItemType.Workgroup;
					break;
				case FavoriteListType.Profil:
					retHistObj = SelectedObjItemType.Profil;
					break;
				case FavoriteListType.Connection:
					retHistObj = SelectedObjItemType.Connection;
					break;
				case FavoriteListType.ConnDesc:
					retHistObj = SelectedObjItemType.ConnDesc;
					break;
				case FavoriteListType.ConnectionType:
					retHistObj = SelectedObjItemType.ConnectionType;
					break;
				case FavoriteListType.Matrix:
					retHistObj = SelectedObjItemType.Matrix;
					break;
				case FavoriteListType.Artikel:
					retHistObj = SelectedObjItemType.Artikel;
					break;
				case FavoriteListType.Design:
					retHistObj = SelectedObjItemType.Design;
					break;
				case FavoriteListType.ToolType:
					retHistObj = SelectedObjItemType.ToolType;
					break;
				// A condition and its folder give the same selection category, so a caller cannot
				// tell afterwards which of the two was passed in.
				case FavoriteListType.Condition:
				case FavoriteListType.ConditionFolder:
					retHistObj = SelectedObjItemType.Condition;
					break;
				case FavoriteListType.Tool:
					retHistObj = SelectedObjItemType.Tool;
					break;
				// As with conditions, the folder variant and the item itself both map to Advis.
				case FavoriteListType.Advis:
				case FavoriteListType.AdvisFolder:
					retHistObj = SelectedObjItemType.Advis;
					break;
				case FavoriteListType.Korp_Vor:
					retHistObj = SelectedObjItemType.Korp_Vor;
					break;
				case FavoriteListType.DrawerSet:
					retHistObj = SelectedObjItemType.DrawerSet;
					break;
				case FavoriteListType.Blende:
					retHistObj = SelectedObjItemType.Blende;
					break;
				case FavoriteListType.Instruct:
					retHistObj = SelectedObjItemType.Instruct;
					break;
				case FavoriteListType.X3D:
					retHistObj = SelectedObjItemType.X3D;
					break;
				case FavoriteListType.ArticleFitting:
					retHistObj = SelectedObjItemType.ArticleFitting;
					break;
				case FavoriteListType.Docman:
					retHistObj = SelectedObjItemType.DocmanFormat;
					break;
				case FavoriteListType.TagID:
					retHistObj = SelectedObjItemType.TagId;
					break;
				case FavoriteListType.Pm:
					retHistObj = SelectedObjItemType.Pm;
					break;
				case FavoriteListType.DesignSpec:
					retHistObj = SelectedObjItemType.DesignSpec;
					break;
				case FavoriteListType.ExtendedOP:
					retHistObj = SelectedObjItemType.ExtendedOP;
					break;
				// ConnDescGroup shares its target with ConnDesc, so a round trip from the result
				// cannot recover the group.
				case FavoriteListType.ConnDescGroup:
					retHistObj = SelectedObjItemType.ConnDesc;
					break;
				case FavoriteListType.Environment:
					retHistObj = SelectedObjItemType.Environment;
					break;
				case FavoriteListType.DXF:
					retHistObj = SelectedObjItemType.DXF;
					break;
				case FavoriteListType.BarcodeRearl:
					retHistObj = SelectedObjItemType.BarcodeRearl;
					break;
				case FavoriteListType.BarcodeFronl:
					retHistObj = SelectedObjItemType.BarcodeFronl;
					break;
				case FavoriteListType.Barcode:
					retHistObj = SelectedObjItemType.Barcode;
					break;
				case FavoriteListType.Grund:
					retHistObj = SelectedObjItemType.Grund;
					break;
				case FavoriteListType.Image:
					retHistObj = SelectedObjItemType.Image;
					break;
				case FavoriteListType.PartsList:
					retHistObj = SelectedObjItemType.PartsList;
					break;
				case FavoriteListType.PartsList_Muster:
					retHistObj = SelectedObjItemType.PartsListPattern;
					break;
				case FavoriteListType.MatAbbr:
					retHistObj = SelectedObjItemType.MatAbbr;
					break;
				case FavoriteListType.MatNr:
					retHistObj = SelectedObjItemType.MatNr;
					break;
				case FavoriteListType.MatLb:
					retHistObj = SelectedObjItemType.MatLb;
					break;
				case FavoriteListType.DRAW:
					retHistObj = SelectedObjItemType.DRAW;
					break;
				case FavoriteListType.MatL:
					retHistObj = SelectedObjItemType.MatL;
					break;
				case FavoriteListType.Log:
					retHistObj = SelectedObjItemType.Log;
					break;
			}

			return retHistObj;
		}

		/// <summary>
		/// Tests the runtime type of data in a fixed order, and the first matching branch decides
		/// the result. An object implementing several of these interfaces therefore gets the
		/// category of the earliest test. The name argument is read only in the ICabin/ITraverse
		/// and IDoorSing branches, and the IDoorSing branch can overwrite it. The result is null
		/// for null data, an unknown class, an unmatched Conttype, or a failed lookup.
		/// </summary>
		public static SelectedObjItemType? GetRight(ImosDataBase data, ref string name)
		{
			SelectedObjItemType? retHistObj = null;

			// This check must come before the final else branch, which calls data.GetType() and
			// would throw on null.
			if (data == null)
			{
				imosLogging.Log(CoderE.iMOS5, SeverityE.Error, "HistoryTranslation.GetRight(imos.Data.ImosDataBase): data == <null>");
			}
			else if (data is IImos)
			{
				// EM is produced only here; the FavoriteListType overload never returns it.
				retHistObj = SelectedObjItemType.EM;
			}
			else if (data is IDescriptor)
			{
				retHistObj = SelectedObjItemType.DefaultConstruction;
			}
			else if (data is IConnectionSitu)
			{
				retHistObj = SelectedObjItemType.Satz;
			}
			else if (data is IKms)
			{
				retHistObj = SelectedObjItemType.Kms;
			}
			else if (data is IIdent)
			{
				retHistObj = SelectedObjItemType.Ident;
			}
			else if (data is INut_erb)
			{
				retHistObj = SelectedObjItemType.Install;
			}
			else if (data is IGriff)
			{
				retHistObj = SelectedObjItemType.Griff;
			}
			else if (data is IMaterial)
			{
				retHistObj = SelectedObjItemType.Material;
			}
			else if (data is IContelem)
			{
				// Conttype is a string code. Any code not listed, including null, leaves the
				// result null without logging anything.
				switch (((IContelem)data).Conttype)
				{
					case "A":
						retHistObj = SelectedObjItemType.GAllgemein;
						break;
					case "P":
						retHistObj = SelectedObjItemType.GHebelverstaerkung;
						break;
					case "G":
						retHistObj = SelectedObjItemType.GPressFoot;
						break;
					case "Q":
						retHistObj = SelectedObjItemType.GBohren;
						break;
					case "I":
						retHistObj = SelectedObjItemType.Inseinsatz;
						break;
				}
			}
			else if (data is ISurface)
			{
				retHistObj = SelectedObjItemType.Surface;
			}
			else if (data is IRender)
			{
				retHistObj = SelectedObjItemType.Rendering;
			}
			else if (data is IPullheightPrim)
			{
				retHistObj = SelectedObjItemType.Zugh;
			}
			else if (data is IDimPrim)
			{
				retHistObj = SelectedObjItemType.Belegung;
			}
			else if (data is ILabellingPrim)
			{
				retHistObj = SelectedObjItemType.Beschrift;
			}
			else if (data is IExtrupar)
			{
				retHistObj = SelectedObjItemType.Extrupar;
			}
			else if (data is ICabin || data is ITraverse)
			{
				// Works as a gate: the folder lookup runs only when CheckBool yields true, i.e.
				// when the condition that a non-null ISQLConnect was resolved holds. Otherwise the
				// result stays null.
				if (imosLogging.CheckBool(ServiceLocator.TryResolve(out ISQLConnect cn) && cn != null, CoderE.iMOS5, SeverityE.Error, "HistoryTranslation.GetRight(imos.Data.ImosDataBase): No <ISQLConnect> found in ServiceLocator!"))
				{
					// For ICabin and ITraverse objects the category does not follow from the type
					// alone. It is looked up by the object's name through the folder collection;
					// the numeric arguments are passed through as they stand.
					int type = new KpFolderCollection(cn).GetTypeByName(name, 4, 5, 3, 13, 14);

					// Enum.ToObject would accept any integer, so the value is first checked
					// against FolderItemType. If GetTypeByName returns a number that is not
					// declared in that enum, the number is logged and the result stays null.
					if (imosLogging.CheckBoolFmt(Enum.IsDefined(typeof(FolderItemType), type), CoderE.iMOS5, SeverityE.Error, "HistoryTranslation.GetRight(imos.Data.ImosDataBase): {0} doesn't exist in enum <FolderItemType>!", type))
					{
						// The validated folder type is converted to a selection category by
						// EnumConverter, which decides the final value for this branch.
						retHistObj = EnumConverter.SelectedItemTypeByFolderItemType((FolderItemType)Enum.ToObject(typeof(FolderItemType), type));
					}
				}
			}
			else if (data is ILngSockl)
			{
				retHistObj = SelectedObjItemType.Sockle;
			}
			else if (data is ILngArbpl)
			{
				retHistObj = SelectedObjItemType.Arbpl;
			}
			else if (data is ILngKranl)
			{
				retHistObj = SelectedObjItemType.Kranl;
			}
			else if (data is ILngLichl)
			{
				retHistObj = SelectedObjItemType.Lichl;
			}
			else if (data is ICabback)
			{
				retHistObj = SelectedObjItemType.Cabback;
			}
			else if (data is IDoor)
			{
				retHistObj = SelectedObjItemType.Door;
			}
			else if (data is IDoorSing)
			{
				// An IDoorSing entry is resolved through the door it belongs to, which requires a
				// database connection in the same way as the cabinet branch.
				if (imosLogging.CheckBool(ServiceLocator.TryResolve(out ISQLConnect cn) && cn != null, CoderE.iMOS5, SeverityE.Error, "HistoryTranslation.GetRight(imos.Data.ImosDataBase): No <ISQLConnect> found in ServiceLocator!"))
				{
					// A positive result from ReadFromDoorSing is treated as "found". For zero or
					// less, name is left unchanged and the result stays null.
					Door dr = new Door(cn);

					if (dr.ReadFromDoorSing(name) > 0)
					{
						// The caller's name is replaced with the door's name before the recursive
						// call. The caller sees the new name even when that call yields null.
						name = dr.Name;

						// Recurses with the loaded Door, so the result is whatever that object's
						// own type maps to in this method.
						retHistObj = HistoryTranslation.GetRight(dr, ref name);
					}
				}
			}
			else if (data is IImosdoorsinfo || data is IImosdoorsingle)
			{
				retHistObj = SelectedObjItemType.Autotuer;
			}
			else if (data is ICSide)
			{
				retHistObj = SelectedObjItemType.Console;
			}
			else if (data is IWorkgroup)
			{
				retHistObj = SelectedObjItemType.Workgroup;
			}
			else if (data is IProfil)
			{
				retHistObj = SelectedObjItemType.Profil;
			}
			else if (data is IConnectionSet)
			{
				retHistObj = SelectedObjItemType.Connection;
			}
			else if (data is IConnDesc)
			{
				retHistObj = SelectedObjItemType.ConnDesc;
			}
			else if (data is IConnectionType)
			{
				retHistObj = SelectedObjItemType.ConnectionType;
			}
			else if (data is IMatCat)
			{
				retHistObj = SelectedObjItemType.Matrix;
			}
			else if (data is IArticles)
			{
				retHistObj = SelectedObjItemType.Artikel;
			}
			else if (data is IDesign)
			{
				retHistObj = SelectedObjItemType.Design;
			}
			else if (data is ICamDlToolType)
			{
				retHistObj = SelectedObjItemType.ToolType;
			}
			else if (data is IConditionPrinciple)
			{
				retHistObj = SelectedObjItemType.Condition;
			}
			else if (data is ICamDlTool)
			{
				retHistObj = SelectedObjItemType.Tool;
			}
			else if (data is ICondition)
			{
				retHistObj = SelectedObjItemType.Advis;
			}
			else if (data is IKorp_Vor)
			{
				retHistObj = SelectedObjItemType.Korp_Vor;
			}
			else if (data is IDR_Main)
			{
				retHistObj = SelectedObjItemType.DrawerSet;
			}
			else if (data is IBlende)
			{
				retHistObj = SelectedObjItemType.Blende;
			}
			else if (data is IDocmanBorderPrinciple)
			{
				retHistObj = SelectedObjItemType.DocmanFormat;
			}
			else if (data is IDesignSpecPrim)
			{
				retHistObj = SelectedObjItemType.DesignSpec;
			}
			else
			{
				// Any class not matched above is logged with its runtime type name and returns
				// null.
				imosLogging.LogFmt(CoderE.iMOS5, SeverityE.Error, "HistoryTranslation.GetRight(imos.Data.ImosDataBase): Unknown data-class: {0}", data.GetType().ToString());
			}

			return retHistObj;
		}

		/// <summary>
		/// Reverse mapping for only seven categories. Undefined returns null, and every other
		/// SelectedObjItemType throws ArgumentOutOfRangeException. For example,
		/// GetRight(FavoriteListType.Door) gives SelectedObjItemType.Door, and GetLeft turns that
		/// back into FavoriteListType.Door. GetRight(FavoriteListType.Material) gives Material, but
		/// GetLeft(Material) throws.
		/// </summary>
		public static FavoriteListType? GetLeft(SelectedObjItemType type)
		{
			FavoriteListType? retFavType = null;

			switch (type)
			{
				case SelectedObjItemType.Aplatte:
					retFavType = FavoriteListType.Aplatte;
					break;
				case SelectedObjItemType.Gitter:
					retFavType = FavoriteListType.Gitter;
					break;
				case SelectedObjItemType.Quers:
					retFavType = FavoriteListType.Quers;
					break;
				case SelectedObjItemType.Spoint:
					retFavType = FavoriteListType.Spoint;
					break;
				case SelectedObjItemType.Sweep:
					retFavType = FavoriteListType.Sweep;
					break;
				case SelectedObjItemType.Door:
					retFavType = FavoriteListType.Door;
					break;
				case SelectedObjItemType.Autotuer:
					retFavType = FavoriteListType.Autotuer;
					break;
				// Undefined is accepted and gives null, which separates "no category" from an
				// unsupported category that throws.
				case SelectedObjItemType.Undefined:
					retFavType = null;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(type));
			}

			// Null here comes only from Undefined; every other path has either set a value or
			// thrown.
			return retFavType;
		}
	}
}
