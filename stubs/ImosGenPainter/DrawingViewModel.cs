// Stand-in for ImosGenPainter.DrawingViewModel, the host's painter (a renderer): it collects the drawing's parameters and opens and closes the drawing through IImosGen, but draws no picture.
using System;
using System.Collections.Generic;

namespace ImosGenPainter
{
    public class DrawingViewModel : IDisposable
    {
        public delegate Dictionary<string, string> DGenerateParameter();

        public delegate void DResponceToParameterChanges(Dictionary<string, string> parameter);

        private readonly IImosGen _imosGen;
        private readonly int _drawingId;

        /// <summary>Asks the owner for the drawing's current parameters.</summary>
        public event DGenerateParameter GenerateParameter;

        /// <summary>Reports parameters changed in the picture; a picture that is not drawn changes none.</summary>
        public event DResponceToParameterChanges ResponceToParameterChanges;

        public DrawingViewModel(string drawingType, IImosGen imosGen)
        {
            _imosGen = imosGen;
            DrawingModel = new DrawingModel(drawingType);
            _drawingId = imosGen != null ? imosGen.OpenDrawing(drawingType) : 0;
        }

        public DrawingModel DrawingModel { get; private set; }

        /// <summary>Takes the owner's parameters into the drawing model.</summary>
        public void UpdateParameter()
        {
            Dictionary<string, string> parameter = GenerateParameter != null ? GenerateParameter() : null;
            if (parameter != null)
            {
                foreach (KeyValuePair<string, string> item in parameter)
                    DrawingModel.SetParameter(item.Key, item.Value);
            }
        }

        /// <summary>Takes the current parameters; the picture itself is the host's renderer's work.</summary>
        public void DrawPicture()
        {
            UpdateParameter();
        }

        public void Dispose()
        {
            if (_imosGen != null && _drawingId != 0)
                _imosGen.CloseDrawing(_drawingId);
        }
    }
}
