// Stand-in for imos.Data.Model.Basisdaten.UsersGroupPrincipleCollection: the user groups (table USERSGROUPPRINCIPLE) and the number range principles (table NUMBERRANGEDEF).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Basisdaten
{
    public class UsersGroupPrincipleCollection : ImosCollection<IUsersGroupPrinciple>
    {
        public UsersGroupPrincipleCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new UsersGroupPrinciple(c)) { }

        /// <summary>The groups read by FillimosDataCollection as list entries: Name the group name, Index its ID.</summary>
        public ObservableCollection<DataListElement> GetGroupPrincipleNameList()
        {
            return new ObservableCollection<DataListElement>(Collection.Cast<UsersGroupPrinciple>()
                .Select(g => new DataListElement { Name = g.Name, Key = g.Name, Index = g.Id }));
        }

        /// <summary>The number range principles (table NUMBERRANGEDEF: ID, NAME) as list entries: Name the name, Index the ID.</summary>
        public ObservableCollection<DataListElement> GetNumberRangePrincipleNameList()
        {
            return new ObservableCollection<DataListElement>(ImosTableStore.Table("NUMBERRANGEDEF").Rows.Select(r => new DataListElement
            {
                Name = Convert.ToString(r["NAME"]),
                Key = Convert.ToString(r["NAME"]),
                Index = Convert.ToInt32(r["ID"]),
            }));
        }
    }
}
