// Stand-in for WPFFramework.Model.Production.CustomManufacturingProfileItem: a profile of an imported manufacturing order, with the profile it is replaced by (the values as read from the import, as text).
namespace WPFFramework.Model.Production
{
    public class CustomManufacturingProfileItem
    {
        public imos.Data.Model.Basisdaten.Profil NewProfile { get; set; }

        public string NewProfileName { get; set; }

        public int ProfilAction { get; set; }

        public string ProfilBestellnummer { get; set; }

        public string ProfilProducer { get; set; }

        public string ProfileDescription1 { get; set; }

        public string ProfileDescription2 { get; set; }

        public string ProfileHeightpurchased { get; set; }

        public string ProfileMachining { get; set; }

        public string ProfileMaterial { get; set; }

        public string ProfileName { get; set; }

        public string ProfileOffset { get; set; }

        public string ProfileThickness { get; set; }
    }
}
