using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Data;
using imos.Data.Model.Basisdaten;
using imos.MVVMHelper;
using WPFFramework.HelperClassen;

namespace ElementManagerControl.Services.Interactive
{
    /// <summary>
    /// Preview handler for a colour principle (render) record: the image of its render material,
    /// built the same way as on the colour principle pages.
    /// </summary>
    public class InteractiveRenderHandler : AInteractiveHandler
    {
        private Render _data;
        private BaseInteracviteControlViewModel _control1;

        public InteractiveRenderHandler(Render data)
        {
            _data = data;
        }

        /// <summary>
        /// Reads the colour principle that a material, surface or profile names; a blank name, or
        /// one that reads no row, gives an empty record and so no image.
        /// </summary>
        public InteractiveRenderHandler(string renderName)
        {
            ISQLConnect sqlConnect;
            ServiceLocator.TryResolve(out sqlConnect);
            _data = new Render(sqlConnect);
            if (string.IsNullOrWhiteSpace(renderName) || _data.Read(renderName) <= 0)
            {
                _data.ReadEmptyFields();
            }
        }

        public override BaseInteracviteControlViewModel Control1
        {
            get { return _control1 ?? (_control1 = CreateControl1(_data)); }
        }

        public BaseInteracviteControlViewModel CreateControl1(Render data)
        {
            MatFarbPrinzipienHelper helper = new MatFarbPrinzipienHelper(null);
            helper.UpdateMatFarbprinzipien(data);

            ImageControlViewModel control = new ImageControlViewModel();
            control.Refresh(new InteractiveControlProperty { Key = "IMAGE", Value = helper.GetRenderMatImage(data) });
            return control;
        }
    }
}
