using ElementManagerControl;
using imos.MVVMHelper;
using System.Windows.Media;

namespace ElementManagerControl.Services.Message
{
    /// <summary> 
    /// Wird verwendet, um das icon zu aktualisieren
    /// </summary> 
    public class UpdateSelectedContentIcon : IUpdateSelectedContentIcon
    {
        /// <summary>
        /// New icon for the selected content; it may be null.
        /// </summary>
        public ImageSource Icon { get; set; }
    }
}
