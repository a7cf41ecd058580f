// Stand-in for imos.Data.Services.Data.Constraints.IKmsData: reads the parts (table KMS).
namespace imos.Data.Services.Data.Constraints
{
    public interface IKmsData
    {
        /// <summary>The part of that name; a record with empty fields when there is none.</summary>
        IimosData Get(string name);
    }
}
