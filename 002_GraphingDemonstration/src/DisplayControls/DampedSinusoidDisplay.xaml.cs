/*
 * Holds the parameter panel for the two damped sinusoids: numeric values plus five check boxes,
 * with each property reading or writing one named control from the XAML. Each numeric getter
 * parses its text box on every read, stores a successful parse in a matching private field and
 * returns that field, so a box holding unparsable text yields the last good value instead of
 * throwing. Each setter writes the value back as text, which is how the sample list seeds its
 * defaults. Edits reach the owner only through GraphChanged, raised by the two handlers; the main
 * window subscribes and redraws by reading the properties again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GraphingDemonstration.DisplayControls
{
    /// <summary>
    /// Interaction logic for DampedSinusoidDisplay.xaml
    /// </summary>
    public partial class DampedSinusoidDisplay : UserControl,IDisplayControl
    {
        #region Private fields

        /// <summary>
        /// Last successfully parsed value of each sinusoid parameter; it stays 0 until its text box
        /// first holds parseable text, so a box that is empty on its first read gives 0.
        /// </summary>
        double mLastA1;
        double mLastA2;
        double mLastGamma1;
        double mLastGamma2;
        double mLastOmega1;
        double mLastOmega2;
        double mLastPhi1;
        double mLastPhi2;

        /// <summary>
        /// Plot bounds, axis positions and grid spacing use the same last-good-value caching as the
        /// sinusoid parameters, only without the Last prefix in their names.
        /// </summary>
        double mYTop;
        double mYBottom;
        double mXLeft;
        double mXRight;

        double mXAxis;
        double mYAxis;

        double mGridX;
        double mGridY;

        /// <summary>
        /// Last parsed segment count; an entry such as "12.5" fails Int32.TryParse and leaves the
        /// previous count in place.
        /// </summary>
        int mLastSegments;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DampedSinusoidDisplay()
        {
            // Creates the named text boxes, sliders and check boxes; every property below
            // dereferences them, so no property may be read or set before this runs.
            InitializeComponent();
        }

        #endregion Constructors

        #region IDisplayControl Members

        /// <summary>
        /// Raised with an empty EventArgs whenever a parameter text or a check box changes; when
        /// the handler list is null nothing is notified.
        /// </summary>
        public event EventHandler GraphChanged;

        #endregion IDisplayControl Members

        #region Public properties

        /// <summary>
        /// Gets or sets a value indicating whether the first sinusoid should be displayed
        /// </summary>
        public bool IsSinusoid1Visible
        {
            get
            {
                // IsChecked is a nullable bool, so .Value throws InvalidOperationException if the
                // box is ever put in the indeterminate state; the setter only ever stores true or
                // false.
                return chkSinusoid1.IsChecked.Value;
            }
            set
            {
                chkSinusoid1.IsChecked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the second sinusoid should be displayed
        /// </summary>
        public bool IsSinusoid2Visible
        {
            get
            {
                return chkSinusoid2.IsChecked.Value;
            }
            set
            {
                chkSinusoid2.IsChecked = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the combined sinusoid should be displayed
        /// </summary>
        public bool IsCombinedSinusoidVisible
        {
            get
            {
                return chkCombinedSinusoid.IsChecked.Value;
            }
            set
            {
                chkCombinedSinusoid.IsChecked = value;
            }
        }

        #endregion Public properties

        #region Private event handlers

        /// <summary>
        /// Raises GraphChanged without checking whether the new text parses; the listener rereads
        /// the properties, and an unparsable entry simply reuses the cached value.
        /// </summary>
        private void parameterChanged(object sender, TextChangedEventArgs e)
        {
            if (GraphChanged != null)
            {
                GraphChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Same notification for check box changes, so toggling a curve, the grid or the axes also
        /// triggers a redraw.
        /// </summary>
        private void checkBoxChanged(object sender, RoutedEventArgs e)
        {
            if (GraphChanged != null)
            {
                GraphChanged(this, new EventArgs());
            }
        }

         #endregion Private event handlers

        public double A1
        {
            get
            {
                double val;
                // Parsing follows the current culture. Example: text "2.5" parses to 2.5 and is
                // cached; if the user then types "2.5x" the parse fails and the getter still
                // returns 2.5.
                if (Double.TryParse(txtA1.Text, out val))
                {
                    mLastA1 = val;
                }

                // Returning the field rather than throwing keeps redraws working while the user is
                // midway through typing a value.
                return mLastA1;
            }
            set
            {
                // The "r" round-trip format writes enough digits that parsing the text gives back
                // the same double, so setting A1 to 0.1 and reading it again yields exactly 0.1.
                txtA1.Text = value.ToString("r");
            }
        }

        public double A2
        {
            get
            {
                double val;
                if (Double.TryParse(txtA2.Text, out val))
                {
                    mLastA2 = val;
                }

                return mLastA2;
            }
            set
            {
                txtA2.Text = value.ToString("r");
            }
        }

        public double Gamma1
        {
            get
            {
                double val;
                if (Double.TryParse(txtGamma1.Text, out val))
                {
                    mLastGamma1 = val;
                }

                return mLastGamma1;
            }
            set
            {
                txtGamma1.Text = value.ToString("r");
            }
        }

        public double Gamma2
        {
            get
            {
                double val;
                if (Double.TryParse(txtGamma2.Text, out val))
                {
                    mLastGamma2 = val;
                }

                return mLastGamma2;
            }
            set
            {
                txtGamma2.Text = value.ToString("r");
            }
        }
        public double Omega1
        {
            get
            {
                double val;
                if (Double.TryParse(txtOmega1.Text, out val))
                {
                    mLastOmega1 = val;
                }

                return mLastOmega1;
            }
            set
            {
                txtOmega1.Text = value.ToString("r");
            }
        }

        public double Omega2
        {
            get
            {
                double val;
                if (Double.TryParse(txtOmega2.Text, out val))
                {
                    mLastOmega2 = val;
                }

                return mLastOmega2;
            }
            set
            {
                txtOmega2.Text = value.ToString("r");
            }
        }

        public double Phi1
        {
            get
            {
                double val;
                if (Double.TryParse(txtPhi1.Text, out val))
                {
                    mLastPhi1 = val;
                }

                return mLastPhi1;
            }
            set
            {
                txtPhi1.Text = value.ToString("r");
            }
        }

        public double Phi2
        {
            get
            {
                double val;
                if (Double.TryParse(txtPhi2.Text, out val))
                {
                    mLastPhi2 = val;
                }

                return mLastPhi2;
            }
            set
            {
                txtPhi2.Text = value.ToString("r");
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the maximum of both phase sliders to 2π (about 6.283), one full turn in
            // radians, once the control has loaded.
            slPhi1.Maximum = 2 * Math.PI;
            slPhi2.Maximum = 2 * Math.PI;
        }

        public double YTop
        {
            get
            {
                double val;
                // An inverted range such as YTop below YBottom is not rejected here; values pass
                // through exactly as typed.
                if (Double.TryParse(txtYTop.Text, out val))
                {
                    mYTop = val;
                }

                return mYTop;
            }
            set
            {
                txtYTop.Text = value.ToString("r");
            }
        }

        public double YBottom
        {
            get
            {
                double val;
                if (Double.TryParse(txtYBottom.Text, out val))
                {
                    mYBottom = val;
                }

                return mYBottom;
            }
            set
            {
                txtYBottom.Text = value.ToString("r");
            }
        }

        public double XLeft
        {
            get
            {
                double val;
                if (Double.TryParse(txtXLeft.Text, out val))
                {
                    mXLeft = val;
                }

                return mXLeft;
            }
            set
            {
                txtXLeft.Text = value.ToString("r");
            }
        }

        public double XRight
        {
            get
            {
                double val;
                if (Double.TryParse(txtXRight.Text, out val))
                {
                    mXRight = val;
                }

                return mXRight;
            }
            set
            {
                txtXRight.Text = value.ToString("r");
            }
        }

        public bool AreAxesVisible
        {
            get
            {
                // Same nullable rule as the sinusoid check boxes: reading throws if the check box
                // holds null.
                return chkShowAxes.IsChecked.Value;
            }
            set
            {
                chkShowAxes.IsChecked = value;
            }
        }

        public double XAxis
        {
            get
            {
                double val;
                if (Double.TryParse(txtXAxis.Text, out val))
                {
                    mXAxis = val;
                }

                return mXAxis;
            }
            set
            {
                txtXAxis.Text = value.ToString("r");
            }
        }

        public double YAxis
        {
            get
            {
                double val;
                if (Double.TryParse(txtYAxis.Text, out val))
                {
                    mYAxis = val;
                }

                return mYAxis;
            }
            set
            {
                txtYAxis.Text = value.ToString("r");
            }
        }

        public bool IsGridVisible
        {
            get
            {
                return chkShowGrid.IsChecked.Value;
            }
            set
            {
                chkShowGrid.IsChecked = value;
            }
        }

        public double GridX
        {
            get
            {
                double val;
                if (Double.TryParse(txtGridX.Text, out val))
                {
                    mGridX = val;
                }

                return mGridX;
            }
            set
            {
                txtGridX.Text = value.ToString("r");
            }
        }

        public double GridY
        {
            get
            {
                double val;
                if (Double.TryParse(txtGridY.Text, out val))
                {
                    mGridY = val;
                }

                return mGridY;
            }
            set
            {
                txtGridY.Text = value.ToString("r");
            }
        }

        public int Segments
        {
            get
            {
                int val;
                // Unlike the double properties, the segment count accepts only whole numbers;
                // "100" gives 100, while "1e2" fails under default integer parsing and keeps the
                // last count.
                if (Int32.TryParse(txtSegments.Text, out val))
                {
                    mLastSegments = val;
                }

                return mLastSegments;
            }
            set
            {
                // Plain ToString suffices here because an int's text form always parses back to
                // the same value.
                txtSegments.Text = value.ToString();
            }
        }
    }
}
