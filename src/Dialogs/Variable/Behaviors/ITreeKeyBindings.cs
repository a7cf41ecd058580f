namespace ElementManagerControl.Dialogs.Variable.Behaviors
{
    /// <summary>
    /// The tree commands that TreeKeyBindingsBehavior binds to keys.
    /// </summary>
    public interface ITreeKeyBindings
    {
        bool IsKeyboardBindingsEnabled { get; }

        void DeleteCommand();

        void CutPasteEscCommand();

        void CutCommand();

        /// <summary>
        /// True when something was pasted.
        /// </summary>
        bool PasteCommand();

        void ExpandRecursiveCommand();

        void CollapseRecursiveCommand();

        void ExpandCommand();

        void CollapseCommand();
    }
}
