/*
 * Builds the image control for a connection situation record: the IMOSPATH_CONNECTOR setting is
 * joined with the record's Photo value and the resulting path goes to the image helper. The
 * settings service, helper and control are each created on their first read and then reused.
 */
using ElementManagerControl.Services.Interactive.Helper;
using ElementManagerControl.ViewModel.InteractiveControls;
using imos.Base;
using imos.Data.Model.Connections;
using imos.MVVMHelper;
using System;
using System.IO;

namespace ElementManagerControl.Services.Interactive
{
    public class InteractiveConnSituHandler : AInteractiveHandler
    {        
        private IApplicationSettings _settings;
        public IApplicationSettings Settings
        {
            get
            {
                return _settings ?? (_settings = ServiceLocator.Resolve<IApplicationSettings>());
            }
        }

        private InteractiveImageHelper _interactiveImageHelper;
        public InteractiveImageHelper InteractiveImageHelper
        {
            get
            {
                return _interactiveImageHelper ?? (_interactiveImageHelper = new InteractiveImageHelper());
            }
        }

        private IConnectionSitu _data;
        public InteractiveConnSituHandler(IConnectionSitu data)
        {
            _data = data;
        }

        private BaseInteracviteControlViewModel _control1;
        public override BaseInteracviteControlViewModel Control1
        {
            get
            {
                // CreateControl1 returns null when it fails, and null is not cached, so every
                // later read of Control1 retries the creation.
                return _control1 ?? (_control1 = CreateControl1(_data));
            }
        }

        public BaseInteracviteControlViewModel CreateControl1(IConnectionSitu data)
        {
            BaseInteracviteControlViewModel control = null;
            try
            {
                
                // A null setting value throws in ToString and a null Photo throws in Path.Combine;
                // both land in the catch below.
                String imagePath = Path.Combine(Settings.GetSetting("IMOSPATH_CONNECTOR").ToString(), data.Photo);
                control = InteractiveImageHelper.GetImageControl(imagePath);
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, leaving control null as the result.
                imosLogging.Log(CoderE.ELMGR, ex);
            }
            return control;
        }
        
    }
}
