// Stand-in for imos.Types.IModifyStackDictionary: the names of the modify-stack files that the host's drawing commands may apply.
namespace imos.Types
{
    public interface IModifyStackDictionary
    {
        /// <summary>Adds an entry; an entry of that name is replaced.</summary>
        void Add(string key, string value);
    }
}
