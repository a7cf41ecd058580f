// Stand-in for imos.Data.Services.Data.TransvarData: access to the values of the value sets (table TRANSVAR).
namespace imos.Data.Services.Data
{
    public class TransvarData
    {
    }
}
