/*
 * Extends the graph style with what GraphDisplay reads when placing number labels: which sides of
 * a position get a label, the number format, and the gaps between a label and its tick. Top and
 * bottom flags serve x-value labels and left and right flags serve y-value labels; by default only
 * top and right labels appear.
 */
using System.Windows;

namespace Mathematics.Graphing
{
    public class LabelStyle:GraphStyle
    {
        /// <summary>
        /// Each true flag adds its own TextBlock, so setting both top and bottom draws the value
        /// twice.
        /// </summary>
        public static DependencyProperty IsVisibleOnTopProperty =
            DependencyProperty.Register("IsVisibleOnTop", typeof(bool), typeof(LabelStyle),
            new PropertyMetadata(true));
        public bool IsVisibleOnTop
        {
            get
            {
                return (bool)this.GetValue(IsVisibleOnTopProperty);
            }
            set
            {
                this.SetValue(IsVisibleOnTopProperty, value);
            }
        }

        public static DependencyProperty IsVisibleOnBottomProperty =
            DependencyProperty.Register("IsVisibleOnBottom", typeof(bool), typeof(LabelStyle),
            new PropertyMetadata(false));
        public bool IsVisibleOnBottom
        {
            get
            {
                return (bool)this.GetValue(IsVisibleOnBottomProperty);
            }
            set
            {
                this.SetValue(IsVisibleOnBottomProperty, value);
            }
        }

        public static DependencyProperty IsVisibleOnLeftProperty =
            DependencyProperty.Register("IsVisibleOnLeft", typeof(bool), typeof(LabelStyle),
            new PropertyMetadata(false));
        public bool IsVisibleOnLeft
        {
            get
            {
                return (bool)this.GetValue(IsVisibleOnLeftProperty);
            }
            set
            {
                this.SetValue(IsVisibleOnLeftProperty, value);
            }
        }

        public static DependencyProperty IsVisibleOnRightProperty =
            DependencyProperty.Register("IsVisibleOnRight", typeof(bool), typeof(LabelStyle),
            new PropertyMetadata(true));
        public bool IsVisibleOnRight
        {
            get
            {
                return (bool)this.GetValue(IsVisibleOnRightProperty);
            }
            set
            {
                this.SetValue(IsVisibleOnRightProperty, value);
            }
        }

        /// <summary>
        /// Passed to double.ToString both for the label text and for the FormattedText that
        /// measures it, so the measured size matches the shown text.
        /// </summary>
        public static DependencyProperty FormatProperty =
            DependencyProperty.Register("Format", typeof(string), typeof(LabelStyle),
            new PropertyMetadata(""));
        public string Format
        {
            get
            {
                return (string)this.GetValue(FormatProperty);
            }
            set
            {
                this.SetValue(FormatProperty, value);
            }
        }

        /// <summary>
        /// The margins apply only to tick labels and add to Radius: a label under a tick at screen
        /// y 50 with Radius 2 and TopMargin 2 has its top at 54.
        /// </summary>
        public static DependencyProperty TopMarginProperty =
            DependencyProperty.Register("TopMargin", typeof(double), typeof(LabelStyle),
            new PropertyMetadata(2.0));
        public double TopMargin
        {
            get
            {
                return (double)this.GetValue(TopMarginProperty);
            }
            set
            {
                this.SetValue(TopMarginProperty, value);
            }
        }

        /// <summary>
        /// BottomMargin is the gap under a label placed above its point, whose bottom edge sits at
        /// point y minus Radius minus BottomMargin.
        /// </summary>
        public static DependencyProperty BottomMarginProperty =
            DependencyProperty.Register("BottomMargin", typeof(double), typeof(LabelStyle),
            new PropertyMetadata(2.0));
        public double BottomMargin
        {
            get
            {
                return (double)this.GetValue(BottomMarginProperty);
            }
            set
            {
                this.SetValue(BottomMarginProperty, value);
            }
        }
        /// <summary>
        /// With a point at screen x 100, Radius 2 and LeftMargin 2, a right-hand y label starts at
        /// 104.
        /// </summary>
        public static DependencyProperty LeftMarginProperty =
            DependencyProperty.Register("LeftMargin", typeof(double), typeof(LabelStyle),
            new PropertyMetadata(2.0));
        public double LeftMargin
        {
            get
            {
                return (double)this.GetValue(LeftMarginProperty);
            }
            set
            {
                this.SetValue(LeftMarginProperty, value);
            }
        }

        /// <summary>
        /// In the same case a left-hand label ends at 96, its left edge found by also subtracting
        /// the measured label width.
        /// </summary>
        public static DependencyProperty RightMarginProperty =
            DependencyProperty.Register("RightMargin", typeof(double), typeof(LabelStyle),
            new PropertyMetadata(2.0));
        public double RightMargin
        {
            get
            {
                return (double)this.GetValue(RightMarginProperty);
            }
            set
            {
                this.SetValue(RightMarginProperty, value);
            }
        }
    }
}
