/*
 * Holds the editable settings of a Lissajous curve and of its plotting window, reading each value
 * from a text box or check box whenever a property is read. Every numeric getter parses the
 * current text and caches the result, so an unparsable entry yields the last good value, or zero
 * if nothing has parsed yet. Text and check box changes raise GraphChanged with no payload, and
 * listeners then read the properties back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GraphingDemonstration.DisplayControls
{
    /// <summary>
    /// Interaction logic for LissajousCurveDisplay.xaml
    /// </summary>
    public partial class LissajousCurveDisplay : UserControl,IDisplayControl
    {
        /// <summary>
        /// Stays null until something subscribes, which is why both handlers test it before raising
        /// it.
        /// </summary>
        public event EventHandler GraphChanged;

        /// <summary>
        /// Last successfully parsed values behind A, B, N, D and Delta; they start at zero and are
        /// replaced only by a successful parse.
        /// </summary>
        double mLastA = 0;
        double mLastB = 0;
        int mLastN = 0;
        int mLastD = 0;
        double mLastDelta = 0.0;
        public LissajousCurveDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Raises the event on every text change, even while the text is not yet a number, because
        /// the getters fall back to their cached values.
        /// </summary>
        private void parameterChanged(object sender, TextChangedEventArgs e)
        {
            if (GraphChanged != null) GraphChanged(this, new EventArgs());
        }
        private void checkBoxChanged(object sender, RoutedEventArgs e)
        {
            if (GraphChanged != null) GraphChanged(this, new EventArgs());
        }
        public double A
        {
            // Example: text "2.5" returns 2.5 and caches it; if the text becomes "2.5x" the parse
            // fails and 2.5 is still returned.
            get
            {
                double local = 0.0;
                if (double.TryParse(txtA.Text, out local))
                    mLastA = local;
                return mLastA;
            }
            // The round-trip format "r" writes enough digits that parsing the text back yields the
            // same double.
            set { txtA.Text = value.ToString("r"); }
        }
        public double B
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtB.Text, out local))
                    mLastB = local;
                return mLastB;
            }
            set { txtB.Text = value.ToString("r"); }
        }
        public int N
        {
            get
            {
                int local = 0;
                if (int.TryParse(txtN.Text, out local))
                    mLastN = local;
                return mLastN;
            }
            set { txtN.Text = value.ToString(); }
        }
        public int D
        {
            get
            {
                int local = 0;
                if (int.TryParse(txtD.Text, out local))
                    mLastD = local;
                return mLastD;
            }
            set { txtD.Text = value.ToString(); }
        }
        public double Omega
        {
            // The ratio N/D is computed in floating point: N = 3 and D = 2 give 1.5, while D = 0
            // gives positive or negative infinity, or NaN when N is also 0, rather than an
            // exception.
            get { return (double)N / D; }
        }
        public double Delta
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtDelta.Text,out local))
                    mLastDelta = local;
                return mLastDelta;
            }
            set { txtDelta.Text = value.ToString("r"); }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the slider's upper limit once the control has loaded, so the slider can span
            // one full turn of 2π radians.
            slDelta.Maximum = 2.0 * Math.PI;
        }

        #region rectanglevalues
        /// <summary>
        /// Cached bounds for the four edges, read through the same parse-or-keep-last rule as the
        /// curve parameters.
        /// </summary>
        double mYTop = 0.0;
        double mYBottom = 0.0;
        double mXLeft = 0.0;
        double mXRight = 0.0;
        public double YTop
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtYTop.Text, out local))
                    mYTop = local;
                return mYTop;
            }
            set { txtYTop.Text = value.ToString("r"); }
        }
        public double YBottom
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtYBottom.Text, out local))
                    mYBottom = local;
                return mYBottom;
            }
            set { txtYBottom.Text = value.ToString("r"); }
        }
        public double XLeft
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtXLeft.Text, out local))
                    mXLeft = local;
                return mXLeft;
            }
            set { txtXLeft.Text = value.ToString("r"); }
        }
        public double XRight
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtXRight.Text, out local))
                    mXRight = local;
                return mXRight;
            }
            set { txtXRight.Text = value.ToString("r"); }
        }
        public bool AreAxesVisible
        {
            get
            {
                // IsChecked is a nullable bool; reading Value throws InvalidOperationException if
                // the box is ever in the indeterminate state.
                return (chkShowAxes.IsChecked).Value;
            }
            set
            {
                chkShowAxes.IsChecked = value;
            }
        }
        double mXAxis = 0.0;
        double mYAxis = 0.0;
        public double XAxis
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtXAxis.Text, out local))
                    mXAxis = local;
                return mXAxis;
            }
            set { txtXAxis.Text = value.ToString("r"); }
        }
        public double YAxis
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtYAxis.Text, out local))
                    mYAxis = local;
                return mYAxis;
            }
            set { txtYAxis.Text = value.ToString("r"); }
        }
        public bool IsGridVisible
        {
            get
            {
                return (chkShowGrid.IsChecked).Value;
            }
            set
            {
                chkShowGrid.IsChecked = value;
            }
        }
        /// <summary>
        /// Cached values for GridX and GridY, kept under the same rule.
        /// </summary>
        double mGridX = 0.0;
        double mGridY = 0.0;
        public double GridX
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtGridX.Text, out local))
                    mGridX = local;
                return mGridX;
            }
            set { txtGridX.Text = value.ToString("r"); }
        }
        public double GridY
        {
            get
            {
                double local = 0.0;
                if (double.TryParse(txtGridY.Text, out local))
                    mGridY = local;
                return mGridY;
            }
            set { txtGridY.Text = value.ToString("r"); }
        }
        #endregion
        #region segmentsvalue
        /// <summary>
        /// Segments parses as a whole number, so text such as "10.5" fails and the previous count
        /// is returned.
        /// </summary>
        int mLastSegments = 0;
        public int Segments
        {
            get
            {
                int local = 0;
                if (Int32.TryParse(txtSegments.Text,out local))
                {
                    mLastSegments = local;
                }
                return mLastSegments;
            } 
            set { txtSegments.Text = value.ToString(); }
        }
        #endregion
    }
}
