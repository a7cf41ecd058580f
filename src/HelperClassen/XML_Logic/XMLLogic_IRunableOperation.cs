/*
 * Interface for an operation that runs and reports a boolean result.
 */
using imos.Data.Model;

namespace HelperClassen.XML_Logic
{
    public interface XMLLogic_IRunableOperation
    {
        bool Run();
    }
}
