/*
 * Shared base for WPF validation rules. It carries the ValueProxy each rule reads its settings
 * from, and resolves the API interface and the message file through the service locator once per
 * instance. It also offers helpers that split multi-value input and build translated
 * ValidationResults.
 */
using imos.Data.Services.Data;
using WPFFramework.Services;
using imos.Base;
using imos.MVVMHelper;
using imos.Translation;
using System.Windows.Controls;

namespace ElementManagerControl.HelperClassen
{
    public abstract class ValidationRuleBase : ValidationRule
    {
        protected IimosAPIInterface _imosInterface;
        protected IMSGFile _msgFile;

        private ValueProxy _valueProxy;
        public ValueProxy ValueProxy
        {
            get { return _valueProxy; }
            set { _valueProxy = value; }
        }

        public ValidationRuleBase()
            : base()
        {
            // TryResolve leaves the field null when no service is registered; Translate then
            // returns the source text unchanged.
            ServiceLocator.TryResolve<IimosAPIInterface>(out _imosInterface);
            ServiceLocator.TryResolve<IMSGFile>(out _msgFile);
        }

        protected string[] SplitStringValue(string stringValue)
        {
            string[] stringItems;
            // Without separators the whole text is one part. With separators,
            // StringSplitOptions.None keeps empty entries, e.g. "1;;2" split on ";" gives "1", ""
            // and "2", so an empty middle value is validated like any other part.
            if (ValueProxy.SeparatorItems == null || ValueProxy.SeparatorItems.Length == 0)
            {
                stringItems = new string[] { stringValue };
            }
            else
            {
                stringItems = stringValue.Split(ValueProxy.SeparatorItems, System.StringSplitOptions.None);
            }
            return stringItems;
        }

        protected string Translate(int iMSGCode, string sourceText)
        {
            if (_msgFile != null)
            {
                return _msgFile.Translate(iMSGCode, sourceText);
            }
            return sourceText;
        }

        /// <summary>
        /// Static, so it needs no instance state; it only wraps the flag and content in a new
        /// ValidationResult.
        /// </summary>
        protected static ValidationResult GetNewValidationResultInstance(bool isValid, object errorContent)
        {
            return new ValidationResult(isValid, errorContent);
        }
        protected ValidationResult GetNewValidationResultInstance(bool isValid, int iMSGCode, string sourceText)
        {
            // The code and source text go through Translate first, so the result carries the
            // translated text, or the source text when no message file was resolved.
            var outText = Translate(iMSGCode, sourceText);
            return GetNewValidationResultInstance(isValid, outText);
        }
    }
}
