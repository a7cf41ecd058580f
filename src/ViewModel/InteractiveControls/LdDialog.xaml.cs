/*
 * Dialog window that records whether it was closed through OK and can collapse its divider rows.
 * EnableDivider starts true; turning it off saves the three row heights and zeroes rows one and
 * two, and turning it back on restores the saved heights.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace ElementManagerControl.ViewModel.InteractiveControls
{
    /// <summary>
    /// Interaktionslogik für LinearDivisionLdDialog.xaml
    /// </summary>
    public partial class LdDialog : Window
    {
        public LdDialog()
        {
            InitializeComponent();
            IsOk = false;
            m_enableDivider = true;
        }

        /// <summary>
        /// Set only by the OK handler, so closing the window any other way leaves it false.
        /// </summary>
        public Boolean IsOk { get; private set; }

        public Boolean EnableDivider 
        {
            get { return m_enableDivider; }
            set
            {
                // Acting only on a real change keeps a second disable from saving the
                // already-collapsed heights over the real ones.
                if (m_enableDivider != value)
                {
                    m_enableDivider = value;
                    if (m_enableDivider)
                    {
                        rd0.Height = rd0Height;
                        rd1.Height = rd1Height;
                        rd2.Height = rd2Height;

                    }
                    else
                    {
                        rd0Height = rd0.Height;
                        rd1Height = rd1.Height;
                        rd2Height = rd2.Height;

                        rd1.Height = new GridLength(0.0, GridUnitType.Pixel);
                        rd2.Height = new GridLength(0.0, GridUnitType.Pixel);
                        // A pixel-sized first row is shrunk by the pixel heights of the hidden
                        // rows; rows of 125, 25 and 50 pixels leave 125 - 25 - 50 = 75. Star or
                        // auto heights are not subtracted.
                        if (rd0Height.GridUnitType == GridUnitType.Pixel)
                        {
                            double height = rd0Height.Value;
                            if (rd1Height.GridUnitType == GridUnitType.Pixel)
                            {
                                height -= rd1Height.Value;
                            }
                            if (rd2Height.GridUnitType == GridUnitType.Pixel)
                            {
                                height -= rd2Height.Value;
                            }
                            rd0.Height = new GridLength(height, GridUnitType.Pixel);

                            
                        }

                    }
                    
                }
            } 
        }
        

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            IsOk = true;      
            Close();
        }

        private bool m_enableDivider;

        /// <summary>
        /// Saved row heights; disabling the divider overwrites them from the grid before any
        /// restore reads them.
        /// </summary>
        GridLength rd0Height = new GridLength(125.0, GridUnitType.Pixel);
        GridLength rd1Height = new GridLength(25.0, GridUnitType.Pixel);
        GridLength rd2Height = new GridLength(50.0, GridUnitType.Pixel);
    }
}
