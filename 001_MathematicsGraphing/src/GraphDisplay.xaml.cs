using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;
using System.Globalization;
using System.Windows;
using Mathematics.BaseClasses;
using System.Diagnostics;

namespace Mathematics.Graphing
{
    /// <summary>
    /// Represents a graph window, to display curve, functions, and tickmarks in a coordinate system
    /// </summary>
    public partial class GraphDisplay : UserControl
    {
        //Defines the scale and shift properties for where the points actually display onscreen
        private Function mXTransform; //converts orginal domain in graph terms to screen coordinates in a graph
        private Function mYTransform; //converts original range in graph terms to screen coordinates in a graph

        // UI navigational proeprties
        public double YTop { get; set; }
        /// <summary>
        /// YTop, YBottom, XLeft and XRight bound the visible area in graph units. All of them
        /// default to 0, so they must be set before drawing or the transforms divide by zero.
        /// </summary>
        public double YBottom { get; set; }
        public double XLeft { get; set; }
        public double XRight { get; set; }

        public double GraphHeight { get; set; }
        public double GraphWidth { get; set; }


        private Point mOrigin = new Point(0, 0);
        public Point Origin
        {
            get { return mOrigin; }
            set { mOrigin = value; }
        }


        /// <summary>
        /// Creates a graph display with default mappings, and with a yaxis at the bottom of the display
        /// </summary>
        public GraphDisplay()
        {
            // Maps XLeft to 0 and XRight to the canvas width. With width 400, XLeft -10 and XRight
            // 10, the scale is 20 pixels per unit and x = 0 lands at 200. The lambdas read the
            // size and bounds on every call. Before layout, ActualWidth is 0 and every x maps to
            // 0.
            mXTransform = new Function((x) => (this.DisplayCanvas.ActualWidth / (XRight - XLeft))*(x-XLeft),
                                       (x) => this.DisplayCanvas.ActualWidth / (XRight - XLeft));
            // Maps YTop to 0 and YBottom to the canvas height. When YTop is above YBottom the
            // scale is negative, so larger y is drawn higher. With height 300, YTop 5 and YBottom
            // -5, the scale is -30 and y = 0 lands at 150.
            mYTransform = new Function((y) => (this.DisplayCanvas.ActualHeight / (YBottom - YTop)) * (y-YTop),
                                       (y) => this.DisplayCanvas.ActualHeight / (YBottom - YTop));

            // The transforms only touch DisplayCanvas when invoked. Creating them before this line
            // works as long as none is called before it.
            InitializeComponent();
        }


        /// <summary>
        /// Clears out the Canvas, removing all curves, lines, points, etc from the display.
        /// </summary>
        public void Clear()
        {
            // Removes every shape and label. The bounds and transforms stay as they are.
            DisplayCanvas.Children.Clear();
        }


        /// <summary>
        /// The x-axis / x-distance conversion value
        /// </summary>
        private double XScale
        {
            get
            {
                // Pixels per x unit, equal to the x transform's derivative.
                return DisplayCanvas.ActualWidth / (XRight - XLeft);
            }
        }


        /// <summary>
        /// The Y-axis / Y-distance conversion value
        /// </summary>
        private double YScale
        {
            get
            {
                // Pixels per y unit, positive when YTop is greater than YBottom.
                return DisplayCanvas.ActualHeight / (YTop - YBottom);
            }
        }


        /// <summary>
        /// Outputs a quadratic approximation geometry to the given transformed function.
        /// </summary>
        private PathGeometry QuadraticBezierGeometry(TransformedFunction tf, double start, double end, int segments)
        {
            // Each segment gets one control point, placed where the tangents at its two ends meet.
            // All values and slopes are in screen units.
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(tf.Input(start), tf.Value(start));
            figure.IsClosed = false;

            Func<double, double> v = tf.Value;
            Func<double, double> d = tf.Derivative;

            // Segment bounds are recomputed from n rather than summed, so rounding does not
            // accumulate. With zero or negative segments the figure holds only its start point.
            for (int n = 0; n < segments; n++)
            {
                double start_n = n * (end - start) / segments + start;
                double input_n = tf.Input(start_n);

                double end_n = (n + 1) * (end - start) / segments + start;
                double input_n1 = tf.Input(end_n);

                // Equal end slopes, as on a straight line, give parallel tangents with no meeting
                // point. Only debug builds check this; otherwise the control point becomes
                // infinite or NaN.
                double denom = d(end_n) - d(start_n);
                Debug.Assert( ! (denom == 0));

                // This is the screen x where v0 + d0(X - x0) = v1 + d1(X - x1). For f(x) = x² on
                // [0, 1] with identity transforms, it is (0 - 1 - 0 + 2) / 2 = 0.5.
                double cp1x = v(start_n) - v(end_n) - input_n * d(start_n) + input_n1 * d(end_n);
                cp1x /= denom;

                // Height of the first tangent at that x, v0 + d0(X - x0), rearranged over the same
                // denominator. The x² example gives 0, so the control point is (0.5, 0).
                double cp1y = v(end_n) * d(start_n) - (v(start_n) + (input_n1 - input_n) * d(start_n)) * d(end_n);
                cp1y /= -denom;

                Point cp1 = new Point(cp1x, cp1y);
                Point e = new Point(input_n1, v(end_n));

                QuadraticBezierSegment s = new QuadraticBezierSegment(cp1, e, true);
                figure.Segments.Add(s);
            }

            PathGeometry pg = new PathGeometry();
            pg.Figures.Add(figure);

            return pg;
        }


