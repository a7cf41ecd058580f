/*
 * Callback signatures for a selected material, profile or surface item node, each receiving the
 * chosen item.
 */
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.ViewModel.Content.Auftragsdaten.PropertyGridElements
{
    public delegate void SelectedCustomManufacturingMaterialItemNodeHandler(Material myitem);

    public delegate void SelectedCustomManufacturingProfilItemNodeHandler(Profil myitem);

    public delegate void SelectedCustomManufacturingSurfaceItemNodeHandler(Surface myitem);
}
