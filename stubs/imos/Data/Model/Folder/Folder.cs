// Stand-in for imos.Data.Model.Folder.Folder: the folder trees of the host's database, one folder table per FolderTable, the connection types sharing the connection sets' (rows ID, PARENTID, NAME, TYPE; a root folder has PARENTID 0, its folders have the root's TYPE, its records another).
using System;
using System.Collections.Generic;
using System.Linq;
using EnumShare;

namespace imos.Data.Model.Folder
{
    public class Folder
    {
        public enum FolderTable
        {
            AcadTables,
            Addresses,
            Barcodes,
            Batchausgaben,
            BoughtInPartDimensions,
            CAM_ToolType,
            CONDITIONPRINCIPLE_TABLE,
            Cabin,
            CalculationPrinciples,
            ColorPrinciples,
            ConnectionType,
            Connectionsets,
            ConstructionConnectionheader,
            ConstructionGrooveParametersheader,
            ConstructionParameters,
            CostCenters,
            DOCMAN_BORDERS,
            DRAWER_ELEMENT,
            DSPEC_TABLE,
            DariginationPrinciaplesHeader,
            DeliveryConditions,
            Descriptors,
            DowelGF390Header,
            DowelHeader_4_0,
            DowelTypHeader,
            DrawerBoxOrgaheader,
            EDITOR_CABadjustableShelf,
            EDITOR_CABbackPanel,
            EDITOR_CABbase,
            EDITOR_CABcover,
            EDITOR_CABdoor,
            EDITOR_CABfiller,
            EDITOR_CABfoldingslidingdoor,
            EDITOR_CABmiddleShelf,
            EDITOR_CABpartitionSide,
            EDITOR_CABside,
            ElevationDimensionings,
            FOLDERITEM_ARTICLECATEGORY,
            FOLDERITEM_DOCMAN,
            FOLDERITEM_MATERIAL_CATEGORY,
            FOLDERITEM_VARIABLESLIST,
            FloorDimensionings,
            GF_Materialpackage,
            GriffhoehenHeader,
            IMOS_COMPONENT,
            IMOS_DIM,
            IMOS_LABELLING,
            IMOS_ORDER_ARTICLE_VISU,
            InspirationOrders,
            LinealPartBases,
            LinealPartLightscreens,
            LinealPartTopvalances,
            LinealPartWorktops,
            MASCHINE,
            MATERIAL,
            Machiningprinciples,
            ManufacturingInformations,
            MappingPrinciples,
            Materiallisten,
            PartCharacteristics,
            PaymentConditions,
            Profiles,
            ReportTemplate,
            ReviewLinealInsideContour3D,
            ReviewLinealOutlineGeometry3D,
            ReviewLinealOutsideContour3D,
            ReviewLinealProfileGeometry3D,
            ReviewLinealSectionGeometry3D,
            SERPAR_TABLE,
            SQL_STATEMENTS,
            SectionParticlesPrincipleheader,
            Standards_EinzelteilBoden,
            Standards_EinzelteilDurchgehend,
            Standards_EinzelteilGehrung,
            Standards_EinzelteilSockel,
            Standards_EinzelteilTraverse,
            Surfaces,
            Tool,
            Undefiniert,
            UserCalculationPrinciples,
            WorkProcessGroups,
            Workflow,
            Workplans,
            Worksteps,
        }

        /// <summary>The name of the folder table of that kind.</summary>
        public static string GetFolderTableName(FolderTable table)
        {
            // The connection types are entries of the connection sets' folder table, the table of ConnectionSetFolder.
            if (table == FolderTable.ConnectionType || table == FolderTable.Connectionsets)
                return "CONNECTIONSETFOLDER";
            return "FOLDER_" + table.ToString().ToUpperInvariant();
        }

        /// <summary>The ID of the root folder (PARENTID 0) of that type in the table; -1 when there is none.</summary>
        public static int GetRootDirId(ISQLConnect sqlConnect, string tableName, FolderItemType type)
        {
            var row = ImosTableStore.Table(tableName).Select(ImosDataBase.Where("PARENTID", 0), ImosDataBase.Where("TYPE", (int)type)).FirstOrDefault();
            return row == null ? -1 : Convert.ToInt32(row["ID"]);
        }

        /// <summary>Adds a folder entry under the parent folder; its new ID.</summary>
        public static int Insert(ISQLConnect sqlConnect, string tableName, string name, FolderItemType type, int parentId)
        {
            ImosTable table = ImosTableStore.Table(tableName);
            int id = table.NextIdentity("ID");
            table.AddRow("ID", id, "PARENTID", parentId, "NAME", name, "TYPE", (int)type);
            return id;
        }

        /// <summary>The TYPE of the table's records; null when it has none.</summary>
        public static FolderItemType? GetItemType(ISQLConnect sqlConnect, string tableName)
        {
            var item = Items(tableName).FirstOrDefault();
            return item == null ? (FolderItemType?)null : (FolderItemType)Convert.ToInt32(item["TYPE"]);
        }

        /// <summary>True when the table has a record of that name.</summary>
        public static bool HasItem(ISQLConnect sqlConnect, string tableName, string name)
        {
            return Items(tableName, ImosDataBase.Where("NAME", name)).Count > 0;
        }

        /// <summary>Removes the table's records of that name; the number removed.</summary>
        public static int DeleteItem(ISQLConnect sqlConnect, string tableName, string name)
        {
            return Items(tableName, ImosDataBase.Where("NAME", name)).Sum(item => ImosTableStore.Table(tableName).Delete(ImosDataBase.Where("ID", item["ID"])));
        }

        /// <summary>The records of the table that match: its entries not of the folders' type, the root folder's.</summary>
        private static List<Dictionary<string, object>> Items(string tableName, params WhereTemplate[] where)
        {
            ImosTable table = ImosTableStore.Table(tableName);
            var root = table.Select(ImosDataBase.Where("PARENTID", 0)).FirstOrDefault();
            return table.Select(where).Where(row => root != null && Convert.ToInt32(row["TYPE"]) != Convert.ToInt32(root["TYPE"])).ToList();
        }

        /// <summary>True when the cabinet-part folder table has an entry of that name.</summary>
        public static bool HasShelfInFolderTable(ISQLConnect sqlConnect, string name)
        {
            return ImosTableStore.Table(GetFolderTableName(FolderTable.Cabin)).Select(ImosDataBase.Where("NAME", name)).Count > 0;
        }
    }
}