        /// <summary>
        /// Provides a Cubic bezier approximation of the transformed function.
        /// </summary>
        private PathGeometry BezierGeometry(TransformedFunction tf, double start, double end, int segments)
        {
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(tf.Input(start), tf.Value(start));
            figure.IsClosed = false;
                                   
            for (int n = 0; n < segments; n++)
            {
                double start_n = n * (end - start) / segments + start;
                double input_n = tf.Input(start_n);

                double end_n = (n + 1) * (end - start) / segments + start;
                double input_n1 = tf.Input(end_n);

                // Cubic Hermite form. The control points sit a third of the way along the segment
                // in screen x, on the tangent at each end: v0 + d0·Δ/3 and v1 - d1·Δ/3. For x² on
                // [0, 1] with identity transforms they are (1/3, 0) and (2/3, 1/3), which
                // reproduce the parabola exactly.
                Point cp1 = new Point((2*input_n+input_n1)/3, (3*tf.Value(start_n)-input_n*tf.Derivative(start_n)+input_n1*tf.Derivative(start_n))/3);
                Point cp2 = new Point((2 * input_n1 + input_n) / 3, (3 * tf.Value(end_n) + input_n * tf.Derivative(end_n) - input_n1 * tf.Derivative(end_n)) / 3);

                Point e = new Point(input_n1, tf.Value(end_n));

                BezierSegment s = new BezierSegment(cp1, cp2, e, true);
                figure.Segments.Add(s);
            }


            PathGeometry pg = new PathGeometry();
            pg.Figures.Add(figure);

            return pg;

        }


        /// <summary>
        /// Converts a Transformed Curve, with a start and end, into a Bezier approximation.
        /// </summary>
        private PathGeometry BezierGeometry(TransformedCurve tc, double start, double end, int segments)
        {
            PathFigure figure = new PathFigure();
            figure.StartPoint = new Point(tc.X(start), tc.Y(start));
            figure.IsClosed = false;

            // Breakpoints are pushed from the last one down, so the start is on top. Pop yields a
            // segment's start and Peek its end without removing it, so that end becomes the next
            // start. segments + 1 values are pushed and one is left over.
            Stack<double> remainingBreakpoints = new Stack<double>();
            for (int i = segments; i >= 0; i--)
            {
                remainingBreakpoints.Push(i * (end-start) / segments + start);
            }

            for (int n = 0; n < segments; n++ )
            {
                //per curve point, the left and right characteristic curve
                double start_n = remainingBreakpoints.Pop();
                double end_n = remainingBreakpoints.Peek();

                BezierBuilder bb = new BezierBuilder(tc, start_n, end_n);
                // When the single-segment builder is not stable, the adjusting builder writes its
                // own segments into the figure instead.
                if (bb.IsStable)
                    figure.Segments.Add(bb.BezierSegment);
                else
                {
                    AjustingBezierBuilder ab = new AjustingBezierBuilder(tc, start_n, end_n);
                    ab.AddTo(figure);
                }
            }

            PathGeometry pg = new PathGeometry();
            pg.Figures.Add(figure);

            return pg;
        }


