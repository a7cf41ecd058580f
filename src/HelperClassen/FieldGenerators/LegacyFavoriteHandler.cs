/*
 * Opens the CAD drawer dialog for a favorite combo box and writes the chosen name back into it.
 * Its four services are resolved lazily through TryResolve and can be injected through setters.
 * Handle shows a warning instead of the dialog when no CAD API is available, and it logs rather
 * than rethrows any exception.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using System;

namespace ElementManagerControl.HelperClassen.FieldGenerators
{
    public class LegacyFavoriteHandler : IFavoriteHandler
    {
        private WPFFramework.Services.IimosAPIInterface _imosApiInterface;
        /// <summary>
        /// TryResolve leaves the field null when nothing is registered, so this getter and the
        /// three below can return null and will try again on the next read.
        /// </summary>
        public WPFFramework.Services.IimosAPIInterface ImosApiInterface
        {
            get
            {
                if (_imosApiInterface == null)
                {
                    imos.MVVMHelper.ServiceLocator.TryResolve<WPFFramework.Services.IimosAPIInterface>(out _imosApiInterface);
                }
                return _imosApiInterface;
            }
            set
            {
                _imosApiInterface = value;
            }
        }

        private imos.MVVMHelper.IUIDispatcher _uiDispatcher;
        public imos.MVVMHelper.IUIDispatcher UiDispatcher
        {
            get
            {
                if (_uiDispatcher == null)
                {
                    imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IUIDispatcher>(out _uiDispatcher);
                }
                return _uiDispatcher;
            }
            set
            {
                _uiDispatcher = value;
            }
        }

        private imos.MVVMHelper.IApplicationSettings _appSettings;
        public imos.MVVMHelper.IApplicationSettings AppSettings
        {
            get
            {
                if (_appSettings == null)
                {
                    imos.MVVMHelper.ServiceLocator.TryResolve<imos.MVVMHelper.IApplicationSettings>(out _appSettings);
                }
                return _appSettings;
            }
            set
            {
                _appSettings = value;
            }
        }


        private imos.Translation.IMSGFile _msgFile;
        public imos.Translation.IMSGFile MsgFile
        {
            get
            {
                if (_msgFile == null)
                {
                    imos.MVVMHelper.ServiceLocator.TryResolve<imos.Translation.IMSGFile>(out _msgFile);
                }
                return _msgFile;
            }
            set
            {
                _msgFile = value;
            }
        }

        /// <summary>
        /// A null API or the imosGenAPIInterface implementation only gets the warning box. Example:
        /// with a CAD API and FAVLIST_DRAWER, a dialog that returns true with a name ends in
        /// SelectItemByName and then UpdateItemsPublic.
        /// </summary>
        public void Handle(FavoriteComboBoxPropertyViewModel field, EnumShare.FavoriteListType? favoriteType, string name)
        {
            try
            {
                if (ImosApiInterface == null || ImosApiInterface is WPFFramework.Services.imosGenAPIInterface)
                {
                    string TitelText = WPFFramework.HelperClassen.Translation.Translate(99999, "<PRODUCTNAME>");
                    string Text = WPFFramework.HelperClassen.Translation.Translate(9909, "Dieser Dialog steht leider nur im CAD zur Verfügung.");
                    var box = new WPFFramework.HelperClassen.MessageBoxHelper(TitelText, Text, System.Windows.MessageBoxImage.Warning);
                    box.ShowOKBox();
                }
                else
                {
                    if (ImosApiInterface == null || UiDispatcher == null || AppSettings == null)
                    {
                        throw new Exception("Cannot open Dialog. Missing ImosApiInterface || UiDispatcher || AppSettings");
                    }
                    // Starts from the dispatcher's window handle. A MAIN_WINDOW_HANDLE setting
                    // overrides it and must hold a boxed IntPtr; otherwise the cast throws and the
                    // failure ends in the log.
                    IntPtr windowHandle = UiDispatcher.WindowHandle;
                    if (AppSettings != null)
                    {
                        var setting = AppSettings.GetSetting("MAIN_WINDOW_HANDLE");
                        if (setting != null)
                        {
                            windowHandle = (IntPtr)setting;
                        }
                    }
                    if (favoriteType == EnumShare.FavoriteListType.FAVLIST_DRAWER)
                    {
                        // The dialog may change name through ref; the field is only touched when
                        // the call returns true, so a false result leaves the selection as it was.
                        if (ImosApiInterface.DoDrawerDlg(ref name, windowHandle))
                        {
                            field.SelectItemByName(name);
                            field.UpdateItemsPublic();
                        }
                    }
                    else
                    {
                        // Any other favorite type, null included, is rejected; the exception is
                        // caught below and only logged.
                        throw new Exception($"Cannot open {favoriteType}");
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, missing services included, is logged under one fixed code, so no
                // exception leaves Handle.
                imos.Base.imosLogging.Log(imos.Base.CoderE.EMGR_81006030, ex);
            }
        }
    }
}
