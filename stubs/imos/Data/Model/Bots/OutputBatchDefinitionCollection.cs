// Stand-in for imos.Data.Model.Bots.OutputBatchDefinitionCollection: the batch output definitions (table OUTPUTBATCHDEFINITION).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data.Model.Bots
{
    public class OutputBatchDefinitionCollection : ImosCollection<IOutputBatchDefinition>
    {
        public OutputBatchDefinitionCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new OutputBatchDefinition(c)) { }

        /// <summary>The distinct names, sorted, as list entries (Name and Key the name, Index the position).</summary>
        public ObservableCollection<DataListElement> GetNameList()
        {
            return new ObservableCollection<DataListElement>(ReadColumn<string>("NAME").Distinct().OrderBy(n => n, StringComparer.Ordinal)
                .Select((n, i) => new DataListElement { Name = n, Key = n, Index = i }));
        }
    }
}
