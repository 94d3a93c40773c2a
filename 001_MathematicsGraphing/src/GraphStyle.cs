/*
 * Holds the drawing settings that GraphDisplay copies onto each shape it adds: Stroke and
 * Thickness give the outline, Fill the interior, and Radius the half-size of points and
 * half-length of ticks, with unset values falling back to the registered defaults.
 */
using System.Windows;
using System.Windows.Media;

namespace Mathematics.Graphing
{
    public class GraphStyle:DependencyObject
    {
        /// <summary>
        /// Radius defaults to 2.0, so a point is drawn as a 4-unit circle and a tick reaches 2
        /// units either side of its position.
        /// </summary>
        public static DependencyProperty RadiusProperty =
            DependencyProperty.Register("Radius", typeof(double), typeof(GraphStyle), new PropertyMetadata(2.0));
        public double Radius
        {
            get
            {
                return (double)this.GetValue(RadiusProperty);
            }
            set
            {
                this.SetValue(RadiusProperty, value);
            }
        }

        public static DependencyProperty ThicknessProperty =
            DependencyProperty.Register("Thickness", typeof(double), typeof(GraphStyle), new PropertyMetadata(1.0));
        public double Thickness
        {
            get
            {
                return (double)this.GetValue(ThicknessProperty);
            }
            set
            {
                this.SetValue(ThicknessProperty, value);
            }
        }

        /// <summary>
        /// The default gray brush is one object held in the metadata, so every style that never
        /// sets Stroke returns that same instance.
        /// </summary>
        public static DependencyProperty StrokeProperty =
            DependencyProperty.Register("Stroke", typeof(System.Windows.Media.Brush), typeof(GraphStyle),
            new PropertyMetadata(new SolidColorBrush(System.Windows.Media.Colors.Gray))); //Default color
        public Brush Stroke
        {
            get
            {
                return (Brush)this.GetValue(StrokeProperty);
            }
            set
            {
                this.SetValue(StrokeProperty, value);
            }
        }

        /// <summary>
        /// A null Fill leaves shapes unfilled, so curves and points draw as outlines only.
        /// </summary>
        public static DependencyProperty FillProperty =
            DependencyProperty.Register("Fill", typeof(System.Windows.Media.Brush), typeof(GraphStyle),
            new PropertyMetadata(null));
        public Brush Fill
        {
            get
            {
                return (Brush)this.GetValue(FillProperty);
            }
            set
            {
                this.SetValue(FillProperty, value);
            }
        }
    }
}
