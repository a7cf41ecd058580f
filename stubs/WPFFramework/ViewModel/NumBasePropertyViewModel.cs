// Stand-in for WPFFramework.ViewModel.NumBasePropertyViewModel: a property-grid field for numbers, which converts between the record's text and the shown text.
using System;
using System.Globalization;
using System.Linq;
using imos.Data;

namespace WPFFramework.ViewModel
{
    /// <summary>
    /// A number field. The record holds the number as text in millimetres (GetFunc/SetFunc); the
    /// field shows it converted by ConversionType: lengths in the user's unit (through the host's
    /// mm2unit/unit2mm), whole numbers rounded, TIMES_ONE_THOUSAND times 1000, and all rounded to
    /// NumberRoundingDigits when set. A text that is no number (a formula or variable) passes
    /// unchanged. With separators (SetSeparatorItems) each part of the text is converted alone.
    /// </summary>
    public abstract class NumBasePropertyViewModel : TextBoxBasePropertyViewModel
    {
        public enum CONV_TYPE
        {
            NONE,
            BASE_CONV,
            CONVERT_FLT,
            CONV_ABS_INT,
            CONV_LENGTH,
            DEGREE,
            DISTANCE,
            DORRONO_FLOAT,
            DOUBLE,
            FLOAT,
            FLOAT1,
            FLOAT_CONV,
            GLOBAL,
            INT,
            INTEGER,
            InchMm,
            Int,
            LENGTH,
            LENGTH_CABINET_LAUTH,
            LENGTH_MM,
            LENGTH_MM2INCH2MM,
            LINEAR,
            LSIZE,
            METRIC,
            MILLIMETER,
            MM2INCH2MM,
            MM_INCH,
            MM_MM,
            NEGFLOAT,
            POSITIV,
            POS_ALL,
            SIZE,
            TIMES_ONE_THOUSAND,
            eULong,
            millimeter,
            natural,
        }

        private static readonly CONV_TYPE[] LengthTypes =
        {
            CONV_TYPE.CONV_LENGTH, CONV_TYPE.DISTANCE, CONV_TYPE.GLOBAL, CONV_TYPE.InchMm, CONV_TYPE.LENGTH,
            CONV_TYPE.LENGTH_CABINET_LAUTH, CONV_TYPE.LENGTH_MM2INCH2MM, CONV_TYPE.LINEAR, CONV_TYPE.LSIZE,
            CONV_TYPE.METRIC, CONV_TYPE.MM2INCH2MM, CONV_TYPE.MM_INCH, CONV_TYPE.SIZE,
        };

        private static readonly CONV_TYPE[] WholeNumberTypes =
        {
            CONV_TYPE.CONV_ABS_INT, CONV_TYPE.INT, CONV_TYPE.INTEGER, CONV_TYPE.Int, CONV_TYPE.eULong, CONV_TYPE.natural,
        };

        public Func<IimosData, string> GetFunc;
        public Action<IimosData, string> SetFunc;
        public Func<IimosData, int> GetLength;

        private string _value = string.Empty;
        private int _maxLength;
        private string[] _separatorItems;

        public CONV_TYPE ConversionType { get; set; }

        /// <summary>Decimals of the shown number; a negative value leaves it unrounded.</summary>
        public int NumberRoundingDigits { get; set; } = -1;

        public int MaxLength
        {
            get { return GetLength != null ? GetLength(ImosData) : _maxLength; }
            set { _maxLength = value; }
        }

        /// <summary>The separators between several numbers in one text; null for a single number.</summary>
        public string[] SeparatorItems
        {
            get { return _separatorItems; }
        }

        /// <summary>The shown text: the record's text converted for display.</summary>
        public override string Value
        {
            get
            {
                if (GetFunc != null)
                    _value = ConvertForDisplay(GetFunc(ImosData));
                return _value;
            }
            set { SetValue(value); }
        }

        public void SetSeparatorItems(string[] separatorItems)
        {
            _separatorItems = separatorItems;
            OnPropertyChanged(() => SeparatorItems);
        }

        protected override void SetValue(string value)
        {
            var oldValue = Value;
            SetFunc?.Invoke(ImosData, ConvertForRecord(value));
            if (GetFunc == null)
                _value = value;
            if (!string.Equals(oldValue, Value))
                IsChanged = true;
            OnPropertyChanged(() => Value);
        }

        public override void RefreshValue()
        {
            OnPropertyChanged(() => Value);
        }

        /// <summary>Converts the record's text to the shown text.</summary>
        public string ConvertForDisplay(string recordText)
        {
            return ConvertParts(recordText, number => Round(ToUnit(ToDisplayNumber(number))));
        }

        /// <summary>Converts a shown text to the record's text.</summary>
        public string ConvertForRecord(string shownText)
        {
            return ConvertParts(shownText, number => ToRecordNumber(ToMillimetres(Round(number))));
        }

        private string ConvertParts(string text, Func<double, double> convert)
        {
            if (string.IsNullOrEmpty(text) || ConversionType == CONV_TYPE.NONE || ConversionType == CONV_TYPE.BASE_CONV)
                return text;
            if (_separatorItems == null || _separatorItems.Length == 0)
                return ConvertNumber(text, convert);

            var separators = _separatorItems;
            var result = new System.Text.StringBuilder();
            var rest = text;
            while (true)
            {
                var positions = separators.Select(sep => new { sep, pos = string.IsNullOrEmpty(sep) ? -1 : rest.IndexOf(sep, StringComparison.Ordinal) }).Where(x => x.pos >= 0).OrderBy(x => x.pos).FirstOrDefault();
                if (positions == null)
                {
                    result.Append(ConvertNumber(rest, convert));
                    return result.ToString();
                }
                result.Append(ConvertNumber(rest.Substring(0, positions.pos), convert)).Append(positions.sep);
                rest = rest.Substring(positions.pos + positions.sep.Length);
            }
        }

        private string ConvertNumber(string text, Func<double, double> convert)
        {
            double number;
            if (!double.TryParse(text.Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return text;
            return convert(number).ToString("R", CultureInfo.InvariantCulture);
        }

        private double ToDisplayNumber(double number)
        {
            if (ConversionType == CONV_TYPE.TIMES_ONE_THOUSAND)
                return number * 1000;
            return WholeNumber(number);
        }

        private double ToRecordNumber(double number)
        {
            if (ConversionType == CONV_TYPE.TIMES_ONE_THOUSAND)
                return number / 1000;
            return WholeNumber(number);
        }

        private double WholeNumber(double number)
        {
            if (!WholeNumberTypes.Contains(ConversionType))
                return number;
            number = Math.Round(number, MidpointRounding.AwayFromZero);
            return ConversionType == CONV_TYPE.CONV_ABS_INT ? Math.Abs(number) : number;
        }

        private double ToUnit(double millimetres)
        {
            return LengthTypes.Contains(ConversionType) && _imosInterface != null ? _imosInterface.mm2unit(millimetres) : millimetres;
        }

        private double ToMillimetres(double units)
        {
            return LengthTypes.Contains(ConversionType) && _imosInterface != null ? _imosInterface.unit2mm(units) : units;
        }

        private double Round(double number)
        {
            return NumberRoundingDigits >= 0 ? Math.Round(number, Math.Min(NumberRoundingDigits, 15), MidpointRounding.AwayFromZero) : number;
        }
    }
}
