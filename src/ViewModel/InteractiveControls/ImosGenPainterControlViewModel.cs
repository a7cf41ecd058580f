/*
 * Links key/value control properties to a DrawingViewModel that draws through a painter wrapper.
 * Refresh merges incoming values into a parameter dictionary and asks the drawing to update and
 * redraw; the drawing pulls that same dictionary back through the GenerateParameter callback. When
 * the drawing reports parameter changes, they are turned into InteractiveControlProperty items and
 * raised through OnControlPropertyChanged. ResetProperties empties the dictionary, and
 * Deinitialize disposes the drawing.
 */
using ImosGenPainter;
using imos.MVVMHelper;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using imos.Base;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class ImosGenPainterControlViewModel : BaseInteracviteControlViewModel
    {
        /// <summary>
        /// Painter back end created in the constructor; the same instance is handed to the
        /// DrawingViewModel.
        /// </summary>
        public IImosGen imosGen;

        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;

        private bool _enabled = true;
        public bool Enabled
        {
            get { return _enabled; }
            set { SetProperty(ref _enabled, value, () => Enabled ); }
        }

        private String _name = string.Empty;

        /// <summary>
        /// Parameter Liste die in der PropertyDictionary hinterlegt werden.
        /// </summary>
        private Dictionary<String, String> _changeParamList = new Dictionary<String, String>();

        public ImosGenPainterControlViewModel(String startName)
        {
            imosLogging.Log(CoderE.CRG_GEN_API, SeverityE.INF, () => "ImosGenPainterControlViewModel.ImosGenPainterControlViewModel(string): startName = " + startName.ToStringWithQuotationMarks());

            imosGen = new imosGenDLLPainterWrapper();


            // The drawing gets the same wrapper instance, and the two callbacks wired next let it
            // pull parameters from this object and push changes back.
            DrawingViewModel = new DrawingViewModel(startName, imosGen);

            DrawingViewModel.GenerateParameter += new DrawingViewModel.DGenerateParameter(GenerateParameter);
            DrawingViewModel.ResponceToParameterChanges += new DrawingViewModel.DResponceToParameterChanges(ResponceToParameterChanges);

        }

        protected override void Deinitialize()
        {
            imosLogging.Log(CoderE.CRG_GEN_API, SeverityE.INF, "ImosGenPainterControlViewModel.Deinitialize() -->");
            
            #region destroy the DrawingViewModel
            // Any exception from disposing the drawing is swallowed, so the closing log line is
            // still written and teardown goes on.
            try
            {
                if (DrawingViewModel != null)
                {
                    DrawingViewModel.Dispose();
                }
            }
            catch { }
            #endregion
            
            
            imosLogging.Log(CoderE.CRG_GEN_API, SeverityE.INF, "ImosGenPainterControlViewModel.Deinitialize() <--");
        }
        public DrawingViewModel DrawingViewModel { get; private set; }

        public override void ResetProperties()
        {
            _changeParamList.Clear();
        }

        public override void Refresh(params InteractiveControlProperty[] propertyList)
        {
            imosLogging.Log(CoderE.CRG_GEN_API, SeverityE.INF, "ImosGenPainterControlViewModel.Refresh(params InteractiveControlProperty[])");

            if (propertyList != null)
            {
                foreach (InteractiveControlProperty property in propertyList)
                {
                    // Existing keys are overwritten and new ones added; a value that is not a
                    // string is stored as null.
                    if (_changeParamList.ContainsKey(property.Key))
                    {
                        _changeParamList[property.Key] = property.Value as String;
                    }
                    else
                    {
                        _changeParamList.Add(property.Key, property.Value as String);
                    }
                }
                // Update and redraw happen only when a list was passed; a null list leaves both
                // the dictionary and the picture untouched.
                DrawingViewModel.UpdateParameter();
                DrawingViewModel.DrawPicture();
            }
        }
        
        /// <summary>
        /// wird beim Zeichenvorgang aufgerufen
        /// es werden die aktuellen Parameter geliefert
        /// </summary>
        private Dictionary<String, String> GenerateParameter()
        {
            // Returns the live dictionary itself, so later Refresh or ResetProperties calls change
            // what the drawing reads.
            return _changeParamList;
        }

        /// <summary>
        /// wird bei Parameteränderungen der Zeichnung aufgerufen
        /// und gibt die Werte als Properties weiter
        /// </summary>
        private void ResponceToParameterChanges(Dictionary<String, String> parameter)
        {
            imosLogging.Log(CoderE.CRG_GEN_API, SeverityE.INF, "ImosGenPainterControlViewModel.ResponceToParameterChanges(Dictionary<string, string>)");
            // Without a subscriber the changes are dropped; otherwise each pair becomes one
            // property with a string value, in the dictionary's enumeration order, and all are
            // raised in a single call.
            if (OnControlPropertyChanged != null)
            {
                List<InteractiveControlProperty> properties = new List<InteractiveControlProperty>();

                foreach (KeyValuePair<String, String> paramItem in parameter)
                {
                    InteractiveControlProperty propertyItem = new InteractiveControlProperty
                    {
                        Key = paramItem.Key,
                        Value = paramItem.Value
                    };
                    properties.Add(propertyItem);
                }
                OnControlPropertyChanged(properties.ToArray());
            }
        }
    }
}
