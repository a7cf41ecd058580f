using imos.MVVMHelper;

namespace ElementManagerControl.Services.Message
{
    /// <summary> 
    /// Wird verwendet, um zu prüfen ob die Daten gespeichert werden müssen
    /// </summary> 
    public class SaveStatusMessage : ISaveStatusMessage
    {

    }
}
