// Stand-in for imos.MathParser.Parser: evaluates an arithmetic formula written with ',' as decimal separator (through System.Data's expression evaluator).
using System;
using System.Data;
using System.Globalization;

namespace imos.MathParser
{
    public class Parser
    {
        public double Result { get; private set; }

        public bool Evaluate(string formula)
        {
            try
            {
                object value = new DataTable().Compute((formula ?? string.Empty).Replace(',', '.'), null);
                Result = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