        /// <summary>
        /// Adds a curve to the display window, by transforming it into a coordinate system, and then converting it to a Bezier-like approximation
        /// </summary>
        public void AddCurve(CurveBase c, double start, double end, int segments, GraphStyle style)
        {
            // Geometry is computed once, from the canvas size and bounds at this moment. Later
            // resizing or changes to the bounds do not move shapes already added.
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            TransformedCurve tc = new TransformedCurve(c, mXTransform, mYTransform);
            p.Data = BezierGeometry(tc,start,end,segments);

            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
        }

        
        /// <summary>
        /// Adds a point to the display
        /// </summary>
        public void AddPoint(System.Windows.Point p, GraphStyle style)
        {
            // The ellipse is 2·Radius across and shifted by Radius so its centre lies on the
            // point. Radius 2 at screen (100, 50) gives Left 98 and Top 48.
            Ellipse e = new Ellipse();
            e.Height = style.Radius * 2;
            e.Width = style.Radius * 2;
            e.Stroke = style.Stroke;
            e.Fill = style.Fill;
            e.StrokeThickness = style.Thickness;


            DisplayCanvas.Children.Add(e);

            double top=0, left=0;

            top = mYTransform.Value(p.Y) - style.Radius;
            left = mXTransform.Value(p.X) - style.Radius;

            e.SetValue(Canvas.LeftProperty, left);
            e.SetValue(Canvas.TopProperty, top);
        }


        /// <summary>
        /// Adds a tick label (a y value) to the left and/or right of the given point
        /// </summary>
        public void AddHorizontalTickLabel(double x, double y, LabelStyle style)
        {
            // Used only to measure the text so it can be offset from the point. It uses the
            // control's font family and size, and the TextBlock draws the text.
            FormattedText label = new FormattedText(y.ToString(style.Format), CultureInfo.GetCultureInfo("en-us"),
                                            FlowDirection.LeftToRight, new Typeface(this.FontFamily.Source), this.FontSize,
                                            style.Fill);
            if (style.IsVisibleOnLeft)
            {
                TextBlock t = new TextBlock();
                t.Text = y.ToString(style.Format);
                // Copying the control's background lets the label cover lines beneath it when a
                // background is set.
                t.Background = this.Background;

                // The label's right edge ends Radius + RightMargin to the left of the point, and
                // the text is centred vertically. A point at 100 with width 30, Radius 2 and
                // margin 2 gives Left 66.
                t.SetValue(Canvas.LeftProperty, this.mXTransform.Value(x) - label.Width - style.Radius - style.RightMargin);
                t.SetValue(Canvas.TopProperty, this.mYTransform.Value(y) - label.Height / 2);
                DisplayCanvas.Children.Add(t);

            }
            if (style.IsVisibleOnRight)
            {
                TextBlock t = new TextBlock();
                t.Text = y.ToString(style.Format);
                t.Background = this.Background;

                // The label starts Radius + LeftMargin to the right of the point.
                t.SetValue(Canvas.LeftProperty, this.mXTransform.Value(x) + style.Radius + style.LeftMargin);
                t.SetValue(Canvas.TopProperty, this.mYTransform.Value(y) - label.Height / 2);
                DisplayCanvas.Children.Add(t);
            }



            
        }


        /// <summary>
        /// Adds points to the grpah
        /// </summary>
        public void AddPoints(List<System.Windows.Point> points, GraphStyle style)
        {
            foreach (System.Windows.Point p in points)
            {
                AddPoint(p, style);
            }
        }

        
        /// <summary>
        /// Adds a curve to the graph, which is cyclic, using a curve that defines its own start to end.
        /// </summary>
        public void AddCyclicCurve(CyclicCurveBase c, int segments, GraphStyle style)
        {
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            TransformedCurve tc = new TransformedCurve(c, mXTransform, mYTransform);
            p.Data = BezierGeometry(tc,c.CycleStart, c.CycleEnd,segments);

            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
        }

        
        /// <summary>
        /// Adds a function to the graph, with a given start and end.  Converts this function to a cubic bezier approximation.
        /// </summary>
        public void AddFunction(FunctionBase f, double start, double end, int segments, GraphStyle style)
        {
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            TransformedFunction tf = new TransformedFunction(f, mXTransform, mYTransform);
            p.Data = BezierGeometry(tf, start, end,segments);

            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
        }


        /// <summary>
        /// Adds a series of horizontal ticks to the graph, with a fixed spacing, given the current viewport range.
        /// </summary>
        public void AddSpacedHorizontalTicks(double x, double spacing, GraphStyle style)
        {
            // Walks the whole multiples of spacing that lie between both bounds, from the smaller
            // to the larger, so either orientation works. YTop 5, YBottom -5 and spacing 2 give
            // indices -2 to 2, placing ticks at -4 to 4. Spacing must be nonzero.
            double upperYTick = YTop / spacing;
            double lowerYTick = YBottom / spacing;

            for (int y = (int)Math.Ceiling(Math.Min(upperYTick, lowerYTick)); y <= Math.Max(upperYTick, lowerYTick); y++)
            {
                AddHorizontalTick(x, y * spacing, style);
            }
        }


