namespace ElementManagerControl.Dialogs.Variable.Messages
{
    using imos.Data;
    using imos.MVVMHelper;
    using System.Collections.Generic;
    using WPFFramework.ViewModel.FolderTree.Constraints;

    /// <summary>
    /// Interface IDataChangedMessage
    /// </summary>
    public interface IDataChangedMessage : IMessage
    {
        /// <summary>
        /// Data that has changed.
        /// </summary>
        IimosData Data { get; set; }
    }

    /// <summary>
    /// Interface MainDataChangedMessage
    /// Besagt, dass man auf dem MainStream, also in Elementtyp hängt
    /// </summary>
    public interface IMainDataChangedMessage : IMessage
    {
        /// <summary>
        /// Sent when the element type (main stream) data changes.
        /// </summary>
        bool IsChanged { get; }
    }

    /// <summary>
    /// Interface ProcessDataChangedMessage
    /// </summary>
    public interface IProcessDataChangedMessage : IMessage
    {
        bool IsChanged { get; }
    }

    /// <summary>
    /// Interface VariableDataChangedMessage
    /// </summary>
    public interface IVariableDataChangedMessage : IMessage
    {
        bool IsChanged { get; }
    }

    /// <summary>
    /// Interface ISelectedItemMessage
    /// </summary>
    public interface ISelectedItemMessage : IMessage
    {
        /// <summary>
        /// Both single and multiple selection travel in the same message.
        /// </summary>
        IFolderItem SelectedItem { set; get; }

        IList<IFolderItem> SelectedItems { set; get; }
    }
}
