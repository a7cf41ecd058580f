// Stand-in for imos.Data.ImosCollection: the variables (table IMOS: NAME, TYP ...) of ImosTableStore.
using System.Collections.ObjectModel;
using System.Linq;
using imos.Data.Model.Basisdaten;

namespace imos.Data
{
    public class ImosCollection : ImosCollection<Model.Variables.IImos>
    {
        public ImosCollection(ISQLConnect sqlConnect) : base(sqlConnect, c => new Model.Variables.Imos(c)) { }

        public enum VariablenType
        {
            GenericVar,
            MaterialVar,
            SurfaceVar,
            ProfilVar,
            KmsVar,
            VerbindVar,
            WandKonstVar,
            RenderVar,
            ConnDescVar,
            ConnSituVar,
            GriffVar,
            DesignVar,
            CSideVar,
            CabbackVar,
            DoorVar,
            ArtikelVar,
            KorpusMaterialVar,
            BodenRueckVar,
            DreVar,
            DRMainVar,
            KorpusVar,
            ArbeitsplatteVar,
            KranzleisteVar,
            LichtleisteVar,
            SockelVar,
            CampathVar,
        }

        /// <summary>True when a variable of that name and type is stored.</summary>
        public static bool ExistsVar(ISQLConnect sqlConnect, string name, VariablenType type)
        {
            return ImosTableStore.Table("IMOS").Select(ImosDataBase.Where("NAME", name), ImosDataBase.Where("TYP", (int)type)).Count > 0;
        }
    
        /// <summary>The names of the variables of that type as list entries, sorted.</summary>
        public static ObservableCollection<DataListElement> GetGlobalVariableList(ISQLConnect sqlConnect, VariablenType type)
        {
            var names = ImosTableStore.Table("IMOS").Select(ImosDataBase.Where("TYP", (int)type))
                .Select(row => row.TryGetValue("NAME", out object value) ? value as string : null)
                .Where(name => !string.IsNullOrEmpty(name)).Distinct().OrderBy(name => name);
            return new ObservableCollection<DataListElement>(names.Select((name, index) => new DataListElement { Index = index, Name = name, Key = name }));
        }
    }
}