        /// <summary>
        /// Adds a series of vertical tick marks to the grpah
        /// </summary>
        public void AddSpacedVerticalTicks(double y, double spacing, GraphStyle style)
        {
            // Same index scheme as the horizontal ticks, applied to XLeft and XRight.
            double leftXTick = XLeft / spacing;
            double rightXTick = XRight / spacing;

            for (int x = (int)Math.Ceiling(Math.Min(leftXTick, rightXTick)); x <= Math.Max(leftXTick, rightXTick); x++)
            {
                AddVerticalTick(x * spacing, y, style);
            }
        }


        /// <summary>
        /// Adds a vertical lable (an x value) at the top and/or bottom of the display, at the specified point x
        /// </summary>
        public void AddVerticalLabel(double x, LabelStyle style)
        {
            
            // Top labels get no Canvas.Top, so they sit at the top edge of the canvas. Both top
            // and bottom labels are centred on x.
            FormattedText label = new FormattedText(x.ToString(style.Format), CultureInfo.GetCultureInfo("en-us"),
                                            FlowDirection.LeftToRight, new Typeface(this.FontFamily.Source), this.FontSize,
                                            style.Fill);
            if (style.IsVisibleOnTop)
            {
                TextBlock t = new TextBlock();
                t.Text = x.ToString(style.Format);
                t.Background = this.Background;

                t.SetValue(Canvas.LeftProperty, this.mXTransform.Value(x) - label.Width / 2);
                DisplayCanvas.Children.Add(t);

            }
            if (style.IsVisibleOnBottom)
            {
                TextBlock t = new TextBlock();
                t.Text = x.ToString(style.Format);
                t.Background = this.Background;

                t.SetValue(Canvas.LeftProperty, this.mXTransform.Value(x) - label.Width / 2);
                // Flush with the bottom edge of the canvas.
                t.SetValue(Canvas.TopProperty, this.DisplayCanvas.ActualHeight - label.Height);
                DisplayCanvas.Children.Add(t);
            }

            
        }


        /// <summary>
        /// Adds a tick label (an x value) above and/or below the given point, along the X-axis.
        /// </summary>
        public void AddVerticalTickLabel(double x, double y, LabelStyle style)
        {
            FormattedText label = new FormattedText(x.ToString(style.Format), CultureInfo.GetCultureInfo("en-us"),
                                            FlowDirection.LeftToRight, new Typeface(this.FontFamily.Source), this.FontSize,
                                            style.Fill);
            if (style.IsVisibleOnTop)
            {
                TextBlock t = new TextBlock();
                t.Text = x.ToString(style.Format);
                t.Background = this.Background;

                t.SetValue(Canvas.LeftProperty, this.mXTransform.Value(x) - label.Width / 2);
                // The label's bottom edge sits Radius + BottomMargin above the point.
                t.SetValue(Canvas.TopProperty, this.mYTransform.Value(y) - label.Height - style.Radius - style.BottomMargin);
                DisplayCanvas.Children.Add(t);

            }
            if (style.IsVisibleOnBottom)
            {
                TextBlock t = new TextBlock();
                t.Text = x.ToString(style.Format);
                t.Background = this.Background;

                t.SetValue(Canvas.LeftProperty, this.mXTransform.Value(x) - label.Width / 2);
                // The label's top edge sits Radius + TopMargin below the point.
                t.SetValue(Canvas.TopProperty, this.mYTransform.Value(y) + style.Radius + style.TopMargin);
                DisplayCanvas.Children.Add(t);
            }

        }



        /// <summary>
        /// Adds a vertical rule to the graph (I.e. parallel with Y axis), at a given x value
        /// </summary>
        /// <param name="x"></param>
        /// <param name="style"></param>
        public void AddVerticalRule(double x, GraphStyle style)
        {
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            LineGeometry l = new LineGeometry();


            // Spans the full canvas height as measured now. It does not stretch if the canvas
            // grows.
            l.StartPoint = new System.Windows.Point(mXTransform.Value(x), 0);
            l.EndPoint = new System.Windows.Point(mXTransform.Value(x), DisplayCanvas.ActualHeight);

            p.Data = l;

            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
        }


