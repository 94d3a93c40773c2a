using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Mathematics.Curves;
using Mathematics.Graphing;
using Mathematics.BaseClasses;
using GraphingDemonstration.Functions;
using GraphingDemonstration.DisplayControls;

namespace GraphingDemonstration
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region Private event handlers

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Create a list of all the sample items that will be displayed in the listbox
            List<GraphSample> samples = new List<GraphSample>();

            // Each sample pairs its parameter control with its drawing routine; Draw runs only
            // while that sample is selected.
            samples.Add(new GraphSample()
                {
                    Name = @"DampedSinusoid",
                    DisplayControl = new DampedSinusoidDisplay()
                    {
                        A1 = 3, Gamma1 = 0.1, Omega1 = 1, Phi1 = 0,
                        A2 = 2, Gamma2 = 0.05, Omega2 = 1.5, Phi2 = 0,
                        XLeft = 0, XRight = 30, YTop = 6, YBottom = -6,
                        GridX = 1, GridY = 1, XAxis = 0, YAxis = 0, Segments = 100
                    },
                    Draw = new Action(delegate { DisplayDampedSinusoid(); })
                });

            samples.Add(new GraphSample()
                {
                    Name = @"Lissajous Curve",
                    DisplayControl = new LissajousCurveDisplay()
                    {
                        A = 5, B = 4, N = 3, D = 2, Delta = 0.5,
                        XLeft = -6, XRight = 6, YTop = 6, YBottom = -6,
                        GridX = 1, GridY = 1, XAxis = 0, YAxis = 0, Segments = 100
                    },
                    Draw = new Action(delegate { DisplayLissajous(); })
                });

            samples.Add(new GraphSample()
                {
                    Name = @"Rose Curve",
                    Draw = new Action(delegate { DisplayRoseCurve(); }),
                    DisplayControl = new RoseCurveDisplay()
                    {
                        A = 5, N = 3, D = 1,
                        XLeft = -6, XRight = 6, YTop = 6, YBottom = -6,
                        GridX = 1, GridY = 1, XAxis = 0, YAxis = 0, Segments = 100
                    }
                });

            // Subscribe to all the display controls so that if the values are changed in the controls the graph is redisplayed
            foreach (GraphSample sample in samples)
            {
                // Samples without a control, or whose control does not implement IDisplayControl,
                // are still listed but never trigger a redraw on their own.
                if (sample.DisplayControl != null)
                {
                    IDisplayControl control = sample.DisplayControl as IDisplayControl;
                    if (control != null)
                    {
                        control.GraphChanged += new EventHandler(MainWindow_GraphChanged);
                    }
                }
            }


            //Bind the listbox to the list created above
            lstSamples.ItemsSource = samples;

            //And start off a default graph
            UpdateGraph();
            // UpdateGraph above sees no selection and only clears the display; setting the index
            // raises SelectionChanged, which loads the parameter panel and draws the first sample.
            lstSamples.SelectedIndex = 0;

        }

        private void MainWindow_GraphChanged(object sender, EventArgs e)
        {
            UpdateGraph();
        }

        #endregion Private event handlers

        /// <summary>
        /// Updates the graph by drawing the selected sample
        /// </summary>
        private void UpdateGraph()
        {
            // clear the graph
            if (gDisplay != null)
            {
                // Clear runs first so each redraw starts from an empty display and earlier grid
                // lines and curves do not pile up.
                gDisplay.Clear();
                if (lstSamples.SelectedValue != null)
                {
                    // display the graph
                    GraphSample sample = (GraphSample)lstSamples.SelectedValue;
                    if (sample.Draw != null)
                    {
                        sample.Draw();
                    }
                }
            }
        }

        #region Private event handlers

        /// <summary>
        /// A resize triggers a full redraw so the curves are rebuilt for the new size of the
        /// display.
        /// </summary>
        private void gDisplay_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // when the size of the display changes, redraw the graph
            UpdateGraph();
        }

        #endregion Private event handlers


        #region Display routines

        /// <summary>
        /// Displays the rose curve 
        /// </summary>
        public void DisplayRoseCurve()
        {
            // These routines assume the selected sample carries the matching control type; with
            // any other type, display is null and the next line throws.
            GraphSample sample = lstSamples.SelectedValue as GraphSample;
            RoseCurveDisplay display = sample.DisplayControl as RoseCurveDisplay;

            // The plot range must be set before the grid, rules and curves are added, so they are
            // placed in the new range.
            gDisplay.YTop = display.YTop;
            gDisplay.YBottom = display.YBottom;
            gDisplay.XLeft = display.XLeft;
            gDisplay.XRight = display.XRight;

            // style for the grid
            GraphStyle GridStyle = new GraphStyle() { Stroke = new SolidColorBrush(Colors.Gray), Thickness = 1 };
            // style for the axes
            GraphStyle AxesStyle = new GraphStyle() { Stroke = new SolidColorBrush(Colors.DarkGray), Thickness = 3 };
            // style for the curve
            GraphStyle CurveStyle = new GraphStyle() { Stroke = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), Thickness = 2 };

            // draw the grid and the axes if required
            if (display.IsGridVisible)
            {
                gDisplay.AddGrid(display.GridX, display.GridY, GridStyle);
            }
            if (display.AreAxesVisible)
            {
                // The vertical rule sits at x = XAxis and the horizontal rule at y = YAxis, so the
                // default axes cross at (0, 0) only when both are 0.
                gDisplay.AddVerticalRule(display.XAxis, AxesStyle);
                gDisplay.AddHorizontalRule(display.YAxis, AxesStyle);
            }

            // and finally the curve

            gDisplay.AddCyclicCurve(new Rose(display.A, display.N, display.D), 
                display.Segments, 
                CurveStyle);


        }

        /// <summary>
        /// Displays the Lissajous Curve
        /// </summary>
        private void DisplayLissajous()
        {
            GraphSample sample = lstSamples.SelectedValue as GraphSample;
            LissajousCurveDisplay display = sample.DisplayControl as LissajousCurveDisplay;

            gDisplay.YTop = display.YTop;
            gDisplay.YBottom = display.YBottom;
            gDisplay.XLeft = display.XLeft;
            gDisplay.XRight = display.XRight;

            // style for the grid
            GraphStyle GridStyle = new GraphStyle() { Stroke = new SolidColorBrush(Colors.Gray), Thickness = 1 };
            // style for the axes
            GraphStyle AxesStyle = new GraphStyle() { Stroke = new SolidColorBrush(Colors.DarkGray), Thickness = 3 };
            // style for the curve
            GraphStyle CurveStyle = new GraphStyle() { Stroke = new SolidColorBrush(Color.FromArgb(255, 255, 0, 0)), Thickness = 2 };

            // draw the grid and the axes if required
            if (display.IsGridVisible)
            {
                gDisplay.AddGrid(display.GridX, display.GridY, GridStyle);
            }
            if (display.AreAxesVisible)
            {
                gDisplay.AddVerticalRule(display.XAxis, AxesStyle);
                gDisplay.AddHorizontalRule(display.YAxis, AxesStyle);
            }

            // and finally the curve
            gDisplay.AddCyclicCurve(new Lissajous(display.A, display.B, display.N, display.D, display.Delta),
                display.Segments,
                CurveStyle);
        }

        /// <summary>
        /// Displays the damped sinusoid in the main graph display.
        /// </summary>
        private void DisplayDampedSinusoid()
        {
            GraphSample sample = lstSamples.SelectedValue as GraphSample;
            DampedSinusoidDisplay display = sample.DisplayControl as DampedSinusoidDisplay;

            gDisplay.YTop = display.YTop;
            gDisplay.YBottom = display.YBottom;
            gDisplay.XLeft = display.XLeft;
            gDisplay.XRight = display.XRight;

            // style for the grid
            GraphStyle GridStyle = new GraphStyle() { Stroke = new SolidColorBrush(Colors.Gray), Thickness = 1 };
            // style for the axes
            GraphStyle AxesStyle = new GraphStyle() { Stroke = new SolidColorBrush(Colors.DarkGray), Thickness = 3 };

            // draw the grid and the axes if required
            if (display.IsGridVisible)
            {
                gDisplay.AddGrid(display.GridX, display.GridY, GridStyle);
            }
            if (display.AreAxesVisible)
            {
                gDisplay.AddVerticalRule(display.XAxis, AxesStyle);
                gDisplay.AddHorizontalRule(display.YAxis, AxesStyle);
            }

            // style for the first sinusoid
            GraphStyle Sinusoid1Style = new GraphStyle() 
            { 
                Stroke = new SolidColorBrush(Colors.Red), 
                Thickness = 2 
            };

            // style for the second sinusoid
            GraphStyle Sinusoid2Style = new GraphStyle()
            {
                Stroke = new SolidColorBrush(Colors.Blue),
                Thickness = 2
            };

            // style for the combined sinusoid
            GraphStyle CombinedSinusoidStyle = new GraphStyle()
            {
                Stroke = new SolidColorBrush(Colors.Purple),
                Thickness = 3
            };


            // and finally the first sinusoid
            DampedSinusoid sinusoid1 = new DampedSinusoid(display.A1, display.Gamma1, display.Omega1, display.Phi1);

            if (display.IsSinusoid1Visible)
            {
                // The domain is fixed at t from 0 to 30 no matter what XLeft and XRight are, so
                // widening the range past 30 shows no more of the curve.
                gDisplay.AddFunction(sinusoid1, 0, 30, display.Segments, Sinusoid1Style);
            }


            // and the second
            DampedSinusoid sinusoid2 = new DampedSinusoid(display.A2, display.Gamma2, display.Omega2, display.Phi2);

            // Both sinusoids are built even when hidden, because the combined curve below needs
            // them.
            if (display.IsSinusoid2Visible)
            {
                gDisplay.AddFunction(sinusoid2, 0, 30, display.Segments, Sinusoid2Style);
            }

            // and finally the combined sinusoid which is the sum of them before
            FunctionBase combinedSinusoid = FunctionBase.Sum(sinusoid1, sinusoid2);

            if (display.IsCombinedSinusoidVisible)
            {
                gDisplay.AddFunction(combinedSinusoid, 0, 30, display.Segments, CombinedSinusoidStyle);
            }
        }

        #endregion Display routines

        /// <summary>
        /// The panel shows only one control at a time; the sample objects keep their controls, so
        /// values typed earlier return when a sample is selected again.
        /// </summary>
        private void lstSamples_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // get rid of all controls from the parameter panel
            dpDisplayParams.Children.Clear();

            // if there is a selected sample
            if (lstSamples.SelectedValue != null)
            {
                // get the sample as a GraphSample
                GraphSample sample = (GraphSample)lstSamples.SelectedValue;

                // if there is a display control add it to the parameter panel
                if (sample.DisplayControl != null)
                {
                    // A WPF element can have only one logical parent, so it has to be removed from
                    // the panel by the Clear above before it is added again.
                    dpDisplayParams.Children.Add(sample.DisplayControl);
                }
            }

            // update the graph
            UpdateGraph();
        }
    }
}
