/*
 * Checks the recently opened orders list of the order tree window against PROADMIN rows seeded in
 * ImosTableStore, which the constructor and Dispose clear around each test. The first test maps
 * each order name to a folder type from the row's TYPE, CMS_PRODUCTION and EXPORTED columns. The
 * second test drives selection, double click and removal through the view model's events and
 * methods.
 */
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
            // Kitchen is a quotation, Bath is an order marked for production, and Office is a
            // quotation marked both for production and as exported.
            ImosTableStore.Table("PROADMIN")
                .AddRow("ID", 1, "NAME", "Kitchen", "TYPE", (int)FolderItemType.FOLDER_QUOTATION)
                .AddRow("ID", 2, "NAME", "Bath", "TYPE", (int)FolderItemType.FOLDER_PROADMIN, "CMS_PRODUCTION", 1)
                .AddRow("ID", 3, "NAME", "Office", "TYPE", (int)FolderItemType.FOLDER_QUOTATION, "CMS_PRODUCTION", 1, "EXPORTED", 1);

            var viewModel = new OrderDataTreeInfoWindowViewModel(null, new List<string> { "Kitchen", "Bath", "Office", "Gone" });

            Assert.Equal(new[] { "Kitchen", "Bath", "Office", "Gone" }, viewModel.LastOrders.Select(o => o.DisplayedName));
            // A plain quotation stays a quotation, CMS_PRODUCTION set gives production, EXPORTED
            // set as well gives export, and "Gone", which has no row, still appears and is typed
            // as an order folder.
            Assert.Equal(new[] { FolderItemType.FOLDER_QUOTATION, FolderItemType.FOLDER_PRODUCTION, FolderItemType.FOLDER_EXPORT, FolderItemType.FOLDER_PROADMIN },
                viewModel.LastOrders.Select(o => o.Type).ToArray());
        }

        [Fact]
        public void RecentOrders_HighlightTheSelectedOrderOnly_AndDropRemovedOrders()
        {
            ImosTableStore.Table("PROADMIN").AddRow("ID", 1, "NAME", "Kitchen", "TYPE", (int)FolderItemType.FOLDER_PROADMIN);
            var viewModel = new OrderDataTreeInfoWindowViewModel(null, new List<string> { "Kitchen", "Bath" });
            var selected = new List<string>();
            var opened = new List<string>();
            viewModel.SelectedLastOrderNodeChanged += item => selected.Add(item.Name);
            viewModel.SelectedLastOrderNodeDblClick += item => opened.Add(item.Name);

            viewModel.SelectedLastOrder = viewModel.LastOrders[0];
            viewModel.SelectedLastOrder = viewModel.LastOrders[1];
            viewModel.OnFolderTreeItemMouseDoubleClick();

            Assert.Equal(new[] { "Kitchen", "Bath" }, selected);
            Assert.Equal(new[] { "Bath" }, opened);
            // Only the last selected order, Bath, has TextForeground true; Kitchen, selected
            // first, no longer does.
            Assert.Equal(new[] { false, true }, viewModel.LastOrders.Select(o => o.TextForeground).ToArray());

            viewModel.RemoveItemFromLastOrderList(new List<WPFFramework.ViewModel.FolderTree.Constraints.IFolderItem> { viewModel.LastOrders[0] });
            Assert.Equal(new[] { "Bath" }, viewModel.LastOrders.Select(o => o.Name).ToArray());
        }
    }
}
