// Stand-in for imos.Data.Model.Basisdaten.MatFarbPrinzipien: the colour data of a render material as the host reports it (not a table row).
namespace imos.Data.Model.Basisdaten
{
    public class MatFarbPrinzipien
    {
        /// <summary>A value not read from the host yet.</summary>
        public const double InvalidValue = -1;

        public double BlendFactor { get; set; } = InvalidValue;

        public double ColorBlue { get; set; } = InvalidValue;

        public double ColorFactor { get; set; } = InvalidValue;

        public double ColorGreen { get; set; } = InvalidValue;

        public double ColorRed { get; set; } = InvalidValue;

        public string TextureFileName { get; set; } = string.Empty;
    }
}
