/*
 * Validates a variable name entered in the UI by running a fixed sequence of checks, and returns
 * the first failure with a translated message or else a valid result. The checks run in this
 * order: spaces, empty or whitespace, characters from the ILLEGAL_CHARACTERS setting, then
 * uniqueness among the folder items reached from the root, ignoring the item being edited.
 */
using imos.Translation;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Controls;
using WPFFramework.ViewModel.FolderTree.Constraints;

namespace ElementManagerControl.HelperClassen.ValidationRules
{
	public class VariableNameValidationRule : ValidationRule
	{
		/// <summary>
		/// Resolved from the ServiceLocator on first access and cached after that.
		/// </summary>
		public IMSGFile MsgFile => _msgFile ?? (_msgFile = imos.MVVMHelper.ServiceLocator.Resolve<IMSGFile>());

		private IMSGFile _msgFile;

		public VariableNameValidationRule(IFolderItem root, IFolderItem current)
		{
			_root = root;
			_current = current;
		}

		public override ValidationResult Validate(object value, CultureInfo cultureInfo)
		{
			ValidationResult result = null;

			//Rule 2: Wenn der Name leerzeichen enthällt => Fehler
			if(result == null && (value as string).IndexOf(" ") >= 0)
			{

				// This check runs before the emptiness check, so a name made only of spaces
				// reports the space message. A name made only of tabs passes here and then fails
				// the next check.
				result = new ValidationResult(false, MsgFile.Translate(26004, "Der Name enthält unerlaubte Leerzeichen!\n\rEin Name darf keine Leerzeichen enthalten."));
			}

			//Rule 3: Wenn der Name einen leeren String enthält => Fehler
			if(result == null && string.IsNullOrWhiteSpace(value as string))
			{
				result = new ValidationResult(false, MsgFile.Translate(10384, "Bitte geben Sie einen Namen ein!"));
			}

			//Rule 5: Wenn der Name Zeichen aus der Einstellung ILLEGAL_CHARACTERS enthält => Fehler
			if (result == null)
			{
				string illegalCharacters = string.Empty;
				// When no IApplicationSettings is registered, the illegal-character check is
				// skipped entirely.
				if (imos.MVVMHelper.ServiceLocator.TryResolve(out imos.MVVMHelper.IApplicationSettings applicationSettings))
				{
					object setting = applicationSettings.GetSetting("ILLEGAL_CHARACTERS");
					if (setting != null)
					{
						illegalCharacters = setting.ToString();
					}

					if (!(value as string).ValidateString(illegalCharacters))
					{
						result = new ValidationResult(false, string.Format(MsgFile.Translate(20586, "Der Name enthält unerlaubte Zeichen!\n\rEin Name darf keines der folgenden Zeichen enthalten: {0} "), illegalCharacters));
					}
				}
			}

			//Rule 1: Wenn der Name schon im FolderTree vorhanden ist => Fehler
			if(result == null && _root.FirstOrDefault(fi => fi.CompareName((string) value) == 0 && fi != _current) != null)
			{
				// This check runs last. CompareName returning 0 means the names are equal, and
				// excluding _current lets an item keep its own name.
				result = new ValidationResult(false, MsgFile.Translate(26288, "Der Name ist nicht eindeutig"));
			}

			if(result == null)
			{
				result = new ValidationResult(true, null);
			}

			return result;
		}

		private readonly IFolderItem _root;
		private readonly IFolderItem _current;

	}

}
