using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using ElementManagerControl.ViewModel;
using imos.Data;
using imos.MVVMHelper;
using WPFFramework.ViewModel.FolderTree.Constraints;
using Xunit;

namespace ElementManagerControl.Tests
{
    public class FolderTreeFilterTests
    {
        /// <summary>
        /// The VARIABLEMAIN editor (Data [120], as ContentViewModel hands it over) loads its tree. Its
        /// constructor's page can't load under Mono (VariablePropertyGridViewModel: "VTable setup
        /// failed"), so the editor is made without it; LoadFolderTree does not use the page.
        /// </summary>
        [Fact]
        public void VariablesTree_ShowsOnlyTheNodesItsFilterPasses()
        {
            ImosTableStore.Clear();
            ServiceLocator.Add<ISQLConnect>(new SQLConnect(""));
            ImosTable variables = ImosTableStore.Table("IMOS");
            variables.AddRow("NAME", "MAIN_FAM", "TYP", 30);
            variables.AddRow("NAME", "$W", "TYP", 120, "FAMILY", "MAIN_FAM");
            variables.AddRow("NAME", "$T", "TYP", 100, "FAMILY", "MAIN_FAM");
            var editor = (ContentVariableViewModel)FormatterServices.GetUninitializedObject(typeof(ContentVariableViewModel));
            editor.Data = new List<int> { 120 };

            IFolderItem root = editor.LoadFolderTree().FolderData.Single();

            IFolderItem family = root.SubItemsView.Cast<IFolderItem>().Single();
            Assert.Equal("MAIN_FAM", family.Name);
            Assert.Equal(new[] { "$W" }, family.SubItemsView.Cast<IFolderItem>().Select(item => item.Name));
            ImosTableStore.Clear();
        }
    }
}
