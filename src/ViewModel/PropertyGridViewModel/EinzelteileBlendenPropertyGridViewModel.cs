/*
 * Edits a filler part held as a Cabin record of the filler editor table. FillPropertyGrid clears
 * both images, loads the record with LoadData, takes its name, drops the ignored properties and
 * rebuilds the groups with CreateProperies. GetMainDataBaseItem returns an empty Cabin when no
 * record is loaded. CreateProperies builds the groups in a new list and swaps that list in only at
 * the end.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.Data.Model.Konstruktionsprinzipien;
using imos.Data.Model.Folder;
using System.Collections.ObjectModel;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.PropertyGridViewModel
{
    /// <summary>
    /// Property grid for filler parts (Blenden): a Cabin record of the table EDITOR_CABfiller, shown with the groups of
    /// the part pages (settings, construction, connectors, article list, used by).
    /// </summary>
    public class EinzelteileBlendenPropertyGridViewModel : EinzelteilePropertyGridViewModel
    {
        public EinzelteileBlendenPropertyGridViewModel() : base(Folder.FolderTable.EDITOR_CABfiller)
        {
        }

        public override ImosDataBase GetMainDataBaseItem()
        {
            // An empty record with default fields is created on first use, so callers get an item
            // before any load.
            if (_cabin == null)
            {
                _cabin = new Cabin(_sqlConnect);
                _cabin.ReadEmptyFields();
            }
            return _cabin;
        }

        public override void FillPropertyGrid(string name)
        {
            // The images are cleared before loading, so a record without images does not show
            // those of the previous part.
            Image1 = null;
            Image2 = null;
            LoadData(name);
            if (Cabin != null)
            {
                Name = Cabin.Name;
            }

            DestroyIgnoreProperties();
            CreateProperies();
        }

        public void CreateProperies()
        {
            ObservableCollection<BasePropertyViewModel> properties = new ObservableCollection<BasePropertyViewModel>();

            GroupPropertyViewModel ausPG = FillGroupPropertyAuspragung();
            ausPG.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_PARTDEFINITION_16);
            properties.Add(ausPG);

            GroupPropertyViewModel konPG = FillGroupPropertyKonstruktion();
            konPG.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.PG_EXPCONSTRUCTION_16);
            properties.Add(konPG);

            GroupPropertyViewModel verPG = FillGroupPropertyVerbinder();
            // The connector group can be null, and it is added only when present. The list then
            // has one group fewer.
            if (verPG != null)
            {
                verPG.Icon = ResourceHelper.GetImageSourceFromConstantResource(ImageResources.EM_CONNECTIONSITUATION_16);
                properties.Add(verPG);
            }

            // This call adds the article list groups to the list itself, using the filler variable
            // list type.
            FillGroupProperty_ArticleXml(properties, IMOSVARIABLELIST_TYPE.BLENDE);

            AddDbUsedByGroup(properties, _cabin);
            // The old groups are destroyed only after the new list is complete, just before it
            // replaces them.
            DestroyProperties();

            Properties = properties;
            OnPropertyChanged(() => Properties);
            OnPropertyChanged(() => PropertyGridVisible);
        }
    }
}
