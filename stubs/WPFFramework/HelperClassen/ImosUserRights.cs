// Stand-in for WPFFramework.HelperClassen.ImosUserRights: the user's rights. There is no user management here: the rights are those given, by default all.
using System;

namespace WPFFramework.HelperClassen
{
    public class ImosUserRights : IImosUserRights
    {
        [Flags]
        public enum GuiFunctionality
        {
            None = 0,
            Read = 1,
            Write = 2,
            Save = 4,
            Rename = 8,
            Delete = 16,
            NewOrder = 32,
            NewVariable = 64,
            FUNCTIONALITY_GUI_EDIT_IMPORT_EXPORT = 128,
            All = Read | Write | Save | Rename | Delete | NewOrder | NewVariable | FUNCTIONALITY_GUI_EDIT_IMPORT_EXPORT,
        }

        public ImosUserRights() : this(GuiFunctionality.All)
        {
        }

        public ImosUserRights(GuiFunctionality guiRights)
        {
            GuiRights = guiRights;
        }

        public GuiFunctionality GuiRights { get; set; }

        public bool IsElementManagerVisible { get; set; } = true;

        /// <summary>Sent when the user's rights changed.</summary>
        public interface IUpdatedUserRightsMessage : imos.MVVMHelper.IMessage
        {
        }

        /// <summary>Sent when users or user-group rights were saved.</summary>
        public class UpdatedUserRightsMessage : IUpdatedUserRightsMessage
        {
        }

        /// <summary>This stand-in remembers nothing of an editor, so there is nothing to forget.</summary>
        public void Reset()
        {
        }

        public GuiFunctionality GetGuiRights(object item, object context)
        {
            return GuiRights;
        }
    }
}
