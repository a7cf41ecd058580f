/*
 * Base for handlers that turn a variable's value string into a data record. The IimosData
 * overloads take the string from a Transvar (Imoswert) or an Imos variable (Wert) and forward it
 * to the string overloads that subclasses implement; input of neither kind throws
 * NotImplementedException. The SQL connection is looked up lazily and used by the subclass
 * readers.
 */
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;

namespace ElementManagerControl.Services.Variables
{
    public abstract class AVariableHandler : IVariableHandler
    {       
        private ISQLConnect _sqlConnect;
        public ISQLConnect SqlConnect
        {
            get
            {
                if (_sqlConnect == null)
                {
                    // If resolution fails the field stays null, so each later access tries again
                    // and callers may receive null.
                    ServiceLocator.TryResolve<ISQLConnect>(out _sqlConnect);
                }
                return _sqlConnect;
            }
        }

        public EnumShare.SelectedObjItemType GetSelectedItemType(imos.Data.IimosData data)
        {
            ITransvar trData = data as ITransvar;
            if (trData != null)
            {
                return GetSelectedItemType(trData.Imoswert);
            }
            else
            {
                imos.Data.Model.Variables.IImos imosData = data as imos.Data.Model.Variables.IImos;
                if(imosData != null)
                {
                    return GetSelectedItemType(imosData.Wert);
                }
            }
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Throws unless a subclass overrides it, so only handlers that override it can classify
        /// records.
        /// </summary>
        public virtual EnumShare.SelectedObjItemType GetSelectedItemType(string wert)
        {
            throw new System.NotImplementedException();
        }

        public IimosData GetData(IimosData data)
        {
            ITransvar trData = data as ITransvar;
            if(trData != null)
            {
                return GetData(trData.Imoswert);
            }
            else
            {
                imos.Data.Model.Variables.IImos imosData = data as imos.Data.Model.Variables.IImos;
                if(imosData != null)
                {
                    return GetData(imosData.Wert); 
                }
            }
            throw new System.NotImplementedException();
        }

        public abstract imos.Data.IimosData GetData(string wert);      
    }
}
