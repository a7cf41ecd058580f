// Stand-in for WPFFramework.HelperClassen.MatFarbPrinzipienService: renders the preview of a colour principle; the renderer is not here, so the preview is the blank placeholder image.
using System.Windows.Media;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Variables;

namespace WPFFramework.HelperClassen
{
    public class MatFarbPrinzipienService
    {
        public ImageSource RenderImage(IImos variable)
        {
            return ResourceHelper.GetImageSourceFromConstantResource(variable?.Wert);
        }

        public ImageSource RenderImage(ITransvar value)
        {
            return ResourceHelper.GetImageSourceFromConstantResource(value?.Imoswert);
        }
    }
}
