/*
 * Keeps per-item-type hierarchy status entries in a dictionary keyed by
 * EnumShare.SelectedObjItemType, and moves them between XML text and the application-wide settings
 * store. An instance built from an XML string fills its dictionary and then registers itself under
 * CONTROL_SETTINGS. GetControlSettings fetches that registered instance, and LoadProperties and
 * SaveProperties copy the dictionary reference from it or to it. The obsolete SELECTED_ITEM_TYPE
 * enum is kept so that older keys can be turned into the new enum by integer value, through the
 * two ConvertToObjItemType overloads.
 */
using System;
using System.Collections.Generic;
using ElementManagerControl.Properties;
using ElementManagerControl.ViewModel;
using imos.Base;
using imos.Data;
using imos.MVVMHelper;
using imosLibrary.imos.Base;


namespace ElementManagerControl.HelperClassen
{
	public class ControlSettingsHelper : IControlSettingsHelper
	{
		// Name unter der die Settings in den ApplicationSettings abgelegt werden
		private static string _applicationSettingName = @"CONTROL_SETTINGS";
		private SerializableDictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem> _statusDic;

		#region Get Control Settings
		/// <summary>
		/// Returns null when no IApplicationSettings is registered with the ServiceLocator. It also
		/// returns null when the object stored under the key is missing or does not implement
		/// IControlSettingsHelper. LoadProperties and SaveProperties then do nothing.
		/// </summary>
		public static IControlSettingsHelper GetControlSettings()
		{
			IControlSettingsHelper settings = null;

			if (ServiceLocator.TryResolve<IApplicationSettings>(out IApplicationSettings applicationSettings))
			{
				settings = applicationSettings.GetSetting(_applicationSettingName) as IControlSettingsHelper;
			}

			return settings;
		}
		#endregion // Get Control Settings

