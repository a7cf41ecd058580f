// Stand-in for imosLibrary.imos.Translation.Constraints.IEnumLocalizer: turns enum values into display text.
using System;

namespace imosLibrary.imos.Translation.Constraints
{
    public interface IEnumLocalizer
    {
        string Translate<T>(T e, string strSourceText = null) where T : struct, IComparable, IFormattable, IConvertible;
    }
}
