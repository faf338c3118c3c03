/*
 * Builds its outline as one open arc in a StreamGeometry, computed from the two angle properties
 * and the rendered size each time WPF asks for the shape's geometry. AffectsRender on both
 * properties forces a new render when either angle changes.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace NorsaBex
{
    /// <summary>
    /// A ring segment drawn clockwise from StartAngle to EndAngle (degrees, 0 at the top),
    /// inside the control's bounds, with the Stroke and StrokeThickness of the shape.
    /// </summary>
    public class Arc : Shape
    {
        public static readonly DependencyProperty StartAngleProperty =
            DependencyProperty.Register(nameof(StartAngle), typeof(double), typeof(Arc),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty EndAngleProperty =
            DependencyProperty.Register(nameof(EndAngle), typeof(double), typeof(Arc),
                new FrameworkPropertyMetadata(0.0, FrameworkPropertyMetadataOptions.AffectsRender));

        public double StartAngle
        {
            get { return (double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public double EndAngle
        {
            get { return (double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        protected override Geometry DefiningGeometry
        {
            get
            {
                double sweep = EndAngle - StartAngle;
                // A zero, negative or NaN sweep draws nothing, rather than an arc going the other
                // way.
                if (sweep <= 0 || double.IsNaN(sweep))
                    return Geometry.Empty;
                // An arc that ends where it starts draws nothing, so a full 360 is held just short
                // of a closed circle.
                sweep = Math.Min(sweep, 359.9);

                // Half the stroke lies outside the path, so the thickness is taken off the
                // diameter: a 60 by 60 control with thickness 6 gets radius 27 around (30, 30).
                double radius = Math.Max(0, (Math.Min(RenderSize.Width, RenderSize.Height) - StrokeThickness) / 2);
                Point center = new Point(RenderSize.Width / 2, RenderSize.Height / 2);

                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext context = geometry.Open())
                {
                    context.BeginFigure(PointAt(center, radius, StartAngle), false, false);
                    // A sweep over 180 degrees needs the large-arc flag; without it the shorter
                    // arc between the same two points would be drawn.
                    context.ArcTo(PointAt(center, radius, StartAngle + sweep), new Size(radius, radius), 0,
                        sweep > 180, SweepDirection.Clockwise, true, false);
                }
                geometry.Freeze();
                return geometry;
            }
        }

        static Point PointAt(Point center, double radius, double angle)
        {
            double rad = angle * Math.PI / 180;
            // Sine for x and minus cosine for y put 0 degrees at the top and turn clockwise,
            // because y grows downward: 90 degrees lands at (center.X + radius, center.Y).
            return new Point(center.X + radius * Math.Sin(rad), center.Y - radius * Math.Cos(rad));
        }
    }
}
