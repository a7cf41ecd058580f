// Stand-in for WPFFramework.Model.Import.PlanLinkStatusItemModel: the state of the plan link import (no member is used).
namespace WPFFramework.Model.Import
{
    public class PlanLinkStatusItemModel
    {
    }
}
