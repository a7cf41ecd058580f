// Stand-in for imos.Data.Model.Basisdaten.DataListElement: one entry of a selection list.
using System;
using System.Globalization;

namespace imos.Data.Model.Basisdaten
{
    public class DataListElement
    {
        public string Name { get; set; }

        public int Index { get; set; }

        public KeyText Key { get; set; }

        public object Data { get; set; }

        /// <summary>Copies the values of this entry into <paramref name="target"/>.</summary>
        public void CopyTo(ref DataListElement target)
        {
            target.Name = Name;
            target.Index = Index;
            target.Key = Key;
            target.Data = Data;
        }

        /// <summary>The key of an entry: text, which the code also casts to a number ((Int32)Key).</summary>
        public struct KeyText : IEquatable<KeyText>
        {
            private readonly string _text;

            private KeyText(string text) { _text = text; }

            public static implicit operator string(KeyText key) => key._text;

            public static implicit operator KeyText(string text) => new KeyText(text);

            public static explicit operator int(KeyText key) => int.Parse(key._text, CultureInfo.InvariantCulture);

            public bool Equals(string text, StringComparison comparison) => string.Equals(_text, text, comparison);

            public bool EqualsOrBothNull(string text) => string.Equals(_text, text);

            public bool Equals(KeyText other) => _text == other._text;

            public override bool Equals(object obj) => obj is KeyText key ? Equals(key) : (obj == null || obj is string) && _text == (string)obj;

            public override int GetHashCode() => _text?.GetHashCode() ?? 0;

            public override string ToString() => _text;
        }
    }
}
