// Stand-in for WPFFramework.HelperClassen.MatFarbPrinzipienHelper: the render material of a colour principle; its image is rendered by the host, so the stand-in has none.
using System.Windows.Media.Imaging;
using imos.Data.Model.Basisdaten;

namespace WPFFramework.HelperClassen
{
    public class MatFarbPrinzipienHelper
    {
        public MatFarbPrinzipienHelper(MatFarbPrinzipien matFarbPrinzipien)
        {
            MatFarbPrinzipien = matFarbPrinzipien ?? new MatFarbPrinzipien();
        }

        public MatFarbPrinzipien MatFarbPrinzipien { get; private set; }

        /// <summary>Whether the host keeps the render materials in a material drawing; the stand-in has no drawing.</summary>
        public bool SupportingMaterialDwg => false;

        /// <summary>The host reads the render material's data of the drawing here; the stand-in has no drawing.</summary>
        public void UpdateMatFarbprinzipien(IRender render)
        {
        }

        /// <summary>The host's renderer draws the material; the stand-in gives no image, which hides the image control.</summary>
        public BitmapImage GetRenderMatImage(IRender render)
        {
            return null;
        }
    }
}
