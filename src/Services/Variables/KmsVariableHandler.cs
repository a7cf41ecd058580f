/*
 * Passes wert to an IKmsData service, which defaults to a new KmsData on first use and can be
 * replaced through the setter; the SQL connection is not used.
 */
using imos.Data;

namespace ElementManagerControl.Services.Variables
{
    public class KmsVariableHandler : AVariableHandler
    {
        imos.Data.Services.Data.Constraints.IKmsData _kmsData;
        public imos.Data.Services.Data.Constraints.IKmsData KmsData
        {
            get
            {
                return _kmsData ?? (_kmsData = new imos.Data.Services.Data.KmsData());
            }
            set
            {
                _kmsData = value;
            }
        }

        public override IimosData GetData(string wert)
        {
            return KmsData.Get(wert);
        }
    }
}
