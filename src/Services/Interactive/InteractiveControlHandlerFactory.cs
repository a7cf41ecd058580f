/*
 * Maps a variable or a data record to the interactive handler that can show it. The first three
 * Create overloads turn a type code and value string into a data record through a lazily built
 * VariableHandlerFactory. All of them then pass that record to the Create overload that takes
 * IimosData. That overload picks a handler class by the record's runtime type and falls back to
 * InteractiveNullHandler for any type it does not handle.
 */
using ElementManagerControl.Services.Variables;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Bauteile;
using imos.Data.Model.Variables;
using WPFFramework.HelperClassen;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Connections;
using imos.Data.Model.Langteile;

namespace ElementManagerControl.Services.Interactive
{
    public class InteractiveControlHandlerFactory
    {
        private VariableHandlerFactory _variableHandlerFactory;
        public VariableHandlerFactory VariableHandlerFactory
        {
            get { return _variableHandlerFactory ?? (_variableHandlerFactory = new VariableHandlerFactory()); }
        }

        /// <summary>
        /// Erstellt für die angebene Variable passenden Handling
        /// </summary>
        public IInteractiveHandler Create(IMOSVARIABLELIST_TYPE type, string wert)
        {
            // The variable handler chosen for the type code turns the raw value string into a data
            // record before dispatch.
            imos.Data.IimosData data = VariableHandlerFactory.Create(type).GetData(wert);
            return this.Create(data);
        }

        /// <summary>
        /// Erstellt für die angebene Variable passenden Handling
        /// </summary>
        public IInteractiveHandler Create(ITransvar transvar)
        {
            // Typ is cast straight to the enum, so a number with no matching enum member still
            // passes through as that raw value.
            IMOSVARIABLELIST_TYPE type = (IMOSVARIABLELIST_TYPE)transvar.Typ;
            string wert = transvar.Imoswert;

            imos.Data.IimosData data = VariableHandlerFactory.Create(type).GetData(wert);
            return this.Create(data);
        }

        /// <summary>
        /// Erstellt für die angebene Variable passenden Handling
        /// </summary>
        public IInteractiveHandler Create(IImos imos)
        {
            IInteractiveHandler result =null;
            // Unlike the other overloads, this one handles a null IImos itself and returns a null
            // handler instead of doing a lookup.
            if (imos != null)
            {
                IMOSVARIABLELIST_TYPE type = (IMOSVARIABLELIST_TYPE)imos.Typ;
                string wert = imos.Wert;
                // Inside this method the parameter named imos hides the imos namespace, so the
                // type name needs the global:: prefix.
                global::imos.Data.IimosData data = VariableHandlerFactory.Create(type).GetData(wert);

                result = this.Create(data);
            }
            else
            {
                result = new InteractiveNullHandler();
            }
            return result;
        }

        /// <summary>
        /// Erstellt für die angebene Daten passenden Handling
        /// </summary>
        public IInteractiveHandler Create(imos.Data.IimosData data)
        {
            IInteractiveHandler result = null;

            // The checks run top to bottom and the first match wins, so any subclass must be
            // tested before its base classes. A null record matches no test and ends in the
            // fallback, so this overload never returns null.
            if (data is Profil)
            {
                result = new InteractiveProfilHandler(data as Profil);
            }
            else if (data is Blende)
            {
                result = new InteractiveBlendeHandler(data as Blende);
            }
            else if (data is KmsDataModel)
            {
                result = new InteractiveKmsDataModelHandler(data as KmsDataModel);
            }
            else if (data is Cabin)
            {
                result = new InteractiveCabinHandler(data as Cabin);
            }
            else if (data is Extrupar)
            {
                // Extrupar records are split on IsICT into two different handler classes.
                if ((data as Extrupar).IsICT)
                {
                    result = new InteractiveExtruparIctHandler(data as Extrupar);
                }
                else
                {
                    result = new InteractiveExtruparHandler(data as Extrupar);
                }
            }
            else if (data is Cabback)
            {
                result = new InteractiveCabbackHandler(data as Cabback);
            }
            else if (data is CSide)
            {
                result = new InteractiveCSideHandler(data as CSide);
            }
            else if (data is Door)
            {
                result = new InteractiveDoorHandler(data as Door);
            }
            else if (data is Imosdoorsinfo)
            {
                // Door info records get the null handler explicitly, ahead of the remaining tests.
                result = new InteractiveNullHandler();
            }
            else if (data is Surface)
            {
                result = new InteractiveSurfaceHandler(data as Surface);
            }
            else if (data is Render)
            {
                result = new InteractiveRenderHandler(data as Render);
            }
            else if (data is Material)
            {
                result = new InteractiveMaterialHandler(data as Material);
            }
            else if (data is ConnectionSitu)
            {
                result = new InteractiveConnSituHandler(data as ConnectionSitu);
            }
            else if (data is ConnDesc)
            {
                result = new InteractiveConnDescHandler(data as ConnDesc);
            }
            else if (data is LngSockl)
            {
                // The four Lng record types share one handler class.
                result = new InteractiveLngHandler(data as LngSockl);
            }
            else if (data is LngArbpl)
            {
                result = new InteractiveLngHandler(data as LngArbpl);
            }
            else if (data is LngLichl)
            {
                result = new InteractiveLngHandler(data as LngLichl);
            }
            else if (data is LngKranl)
            {
                result = new InteractiveLngHandler(data as LngKranl);
            }
            else if (data is Kms)
            {
                result = new InteractiveKmsHandler(data as Kms);
            }
            else
            {
                // Any record type not listed above, and null data, ends here.
                result = new InteractiveNullHandler();
            }
            return result;
        }
    }
}
