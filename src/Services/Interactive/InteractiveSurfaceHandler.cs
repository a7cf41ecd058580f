/*
 * Shows the image control that the render handler builds from the surface's colour principle name.
 * Control1 creates it on first read and caches it in _control1, so later reads do not query the
 * render record again.
 */
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data.Model.Basisdaten;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Preview handler for a surface record: the image of the colour principle it names.
    /// </summary>
    public class InteractiveSurfaceHandler : AInteractiveHandler
    {
        private Surface _data;
        private BaseInteracviteControlViewModel _control1;

        public InteractiveSurfaceHandler(Surface data)
        {
            _data = data;
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }

        public BaseInteracviteControlViewModel CreateControl1(Surface data)
        {
            // A missing surface, or one whose Render_Prz is blank or matches no row, still yields
            // a control, only without an image.
            return new InteractiveRenderHandler(data == null ? null : data.Render_Prz).Control1;
        }
    }
}
