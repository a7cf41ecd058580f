/*
 * Implements the IImosGen painter interface by forwarding to an API service resolved from the
 * service locator. The constructor reads an application setting and resolves the API unless that
 * setting is true. Each command method forwards its id, its arguments and its command enum cast to
 * int, and returns 0, 0.0 or an empty string when no API is held. The two status properties ask
 * the API when it is the imosGenAPIInterface kind and otherwise fall back to fixed answers.
 */
using ElementDrawingEnums;
using imos.Base;
using imos.MVVMHelper;
using ImosGenPainter;
using System;
using WPFFramework.Services;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class imosGenDLLPainterWrapper : IImosGen
    {
        #region members
        private IimosAPIInterface imosAPI;

        /// <summary>
        /// True when no API is held or it is not the imosGenAPIInterface kind; only that kind
        /// answers for itself.
        /// </summary>
        public bool IsInitCore
        {
            get
            {
                bool retVal = true;
                if (imosAPI != null)
                {
                    if (imosAPI is imosGenAPIInterface)
                    {
                        retVal = (imosAPI as imosGenAPIInterface).IsInitCore;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Unlike IsInitCore, a missing API reports false, while any other API kind counts as
        /// loaded.
        /// </summary>
        public bool IsLibraryLoaded
        {
            get
            {
                bool retVal;
                if (imosAPI == null)
                {
                    retVal = false;
                }
                else if (imosAPI is imosGenAPIInterface)
                {
                    retVal = (imosAPI as imosGenAPIInterface).IsLibraryLoaded;
                }
                else
                {
                    retVal = true;
                }
                return retVal;
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public imosGenDLLPainterWrapper()
        {
            //schauen ob es das Interface verwendet werden soll
            bool useImosDrawingAppAdapter = false;

            IApplicationSettings applicationSettings = null;
            // Without a resolvable settings service, or with the setting absent, the flag stays
            // false and the API is resolved; a setting that is not a boxed bool makes the unboxing
            // cast throw.
            if (ServiceLocator.TryResolve(out applicationSettings))
            {
                object value = applicationSettings.GetSetting("INFKT_INITIALIZEELEMENTMANAGEREX");
                if (value != null)
                {
                    useImosDrawingAppAdapter = (Boolean)value;
                }
            }

            // With the setting true the API is never resolved, so imosAPI stays null and every
            // command returns its default value.
            if (!useImosDrawingAppAdapter)
            {
                ServiceLocator.TryResolve(out imosAPI);
            }

            imosLogging.CheckBool(imosAPI != null, CoderE.CRG_GEN_API, SeverityE.INF, "imosGenDLLPainterWrapper(): imosAPI == null");
        }

        #region IImosGen members
        /// <summary>
        /// Returns the API's result, or 0 when no API is held; the call is logged either way.
        /// </summary>
        public int OpenDrawing(string drawingType)
        {
            int retVal = 0;

            imosLogging.Log(CoderE.CRG_GEN_API, SeverityE.INF, string.Format("OpenDrawing(\"{0}\")...", drawingType));

            if (imosAPI != null)
            {
                retVal = imosAPI.OpenDrawing(drawingType);
            }

            return retVal;
        }

        /// <summary>
        /// Without an API the close is silently skipped.
        /// </summary>
        public void CloseDrawing(int id)
        {
            if (imosAPI != null)
            {
                imosAPI.CloseDrawing(id);
            }
        }

        public double DblCommandDbl(int id, DblCommandDblE command, double dbl, int num1, int num2)
        {
            double retVal = 0.0;

            if (imosAPI != null)
            {
                // The typed command enum is passed to the API as its int value.
                retVal = imosAPI.DblCommandDbl(id, (int)command, dbl, num1, num2);
            }

           return retVal;
        }

        public double DblCommandInt(int id, DblCommandIntE command, int num1, int num2, int num3)
        {
            double retVal = 0.0;

            if (imosAPI != null)
            {
                retVal = imosAPI.DblCommandInt(id, (int)command, num1, num2, num3);
            }

            return retVal;
        }

        public double DblCommandTxt(int id, DblCommandTxtE command, string txt, int num1, int num2)
        {
            double retVal = 0.0;

            if (imosAPI != null)
            {
                retVal = imosAPI.DblCommandTxt(id, (int)command, txt, num1, num2);
            }

            return retVal;
        }

        /// <summary>
        /// Integer commands return 0 when no API is held, so 0 cannot tell a real result from a
        /// missing API.
        /// </summary>
        public int IntCommandDbl(int id, IntCommandDblE command, double dbl, int num1, int num2)
        {
            int retVal = 0;

            if (imosAPI != null)
            {
                retVal = imosAPI.IntCommandDbl(id, (int)command, dbl, num1, num2);
            }

            return retVal;
        }

        public int IntCommandInt(int id, IntCommandIntE command, int num1, int num2, int num3)
        {
            int retVal = 0;

            if (imosAPI != null)
            {
                retVal = imosAPI.IntCommandInt(id, (int)command, num1, num2, num3);
            }

            return retVal;
        }

        public int IntCommandTxt(int id, IntCommandTxtE command, string txt, int num1, int num2)
        {
            int retVal = 0;

            if (imosAPI != null)
            {
                retVal = imosAPI.IntCommandTxt(id, (int)command, txt, num1, num2);
            }

            return retVal;
        }

        public int IntCommandTxt2(int id, IntCommandTxt2E command, string txt1, string txt2, int num1)
        {
            int retVal = 0;

            if (imosAPI != null)
            {
                retVal = imosAPI.IntCommandTxt2(id, (int)command, txt1, txt2, num1);
            }

            return retVal;
        }

        /// <summary>
        /// Text commands return an empty string rather than null when no API is held.
        /// </summary>
        public string TxtCommandDbl(int id, TxtCommandDblE command, double dbl, int num1, int num2)
        {
            string retVal = string.Empty;

            if (imosAPI != null)
            {
                retVal = imosAPI.TxtCommandDbl(id, (int)command, dbl, num1, num2);
            }

            return retVal;
        }

        public string TxtCommandInt(int id, TxtCommandIntE command, int num1, int num2, int num3)
        {
            string retVal = string.Empty;

            if (imosAPI != null)
            {
                retVal = imosAPI.TxtCommandInt(id, (int)command, num1, num2, num3);
            }
            
            return retVal;
        }

        /// <summary>
        /// Like the other text commands, this returns string.Empty without an API and passes the
        /// text argument through unchanged.
        /// </summary>
        public string TxtCommandTxt(int id, TxtCommandTxtE command, string txt, int num1, int num2)
        {
            string retVal = string.Empty;

            if (imosAPI != null)
            {
                retVal = imosAPI.TxtCommandTxt(id, (int)command, txt, num1, num2);
            }

            return retVal;
        }
        #endregion IImosGen members
    }
}
