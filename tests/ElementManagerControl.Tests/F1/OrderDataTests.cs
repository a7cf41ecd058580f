using System;
using System.Collections.Generic;
using System.Linq;
using ElementManagerControl.ViewModel.Content.OrderData;
using EnumShare;
using imos.Data;
using Xunit;

namespace ElementManagerControl.Tests
{
    /// <summary>The order window's tree of the recently opened orders.</summary>
    public class OrderDataTests : IDisposable
    {
        public OrderDataTests()
        {
            ImosTableStore.Clear();
        }

        public void Dispose()
        {
            ImosTableStore.Clear();
        }

        [Fact]
        public void RecentOrders_ShowTheStatusOfEachOrderRecord()
        {
            ImosTableStore.Table("PROADMIN")
                .AddRow("ID", 1, "NAME", "Kitchen", "TYPE", (int)FolderItemType.FOLDER_QUOTATION)
                .AddRow("ID", 2, "NAME", "Bath", "TYPE", (int)FolderItemType.FOLDER_PROADMIN, "CMS_PRODUCTION", 1)
                .AddRow("ID", 3, "NAME", "Office", "TYPE", (int)FolderItemType.FOLDER_QUOTATION, "CMS_PRODUCTION", 1, "EXPORTED", 1);

            var viewModel = new OrderDataTreeInfoWindowViewModel(null, new List<string> { "Kitchen", "Bath", "Office", "Gone" });

            Assert.Equal(new[] { "Kitchen", "Bath", "Office", "Gone" }, viewModel.LastOrders.Select(o => o.DisplayedName));
            Assert.Equal(new[] { FolderItemType.FOLDER_QUOTATION, FolderItemType.FOLDER_PRODUCTION, FolderItemType.FOLDER_EXPORT, FolderItemType.FOLDER_PROADMIN },
                viewModel.LastOrders.Select(o => o.Type).ToArray());
        }
    }
}
