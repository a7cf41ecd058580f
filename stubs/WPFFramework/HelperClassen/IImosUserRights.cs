// Stand-in for WPFFramework.HelperClassen.IImosUserRights: the rights of the signed-in user.
namespace WPFFramework.HelperClassen
{
    public interface IImosUserRights
    {
        /// <summary>The functions the user may use.</summary>
        ImosUserRights.GuiFunctionality GuiRights { get; }

        /// <summary>True while the element manager is shown; the rights apply to it only then.</summary>
        bool IsElementManagerVisible { get; }

        /// <summary>The functions the user may use on the item (a folder item or a record).</summary>
        ImosUserRights.GuiFunctionality GetGuiRights(object item, object context);

        /// <summary>Forgets what the rights remembered of the element manager's last editor.</summary>
        void Reset();
    }
}
