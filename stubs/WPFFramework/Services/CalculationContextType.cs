// Stand-in for WPFFramework.Services.CalculationContextType: the context in which the host evaluates a formula.
namespace WPFFramework.Services
{
    public enum CalculationContextType
    {
        Perspective,
        MERKMALE,
    }
}
