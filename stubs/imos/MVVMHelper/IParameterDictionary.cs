// Stand-in for imos.MVVMHelper.IParameterDictionary: the parameters the host hands to the tool it starts, by name.
namespace imos.MVVMHelper
{
    public interface IParameterDictionary
    {
        /// <summary>The parameter of that name; false when the host gave none.</summary>
        bool TryGetValue(string name, out object value);
    }
}
