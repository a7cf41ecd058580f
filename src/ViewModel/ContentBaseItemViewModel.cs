using System;
using imos.MVVMHelper;

namespace ElementManagerControl.ViewModel
{
    /// <summary>
    /// Base of the editors, one per record kind. So far it holds the status that the pages report
    /// through GetStatus; the editor members come with the editors.
    /// </summary>
    public abstract class ContentBaseItemViewModel : ViewModelBaseDisposable
    {
        /// <summary>
        /// Status of the shown record; DATA_WRITE_PROTECTED marks a system record that may not be
        /// overwritten.
        /// </summary>
        [Flags]
        public enum StatusFlags
        {
            NONE = 0x0,
            DATA_WRITE_PROTECTED = 0x1
        }
    }
}
