/*
 * Lays out three groups of arrows and connecting lines in a grid from the five settings of a
 * RefPointsData, and lets the user cycle each setting by clicking. The update methods map each
 * setting (Outside, Inside or any other value) to a grid column for an arrow and shorten the line
 * between the two arrows of a group, hiding it when no column is left. A click handler advances
 * one setting with RefPointsData.Increase, redraws only the group that reads it, then raises
 * CommandRefPointsChanged with the same object. Assigning a different RefPoints object redraws all
 * groups through the property-changed callback.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// Interaction logic for RefPointsControl.xaml
    /// </summary>
    public partial class RefPointsControl
    {
        /// <summary>
        /// The default RefPointsData instance in this metadata is created once and shared, so each
        /// control gives itself its own instance in the constructor.
        /// </summary>
        public static readonly DependencyProperty RefPointsProperty = DependencyProperty.Register("RefPoints", typeof(RefPointsData), typeof(RefPointsControl), new UIPropertyMetadata(new RefPointsData(), new PropertyChangedCallback(RefPointsChanged)));
        /// <summary>
        /// Optional command; when it is null, clicks still change the layout and the data but
        /// notify nobody.
        /// </summary>
        public static readonly DependencyProperty CommandRefPointsChangedProperty = DependencyProperty.Register("CommandRefPointsChanged", typeof(ICommand), typeof(RefPointsControl), new UIPropertyMetadata(null));

        public RefPointsControl()
        {
            this.InitializeComponent();

            // SetCurrentValue gives each control its own RefPointsData without making it a local
            // value, so a binding or style on RefPoints can still supply the value.
            this.SetCurrentValue(RefPointsProperty, new RefPointsData());
            // Called here because the named arrows and lines exist only after InitializeComponent.
            this.UpdatePositions();
        }

        public RefPointsData RefPoints
        {
            get { return (RefPointsData)GetValue(RefPointsProperty); }
            set { this.SetValue(RefPointsProperty, value); }
        }

        public ICommand CommandRefPointsChanged
        {
            get { return (ICommand)this.GetValue(CommandRefPointsChangedProperty); }
            set { this.SetValue(CommandRefPointsChangedProperty, value); }
        }

        /// <summary>
        /// A null RefPoints leaves the current layout unchanged.
        /// </summary>
        private void UpdatePositions()
        {
            var refPoints = this.RefPoints;
            if (refPoints != null)
            {
                this.UpdatePositionLeft(refPoints);
                this.UpdatePositionCenter(refPoints);
                this.UpdatePositionRight(refPoints);
            }
        }

        /// <summary>
        /// The left group spans columns 0 to 5: Left places ArrowLL and the start of LineL,
        /// CenterLeft places ArrowLR. Example: Left Outside and CenterLeft Outside give ArrowLL at
        /// 0, LineL from 1 with span 4, ArrowLR at 5; Left other and CenterLeft Inside give ArrowLL
        /// at 1, LineL at 2 with span 4-1-2 = 1, ArrowLR at 3, so the line ends just before the
        /// arrow.
        /// </summary>
        private void UpdatePositionLeft(RefPointsData refPoints)
        {
            // Span 4 fills the gap when both arrows point outward; every column an arrow moves
            // inward is taken from the line.
            var lineWidth = 4;
            if (refPoints.Left == RefEnum.Outside)
            {
                this.ArrowLL.SetValue(Grid.ColumnProperty, 0);
                this.LineL.SetValue(Grid.ColumnProperty, 1);
            }
            else if (refPoints.Left == RefEnum.Inside)
            {
                this.ArrowLL.SetValue(Grid.ColumnProperty, 2);
                this.LineL.SetValue(Grid.ColumnProperty, 3);
                lineWidth = lineWidth - 2;
            }
            else
            {
                this.ArrowLL.SetValue(Grid.ColumnProperty, 1);
                this.LineL.SetValue(Grid.ColumnProperty, 2);
                lineWidth--;
            }

            if (refPoints.CenterLeft == RefEnum.Outside)
            {
                this.ArrowLR.SetValue(Grid.ColumnProperty, 5);
            }
            else if (refPoints.CenterLeft == RefEnum.Inside)
            {
                this.ArrowLR.SetValue(Grid.ColumnProperty, 3);
                lineWidth = lineWidth - 2;
            }
            else
            {
                this.ArrowLR.SetValue(Grid.ColumnProperty, 4);
                lineWidth--;
            }

            // The span ends between 0 and 4; when both settings are Inside it is 0 and the line is
            // hidden.
            this.SetLineSpan(lineWidth, this.LineL);
        }

        /// <summary>
        /// Both center arrows follow the single Center setting, so they move together and LineC
        /// gets span 4, 2 or 0 across columns 4 to 9.
        /// </summary>
        private void UpdatePositionCenter(RefPointsData refPoints)
        {
            var lineWidth = 4;
            if (refPoints.Center == RefEnum.Outside)
            {
                this.ArrowCL.SetValue(Grid.ColumnProperty, 4);
                this.LineC.SetValue(Grid.ColumnProperty, 5);
            }
            else if (refPoints.Center == RefEnum.Inside)
            {
                this.ArrowCL.SetValue(Grid.ColumnProperty, 6);
                this.LineC.SetValue(Grid.ColumnProperty, 7);
                lineWidth = lineWidth - 2;
            }
            else
            {
                this.ArrowCL.SetValue(Grid.ColumnProperty, 5);
                this.LineC.SetValue(Grid.ColumnProperty, 6);
                lineWidth--;
            }

            if (refPoints.Center == RefEnum.Outside)
            {
                this.ArrowCR.SetValue(Grid.ColumnProperty, 9);
            }
            else if (refPoints.Center == RefEnum.Inside)
            {
                this.ArrowCR.SetValue(Grid.ColumnProperty, 7);
                lineWidth = lineWidth - 2;
            }
            else
            {
                this.ArrowCR.SetValue(Grid.ColumnProperty, 8);
                lineWidth--;
            }

            this.SetLineSpan(lineWidth, this.LineC);
        }

        /// <summary>
        /// Grid.ColumnSpan only accepts values of 1 or more, so a zero span is shown by hiding the
        /// line instead; Hidden keeps the line's previous span and cell, and a later non-zero span
        /// makes it visible again.
        /// </summary>
        private void SetLineSpan(int lineWidth, UIElement line)
        {
            if (lineWidth == 0)
            {
                line.Visibility = System.Windows.Visibility.Hidden;
            }
            else
            {
                line.Visibility = System.Windows.Visibility.Visible;
                line.SetValue(Grid.ColumnSpanProperty, lineWidth);
            }
        }

        /// <summary>
        /// Mirrors the left group on columns 8 to 13, with CenterRight placing ArrowRL and the
        /// start of LineR, and Right placing ArrowRR.
        /// </summary>
        private void UpdatePositionRight(RefPointsData refPoints)
        {
            var lineWidth = 4;
            if (refPoints.CenterRight == RefEnum.Outside)
            {
                this.ArrowRL.SetValue(Grid.ColumnProperty, 8);
                this.LineR.SetValue(Grid.ColumnProperty, 9);
            }
            else if (refPoints.CenterRight == RefEnum.Inside)
            {
                this.ArrowRL.SetValue(Grid.ColumnProperty, 10);
                this.LineR.SetValue(Grid.ColumnProperty, 11);
                lineWidth = lineWidth - 2;
            }
            else
            {
                this.ArrowRL.SetValue(Grid.ColumnProperty, 9);
                this.LineR.SetValue(Grid.ColumnProperty, 10);
                lineWidth--;
            }

            if (refPoints.Right == RefEnum.Outside)
            {
                this.ArrowRR.SetValue(Grid.ColumnProperty, 13);
            }
            else if (refPoints.Right == RefEnum.Inside)
            {
                this.ArrowRR.SetValue(Grid.ColumnProperty, 11);
                lineWidth = lineWidth - 2;
            }
            else
            {
                this.ArrowRR.SetValue(Grid.ColumnProperty, 12);
                lineWidth--;
            }

            this.SetLineSpan(lineWidth, this.LineR);
        }

        /// <summary>
        /// All five click handlers follow this pattern: advance one setting, redraw the group that
        /// reads it, then notify. CenterLeft belongs to the left group and CenterRight to the right
        /// group, which is why their handlers call UpdatePositionLeft and UpdatePositionRight.
        /// </summary>
        private void ButtonClickLeft(object sender, MouseButtonEventArgs e)
        {
            var refPoints = this.RefPoints;
            if (refPoints != null)
            {
                refPoints.Left = RefPointsData.Increase(refPoints.Left);
                this.UpdatePositionLeft(refPoints);

                // The object is changed in place, so RefPointsChanged does not fire and the redraw
                // above is done by hand; notifying afterwards means the command sees the new
                // value.
                this.Changed();
            }
        }

        private void ButtonClickCenterLeft(object sender, MouseButtonEventArgs e)
        {
            var refPoints = this.RefPoints;
            if (refPoints != null)
            {
                refPoints.CenterLeft = RefPointsData.Increase(refPoints.CenterLeft);
                this.UpdatePositionLeft(refPoints);

                this.Changed();
            }
        }

        private void ButtonClickCenter(object sender, MouseButtonEventArgs e)
        {
            var refPoints = this.RefPoints;
            if (refPoints != null)
            {
                refPoints.Center = RefPointsData.Increase(refPoints.Center);
                this.UpdatePositionCenter(refPoints);

                this.Changed();
            }
        }

        private void ButtonClickCenterRight(object sender, MouseButtonEventArgs e)
        {
            var refPoints = this.RefPoints;
            if (refPoints != null)
            {
                refPoints.CenterRight = RefPointsData.Increase(refPoints.CenterRight);
                this.UpdatePositionRight(refPoints);

                this.Changed();
            }
        }

        private void ButtonClickRight(object sender, MouseButtonEventArgs e)
        {
            var refPoints = this.RefPoints;
            if (refPoints != null)
            {
                refPoints.Right = RefPointsData.Increase(refPoints.Right);
                this.UpdatePositionRight(refPoints);

                this.Changed();
            }
        }

        /// <summary>
        /// The command receives the RefPoints object itself and runs only if CanExecute agrees for
        /// that object.
        /// </summary>
        private void Changed()
        {
            RefPointsData param = this.RefPoints;

            ICommand cmd = this.CommandRefPointsChanged;
            if (cmd != null)
            {
                if (cmd.CanExecute(param))
                {
                    cmd.Execute(param);
                }
            }
        }

        /// <summary>
        /// Fires only when a different RefPointsData is assigned; edits inside the same object are
        /// redrawn by the click handlers instead.
        /// </summary>
        private static void RefPointsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RefPointsControl)
            {
                ((RefPointsControl)d).UpdatePositions();
            }
        }
    }
}
