/*
 * Provides a properties group with a translated reset button. Its command does no reset work
 * itself; it logs and raises ResetButtonClickEvent so that a subscriber can act.
 */
using ElementManagerControl.ViewModel.PropertyGridViewModelElements;
using imos.Base;
using imos.Data;
using imos.MVVMHelper;
using System;
using WPFFramework.HelperClassen;
using WPFFramework.ViewModel;

namespace ElementManagerControl.ViewModel.Content.Root.PropertyGridElements
{
    public class UserGrouprightsManagerVisibilityGroupPropertyViewModel : GroupPropertyViewModel
    {
        #region resetbutton

        /// <summary>
        /// Created on first read of ClickResetButton and reused afterwards, unless replaced through
        /// the setter.
        /// </summary>
        private RelayCommand _clickResetButton;

        public event EventHandler ResetButtonClickEvent;

        //4143	Reset to default
        public string ResetButtonLabel { get { return Translate(4143, "Reset to default"); } }

        public RelayCommand ClickResetButton
        {
            get
            {
                if (_clickResetButton == null)
                {
                    _clickResetButton = new RelayCommand(ClickResetButtonMethod);
                }
                return _clickResetButton;
            }
            set
            {
                _clickResetButton = value;
            }
        }

        #region nodeMethods    


        /// <summary>
        /// The command parameter is ignored. Exceptions thrown by subscribers are caught and logged
        /// as errors, and the end entry is logged in every case.
        /// </summary>
        public void ClickResetButtonMethod(object param)
        {
            try
            {
                imosLogging.Log(CoderE.MSTATION, SeverityE.INFORMATION, "UserGrouprightsManagerVisibilityGroupPropertyViewModel ClickResetButtonMethod Start" );

                // With no subscribers, a click only produces the two log entries.
                if (ResetButtonClickEvent != null)
                    ResetButtonClickEvent(this, null);
            }
            catch (Exception e1)
            {
                e1.ToString();
                imosLogging.Log(CoderE.MSTATION, SeverityE.ERROR, "serGrouprightsManagerVisibilityGroupPropertyViewModel ClickResetButtonMethod:" + e1.ToString());
            }
            finally
            {
                imosLogging.Log(CoderE.MSTATION, SeverityE.INFORMATION, "UserGrouprightsManagerVisibilityGroupPropertyViewModel ClickResetButtonMethod End");
            }
        }

       
        #endregion
        #endregion
    }
}
