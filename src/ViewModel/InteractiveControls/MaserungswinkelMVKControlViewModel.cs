/*
 * Holds a grain angle for a control that draws three fixed vertical lines and shows a translated
 * display angle. Refresh reads a TYPE flag and an ANGLE value from a two-item list, keeps the raw
 * angle and publishes its translated form through Angle. UpdatedAngleByUserInterface steps the raw
 * angle to its next snap value, republishes it and sends TYPE and ANGLE back through
 * OnControlPropertyChanged in the order Refresh reads them.
 */
using System;
using System.Windows.Media;
using imos.MVVMHelper;
using System.Windows;
using ImosGenPainter;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    public class MaserungswinkelMVKControlViewModel : BaseInteracviteControlViewModel
    {
        public event InteractiveControlPropertyChangedEvent OnControlPropertyChanged;
        private int _x;
        private int _y;
        /// <summary>
        /// Horizontal gap between neighbouring lines; the center line sits one offset and the right
        /// line two offsets right of x.
        /// </summary>
        private int offset;
        private int _smallLine;
        private int _largeLine;



        private double _angle;
        private double _angleTranslated;

        private bool _type;


        /// <summary>
        /// Built once in the constructor; the setters store a new geometry without raising a change
        /// notification.
        /// </summary>
        private PathGeometry _leftLine, _rightLine, _centerLine;

        public MaserungswinkelMVKControlViewModel()
        {
            _x = 80;
            _y = 70;
            _smallLine = 60;
            _largeLine = _smallLine * 2;
            // _angle starts at 0, and translate(0) also gives 90, so raw and display angle agree
            // before the first refresh.
            _angleTranslated = 90;
            offset = 20;
            // With x 80, y 70 and a short line of 60, the left line runs from (80,70) to (80,130),
            // the right one from (120,70) to (120,130), and the center one, twice as long, from
            // (100,40) to (100,160).
            _rightLine = rightLine(_x, _y);
            _leftLine = leftLine(_x, _y);
            _centerLine = centerLine(_x, _y);


        }



        public override void ResetProperties()
        {
        }

        

        public override void Refresh(params InteractiveControlProperty[] property)
        {
            // Only a list of exactly two items is read, TYPE at index 0 and ANGLE at index 1;
            // other lengths are ignored, and a null array throws a NullReferenceException on
            // Length.
            if (property.Length == 2)
            {
                if (property[1].Key == "ANGLE")
                {
                    _angle = Convert.ToDouble(property[1].Value);
                    Angle = translate(_angle);
                }

                if (property[0].Key == "TYPE")
                {
                    // The cast requires a boxed bool; any other value type throws
                    // InvalidCastException.
                    _type = (bool)property[0].Value;
                }
            }
        }


        /// <summary>
        /// Maps a raw angle in 0..360 to the display angle: up to 90 gives 90 - angle, above 90 up
        /// to 270 gives 450 - angle, above 270 gives 270 - angle. For example 45 gives 45, 135
        /// gives 315, and a value outside 0..360 gives 0.
        /// </summary>
        private double translate(double angle)
        {
            double result = 0;

            if (angle >= 0 && angle <= 90)
            {
                result = 90 - angle;
            }
            if (angle > 90 && angle <= 180)
            {
                result = 450 - angle;
            }
            if (angle > 180 && angle <= 270)
            {
                result = 450 - angle;
            }
            if (angle > 270 && angle <= 360)
            {
                result = 270 - angle;
            }


            return result;
        }


        public PathGeometry RightLine
        {
            get { return _rightLine; }
            set
            {
                
                _rightLine = value;
            }
        }

        public PathGeometry LeftLine
        {
            get { return _leftLine; }
            set
            {
                
                _leftLine = value;
            }
        }

        public PathGeometry CenterLine
        {
            get { return _centerLine; }
            set
            {
                
                _centerLine = value;
            }
        }


        /// <summary>
        /// Display angle read by the view; the setter raises a notification even when the value is
        /// unchanged.
        /// </summary>
        public double Angle
        {
            get { return _angleTranslated; }
            set
            {
                _angleTranslated = value;
                OnPropertyChanged(() => Angle);
            }
        }



        private PathGeometry leftLine(int x, int y) {

            PathFigure pathFigureLeft = new PathFigure();
            pathFigureLeft.StartPoint = new System.Windows.Point(x, y);

            LineSegment lineSegmentleft = new LineSegment();
            lineSegmentleft.Point = new System.Windows.Point(x, y+_smallLine);

            PathSegmentCollection lineSegmenstListLeft = new PathSegmentCollection();
            lineSegmenstListLeft.Add(lineSegmentleft);
            pathFigureLeft.Segments = lineSegmenstListLeft;

            PathFigureCollection pathFigureListleft = new PathFigureCollection();
            pathFigureListleft.Add(pathFigureLeft);

            PathGeometry linegeometryLeft = new PathGeometry();
            linegeometryLeft.Figures = pathFigureListleft;

            return linegeometryLeft;
                
        }

        private PathGeometry centerLine(int x, int y) {

            PathFigure pathFigureCenter = new PathFigure();
            pathFigureCenter.StartPoint = new System.Windows.Point(x + offset, y - _smallLine/2);

            LineSegment lineSegmentcenter = new LineSegment();
            lineSegmentcenter.Point = new System.Windows.Point(x + offset, y - _smallLine/2 + _largeLine);

            PathSegmentCollection lineSegmenstListCenter = new PathSegmentCollection();
            lineSegmenstListCenter.Add(lineSegmentcenter);
            pathFigureCenter.Segments = lineSegmenstListCenter;

            PathFigureCollection pathFigureListCenter = new PathFigureCollection();
            pathFigureListCenter.Add(pathFigureCenter);

            PathGeometry linegeometryCenter = new PathGeometry();
            linegeometryCenter.Figures = pathFigureListCenter;

            return linegeometryCenter;

        }

        private PathGeometry rightLine(int x, int y) {
            
                PathFigure pathFigureRight = new PathFigure();
                pathFigureRight.StartPoint = new System.Windows.Point(x+(2*offset), y);

                LineSegment lineSegmentright = new LineSegment();
                lineSegmentright.Point = new System.Windows.Point(x + 2*offset, y + _smallLine);

                PathSegmentCollection lineSegmenstListRight = new PathSegmentCollection();
                lineSegmenstListRight.Add(lineSegmentright);
                pathFigureRight.Segments = lineSegmenstListRight;

                PathFigureCollection pathFigureListRight = new PathFigureCollection();
                pathFigureListRight.Add(pathFigureRight);

                PathGeometry linegeometryRight = new PathGeometry();
                linegeometryRight.Figures = pathFigureListRight;

                return linegeometryRight;
            

        }


        /// <summary>
        /// Snaps to the next multiple of 45 up to 135: values strictly between 0 and 45 give 45,
        /// between 45 and 90 give 90, between 90 and 135 give 135. Everything else, including
        /// exactly 0, 45, 90 and 135, gives 0.
        /// </summary>
        public double convertAngle(double angle)
        {
            double convertAngle = angle;
            if (angle > 0 && angle < 45)
            {
                convertAngle = 45;
            }
            else if (angle > 45 && angle < 90)
            {
                convertAngle = 90;
            }
            else if (angle > 90 && angle < 135)
            {
                convertAngle = 135;
            }
            else
            {
                convertAngle = 0;
            }

            return convertAngle;
        }

        /// <summary>
        /// Called when the angle has to be updated by the user interface
        /// </summary>
        public void UpdatedAngleByUserInterface()
        {
            // Incrementing before snapping steps through a cycle: 0 becomes 1 then 45, 45 becomes
            // 46 then 90, 90 becomes 135, and 135 becomes 136 then 0.
            _angle++;
            _angle = convertAngle(_angle);
            Angle = translate(_angle);


            // The event is raised without a null check, so a subscriber must be attached before
            // this runs.
            OnControlPropertyChanged(maserungswinkelControlParameters());
        }

        /// <summary>
        /// Gibt ein Property Array mit den Eigenschaften und den Werten des Maserungswinkels zurück
        /// </summary>
        private InteractiveControlProperty[] maserungswinkelControlParameters()
        {
            // TYPE at index 0 and ANGLE at index 1 match the indexes Refresh reads; the raw angle
            // is sent, not the translated one.
            InteractiveControlProperty[] properties = new InteractiveControlProperty[2];

            for (int i = 0; i < properties.Length; i++)
            {
                properties[i] = new InteractiveControlProperty();
            }

            properties[0].Key = "TYPE";
            properties[0].Value = _type;

            properties[1].Key = "ANGLE";
            properties[1].Value = _angle;

            return properties;
        }
    }

    
}