        /// <summary>
        /// Adds a horizontal rule to the graph window (i.e. parallel with x axis, used in graphs), at a y value
        /// </summary>
        public void AddHorizontalRule(double y, GraphStyle style)
        {
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            LineGeometry l = new LineGeometry();


            // Spans the full canvas width as measured now.
            l.StartPoint = new System.Windows.Point(0, mYTransform.Value(y));
            l.EndPoint = new System.Windows.Point(DisplayCanvas.ActualWidth, mYTransform.Value(y));

            p.Data = l;

            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
        }


        /// <summary>
        /// Adds a horizonal label to the form (For example, a Y value) to ether the left or right side.
        /// </summary>
        public void AddHorizontalLabel(double y, LabelStyle style)
        {
           
            FormattedText label = new FormattedText(y.ToString(style.Format), CultureInfo.GetCultureInfo("en-us"),
                                            FlowDirection.LeftToRight, new Typeface(this.FontFamily.Source), this.FontSize,
                                            style.Fill);
            // Left labels get no Canvas.Left, so they sit at the left edge of the canvas.
            if (style.IsVisibleOnLeft)
            {
                TextBlock t = new TextBlock();
                t.Text = y.ToString(style.Format);
                t.Background = this.Background;

                t.SetValue(Canvas.TopProperty, this.mYTransform.Value(y) - label.Height / 2);
                DisplayCanvas.Children.Add(t);

            }
            if (style.IsVisibleOnRight)
            {
                TextBlock t = new TextBlock();
                t.Text = y.ToString(style.Format);
                t.Background = this.Background;

                // Flush with the right edge of the canvas.
                t.SetValue(Canvas.LeftProperty, this.DisplayCanvas.ActualWidth - label.Width);
                t.SetValue(Canvas.TopProperty, this.mYTransform.Value(y) - label.Height / 2);
                DisplayCanvas.Children.Add(t);
            }


        }


        /// <summary>
        /// Adds a grid to the graph window, consisting of horizontal and vertical rules, at a specified x and y increments.
        /// </summary>
        public void AddGrid(double x, double y, GraphStyle style)
        {
            // Rule positions follow the same index scheme as the spaced ticks, so every rule lies
            // within the bounds. Here x and y are spacings and must be nonzero.
            double upperYTick = YTop / y;
            double lowerYTick = YBottom / y;

            for (int t = (int)Math.Ceiling(Math.Min(upperYTick, lowerYTick)); t <= Math.Max(upperYTick, lowerYTick); t++)
            {
                AddHorizontalRule(t * y, style);
            }

            double leftXTick = XLeft / x;
            double rightXTick = XRight / x;

            for (int t = (int)Math.Ceiling(Math.Min(leftXTick, rightXTick)); t <= Math.Max(leftXTick, rightXTick); t++)
            {
                AddVerticalRule(t * x, style);
            }
        }


        /// <summary>
        /// Adds a grid, which consists of hortizontal and vertical rules, at a specified distance apart
        /// </summary>
        public void AddGrid(double d, GraphStyle style)
        {
            AddGrid(d, d, style);
        }


        /// <summary>
        /// Creates a vertical tick mark at the given point, extending the radius above and below.
        /// </summary>
        public void AddVerticalTick(double x, double y, GraphStyle style)
        {
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            LineGeometry l = new LineGeometry();
            
            
            // Tick length is 2·Radius screen units, centred on the point.
            l.StartPoint = new System.Windows.Point(mXTransform.Value(x), mYTransform.Value(y)-style.Radius);
            l.EndPoint = new System.Windows.Point(mXTransform.Value(x), mYTransform.Value(y)+style.Radius);

            p.Data = l;
            
            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
            
        }


        /// <summary>
        /// Creates a horizontal tick mark at the given point, extending the radius to the left and to the right.
        /// </summary>
        public void AddHorizontalTick(double x, double y, GraphStyle style)
        {
            System.Windows.Shapes.Path p = new System.Windows.Shapes.Path();
            LineGeometry l = new LineGeometry();


            l.StartPoint = new System.Windows.Point(mXTransform.Value(x) - style.Radius, mYTransform.Value(y));
            l.EndPoint = new System.Windows.Point(mXTransform.Value(x) + style.Radius, mYTransform.Value(y));

            p.Data = l;

            p.Fill = style.Fill;
            p.Stroke = style.Stroke;
            p.StrokeThickness = style.Thickness;
            DisplayCanvas.Children.Add(p);
        
        }
    }
}
