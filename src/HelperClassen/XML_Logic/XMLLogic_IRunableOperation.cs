using imos.Data.Model;
using imos.Globals;
using imosSimulator;
using imosXMLHandler.Logic;

namespace HelperClassen.XML_Logic
{
    /// <summary>
    /// Run reports whether the operation succeeded.
    /// </summary>
    public interface XMLLogic_IRunableOperation
    {
        bool Run();
    }
}
