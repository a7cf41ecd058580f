// Stand-in for ImosGenPainter.DrawingModel, the parameter set of one drawing of the host's painter.
using System.Collections.Generic;

namespace ImosGenPainter
{
    public class DrawingModel
    {
        private readonly Dictionary<string, string> _parameter = new Dictionary<string, string>();

        public DrawingModel(string drawingType)
        {
        }

        public void SetParameter(string key, string value)
        {
            _parameter[key] = value;
        }

        public IDictionary<string, string> GetParameter()
        {
            return _parameter;
        }

        /// <summary>The start, end and bulge of the contour element <paramref name="num"/> as the host's painter computes them; the stand-in draws nothing, so there is none.</summary>
        public bool GetContourElementData(out double startX, out double startY, out double endX, out double endY, out double bulge, int num)
        {
            startX = startY = endX = endY = bulge = 0.0;
            return false;
        }

        /// <summary>The number of edges of the part definition's outline as the host's painter draws it; the stand-in draws no outline, so there are none.</summary>
        public int GetPartdefinitionEdgesCount()
        {
            return 0;
        }

        /// <summary>The host's painter reads the stored drawing data here; without its database there is nothing to add.</summary>
        public void LoadParameterFromDb()
        {
        }
    }
}
