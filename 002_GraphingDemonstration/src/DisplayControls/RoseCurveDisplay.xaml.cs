/*
 * Holds the parameters A, N and D of the curve this control edits, plus the plotting window, axes,
 * grid and segment count, all read directly from the control's text boxes and check boxes. Each
 * numeric getter parses the current text and remembers the last successful result, so a half-typed
 * or invalid entry returns the previous value, or zero before any parse has succeeded. The
 * handlers for A, N, D and the check boxes raise GraphChanged without a payload, and listeners
 * then read the properties back.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace GraphingDemonstration.DisplayControls
{
    /// <summary>
    /// Interaction logic for RoseCurveDisplay.xaml
    /// </summary>
    public partial class RoseCurveDisplay : UserControl,IDisplayControl
    {
        public RoseCurveDisplay()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Each text handler raises GraphChanged only if IsValid passes and the event has a
        /// subscriber.
        /// </summary>
        private void txtA_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsValid())
                if (GraphChanged != null) GraphChanged(this, new EventArgs());
        }
        /// <summary>
        /// Gate used by the text handlers; as written it accepts every state, so they notify on
        /// each edit and bad text is left to the getters' fallback.
        /// </summary>
        private bool IsValid()
        {
            return true;
        }
        public event EventHandler GraphChanged;

        /// <summary>
        /// Cached last good A; starts at 0.0 and changes only on a successful parse.
        /// </summary>
        double mLastA = 0.0;
        public double A
        {
            get
            {
                double local;
                // Example: "1e3" parses to 1000 and is cached; an empty box fails the parse and
                // the cached value is returned.
                if (Double.TryParse(txtA.Text, out local))
                    mLastA=local;
                return mLastA;
            }
            set { txtA.Text = value.ToString("r"); }
        }
        int mLastN = 0;
        public int N
        {
            get
            {
                int local;
                // Int32.TryParse rejects decimals and values outside the int range, such as "2.5"
                // or "3000000000", so N keeps its last whole value.
                if (Int32.TryParse(txtN.Text,out local))
                    mLastN=local;
                return mLastN;
            }
            // The setter writes only the text box, so reading N back goes through the same parse.
            set { txtN.Text = value.ToString(); }
        }
        int mLastD = 0;
        public int D
        {
            get
            {
                int local;
                if (Int32.TryParse(txtD.Text, out local))
                    mLastD = local;
                return mLastD;
            }
            set { txtD.Text = value.ToString(); }
        }

        private void txtN_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsValid())
                if (GraphChanged != null) GraphChanged(this, new EventArgs());
        }

        private void txtD_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (IsValid())
                if (GraphChanged != null) GraphChanged(this, new EventArgs());
        }
        /// <summary>
        /// Check box changes notify without passing through the IsValid gate.
        /// </summary>
        private void checkBoxChanged(object sender, RoutedEventArgs e)
        {
            if (GraphChanged != null) GraphChanged(this,new EventArgs());
        }
        #region rectanglevalues
        /// <summary>
        /// Cached window bounds; each one is parsed on its own, independently of the others.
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
                if (double.TryParse(txtYTop.Text,out local))
                    mYTop=local;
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
                // Reading Value on the nullable IsChecked throws InvalidOperationException if the
                // box holds the indeterminate state.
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
            // "r" keeps full double precision in the text.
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
        /// Segment count, cached like N; it stays zero until a whole number has been parsed.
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
