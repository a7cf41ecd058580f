/*
 * Checks the editable part-name policy against table PARTNAMES. It lists only names of its own
 * type and matches typed text to a stored name regardless of case. It adds only new, non-blank
 * names and removes a name without touching rows of other types.
 */
using System.Linq;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using ElementManagerControl.ViewModel.PropertyGridViewModelElements.Policies;
using imos.Data;
using imos.MVVMHelper;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The editable list of part names keeps its names in table PARTNAMES, one list per type.</summary>
    public class EditablePartnamesListPolicyTests
    {
        [Fact]
        public void Names_AreListedAddedAndRemovedPerType()
        {
            ImosTableStore.Clear();
            // An ISQLConnect is registered in the ServiceLocator for the test and removed at its
            // end.
            ServiceLocator.Add<ISQLConnect>(new SQLConnect("test"));
            ImosTableStore.Table("PARTNAMES").AddRow("NAME", "Eiche", "TYPE", (int)EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO1);
            ImosTableStore.Table("PARTNAMES").AddRow("NAME", "Buche", "TYPE", (int)EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO2);
            var policy = new EditablePartnamesListPolicy(EditableComboBoxPropertyViewModel.PARTNAMES_TYPE.INFO1);

            Assert.Equal(new[] { "Eiche" }, policy.GetItems().Select(item => item.Name));
            // The typed text "eiche" is normalized to the stored spelling "Eiche".
            Assert.Equal("Eiche", policy.NormalizeItemText("eiche", policy.GetItems()));

            Assert.True(policy.AddItem("Ahorn"));
            // A second "Ahorn" and a blank name are both refused. The list is then expected in
            // name order, Ahorn before Eiche.
            Assert.False(policy.AddItem("Ahorn"));
            Assert.False(policy.AddItem(" "));
            Assert.Equal(new[] { "Ahorn", "Eiche" }, policy.GetItems().Select(item => item.Name));

            Assert.True(policy.RemoveItem(policy.GetItems().First(item => item.Name == "Eiche")));
            Assert.Equal(new[] { "Ahorn" }, policy.GetItems().Select(item => item.Name));
            // Removing the INFO1 name Eiche leaves the INFO2 row Buche in the table.
            Assert.Contains(ImosTableStore.Table("PARTNAMES").Rows, row => (string)row["NAME"] == "Buche");

            ServiceLocator.Remove<ISQLConnect>();
            ImosTableStore.Clear();
        }
    }
}
