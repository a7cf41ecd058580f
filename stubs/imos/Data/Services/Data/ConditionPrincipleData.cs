// Stand-in for imos.Data.Services.Data.ConditionPrincipleData: reads the condition principles of ImosTableStore.
using imos.Data.Model.Conditions;
using imos.MVVMHelper;

namespace imos.Data.Services.Data
{
    public class ConditionPrincipleData
    {
        /// <summary>The condition principle of that name; null when there is none.</summary>
        public ConditionPrinciple Get(string name)
        {
            ServiceLocator.TryResolve(out ISQLConnect sqlConnect);
            var principle = new ConditionPrinciple(sqlConnect);
            return principle.Read(name) == -1 ? null : principle;
        }
    }
}
