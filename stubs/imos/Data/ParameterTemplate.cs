// Stand-in for imos.Data.ParameterTemplate: one column = value of an UPDATE's SET list.
namespace imos.Data
{
    public class ParameterTemplate
    {
        public string ID { get; set; }

        public object Value { get; set; }
    }
}