		public ControlSettingsHelper()
		{
			// Das Dictionary muss einmal erstellt und der KeyConverter gesetzt werden.
			_statusDic = new SerializableDictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem>();
			// Registers ConvertToObjItemType for keys typed as the obsolete SELECTED_ITEM_TYPE, so
			// such keys are mapped onto SelectedObjItemType by their integer value.
			_statusDic.AddKeyConverter(typeof(SELECTED_ITEM_TYPE), new Converter<object, EnumShare.SelectedObjItemType>(ConvertToObjItemType));
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the dictionary and its key converter
		/// exist before FromXmlString runs. A null, empty or whitespace string leaves the
		/// dictionary empty, and a null applicationSettings skips the registration.
		/// </summary>
		public ControlSettingsHelper(string xmlString, IApplicationSettings applicationSettings)
			: this()
		{
			// XML-String deserialisieren, falls einer übergeben wird.
			if (!string.IsNullOrWhiteSpace(xmlString))
			{
				_statusDic.FromXmlString(xmlString);
			}

			// Wenn ein applicationSettings-Objekt übergeben wird, 
			// diese in diesem ablegen
			applicationSettings?.SetSetting(_applicationSettingName, this, true);
		}

		public string ToXmlString()
		{
			return _statusDic.ToXmlString();
		}

		#region Properties
		/// <summary>
		/// Members have no explicit values, so each member's integer is its position: NONE = 0,
		/// MATERIAL = 1 and so on. Both converters map by that integer, so inserting or reordering
		/// members changes which SelectedObjItemType old data ends up as.
		/// </summary>
		[Obsolete("The enum SELECTED_ITEM_TYPE has been replaced. Use enum EnumShare.SelectedObjItemType instead.", false)]
		public enum SELECTED_ITEM_TYPE
		{
			NONE,
			MATERIAL,
			MACHINE,
			WORKFLOWS,
			TOOLTYPE,
			TOOL,
			KOSTENSTELLE,
			KONSTRUKTIONSREGELN,
			EINZELTEILE_OBERBOEDEN,
			EINZELTEILE_MITTELBOEDEN,
			EINZELTEILE_UNTERBOEDEN,
			EINZELTEILE_EINLEGEBOEDEN,
			ARBEITSPLAENE,
			ARBEITSSCHRITTE,
			KALKULATIONSPRINZIP,
			EINZELTEILE_KORPUSEITEN,
			EINZELTEILE_MITTELSEITEN,
			EINZELTEILE_RUECKWAENDE,
			EINZELTEILE_TUEREN,
			EINZELTEILE_FALT_SCHIEBETUEREN,
			EINZELTEILE_BLENDEN,
			LANGTEILE_ARBEITSPLATTEN,
			LANGTEILE_KRANZLEISTEN,
			LANGTEILE_LICHTLEISTEN,
			LANGTEILE_SOCKELLEISTEN,
			GRIFFE_UND_SCHLOESSER,
			GRIFFHOEHEN,
			SCHUBKAESTEN_4_0,
			VERBINDER_4_0,
			NUTVERERBUNG,
			TRENNPRINZIPIEN,
			VERBINDUNGSSITUATIONEN,
			VERBINDERSETS,
			VERBINDER,
			VERBINDUNGSTYPEN,
			BAUTEILAUSPRAEGUNG,
			MASSVARIABLE_KAUFTEILE,
			BESCHICHTUNGEN,
			PROFILE,
			FARBPRINZIPIEN,
			AUSSENKONTUREN,
			INNENKONTUREN,
			GRUNDFORMEN,
			PROFILGEOMETRIEN,
			QUERSCHNITTSGEOMETRIEN,
			DESCRIPTOREN20,
			BEDINGUNGEN,
			REPORT_TEMPLATE,
			SICHTDATENPRINZIPIEN,
			BEARBEITUNGSGRUPPEN,
			FERTIGUNGSPRINZIPIEN,
			AUSGABEN_TABELLEN,
			KUNDENDATEN,
			ZAHLUNGSBEDINGUNGEN,
			LIEFERBEDINGUNGEN,
			MACHININGPRINCIPLES,
			CAM_GLOBAL_PROPERTIES,
			ARTIKEL,
			KONTUREN,
			BAUTEILE,
			KONSTRUKTIONPRINZIPIEN,
			EINZELTEILE,
			LANGTEILE,
			VERBINDUNGEN,
			BASISDATEN,
			KALKULATION,
			WORKFLOWCENTER,
			COMPONENT,
			CMS_CONTACTS,
			KATEGORIE,
			ARTIKELKATEGORIE,
			DOCMAN,
			BESCHLAEGE_BEARBEITUNGEN,
			MATERIALIEN_KANTEN_OBERFLACHEN,
			ALGEMEINE,
			AUSGABEN_BASE,
			VARIABLEN,
			VARIABLEN_STRING,
			VARIABLEN_ZAHL,
			VARIABLENFAMILIE,
			INSPIRATION_ORDER,
			LABELLING,
			SCHUBKAESTEN,
			DIMENSIONING,
			OUTPUT_BATCHDEF,
			ARTICLESERIE_DEF,
			USER_CALCULATION_PRINCIPLE,
			CMSCALCDEF,
			FERTIGUNGSNEUTRALE_DATEN,
			DOCMAN_BORDER,
			DESIGN_SPECS,
			CUTLIST_PRINCIPLE,
			CUTLIST_VIEWS,
			BARCODE_PRINCIPLE,
			VARIABLES_LIST,
		}

		public SerializableDictionary<EnumShare.SelectedObjItemType, StatusDiskHierarchyItem> StatusDic
		{
			get => _statusDic;
			set => _statusDic = value;
		}

		#endregion // Properties

		/// <summary>
		/// Replaces this instance's dictionary with the one held by the registered instance. When
		/// none is registered, the current dictionary stays as it is.
		/// </summary>
		public void LoadProperties()
		{
			imosLogging.Log(CoderE.ElementManager, SeverityE.Info, "ControlSettingsHelper: LoadProperties()...");

			IControlSettingsHelper controlSettings = GetControlSettings();
			if (controlSettings != null)
			{
				StatusDic = controlSettings.StatusDic;
			}
		}

		/// <summary>
		/// Pushes this instance's dictionary reference into the registered instance. If this
		/// instance is the registered one, the assignment changes nothing.
		/// </summary>
		public void SaveProperties()
		{
			imosLogging.Log(CoderE.ElementManager, SeverityE.Info, "ControlSettingsHelper: SaveProperties()...");

			IControlSettingsHelper controlSettings = GetControlSettings();
			if (controlSettings != null)
			{
				controlSettings.StatusDic = StatusDic;
			}
		}

		/// <summary>
		/// Konvertiert den alten SELECTED_ITEM_TYPE in den neuen EnumShare.SelectedObjItemType.
		/// </summary>
		/// <param name="oldType">Der zu konvertierende alte Typ (Quellwert).</param>
		/// <returns>Der konvertierte neue Wert (Zielwert).</returns>
		public static EnumShare.SelectedObjItemType ConvertToObjItemType(object oldType)
		{
			// Unboxes the boxed enum to its int and reinterprets it. For example,
			// SELECTED_ITEM_TYPE.MACHINE (2) becomes the SelectedObjItemType with value 2.
			// Enum.ToObject does not check that the value is defined, unlike the string overload.
			return (EnumShare.SelectedObjItemType) Enum.ToObject(typeof(EnumShare.SelectedObjItemType), (int) oldType);
		}

		/// <summary>
		/// Konvertiert den alten SELECTED_ITEM_TYPE in den neuen EnumShare.SelectedObjItemType.
		/// </summary>
		/// <param name="oldTypeString">Der zu konvertierende alte Typ (Quellwert).</param>
		/// <param name="newType">Der konvertierte neue Wert (Zielwert).</param>
		/// <returns>True bei Erfolg oder false, falls die Konvertierung nicht möglich war.</returns>
		public static bool ConvertToObjItemType(string oldTypeString, out EnumShare.SelectedObjItemType newType)
		{
			// Enum.TryParse matches member names case-sensitively and also accepts numeric
			// strings, and the parsed value must also be defined in SelectedObjItemType. For
			// example, "MATERIAL" parses to 1 and succeeds only if SelectedObjItemType defines 1,
			// while an unknown name returns false.
			if (Enum.TryParse(oldTypeString, out SELECTED_ITEM_TYPE oldType) && Enum.IsDefined(typeof(EnumShare.SelectedObjItemType), (int) oldType))
			{
				newType = (EnumShare.SelectedObjItemType) Enum.ToObject(typeof(EnumShare.SelectedObjItemType), (int) oldType);
				return true;
			}

			// On failure newType holds the enum's zero value, and callers must rely on the false
			// return rather than on this value.
			newType = 0;
			return false;
		}
	}
}
