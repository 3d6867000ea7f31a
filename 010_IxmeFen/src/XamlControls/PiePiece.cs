/*
 * Draws one slice of a pie or ring chart as a WPF shape; PieSliceInfo carries an item, its value
 * and its push-out for code that builds slices. All geometry properties re-measure and re-render
 * when changed. DefiningGeometry turns angles into points with PolarVector and traces one closed,
 * filled figure: from the inner start out to the outer arc, clockwise along it, in to the inner
 * arc, and counterclockwise back to the start.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace IxmeFen.WpfControls
{
    /// <summary>One item of a pie chart: the item, its value and how far its slice is pushed out.</summary>
    public struct PieSliceInfo
    {
        public object DataItem { get; set; }
        public double DataValue { get; set; }
        public double PushOutValue { get; set; }
    }
}

namespace IxmeFen.XamlControls
{
    /// <summary>
    /// A wedge of a pie (a ring sector when InnerRadius is above 0) around (CentreX, CentreY):
    /// WedgeAngle degrees starting at RotationAngle, clockwise from twelve o'clock, moved
    /// PushOut away from the centre along its middle.
    /// </summary>
    public class PiePiece : Shape
    {
        /// <summary>
        /// Shared metadata for the shape's geometry properties: each starts at the given default
        /// and forces a new measure and render on change.
        /// </summary>
        private static FrameworkPropertyMetadata Geo(double value) => new FrameworkPropertyMetadata(value, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.AffectsMeasure);

        public static readonly DependencyProperty RadiusProperty = DependencyProperty.Register("Radius", typeof(double), typeof(PiePiece), Geo(0.0));
        public static readonly DependencyProperty InnerRadiusProperty = DependencyProperty.Register("InnerRadius", typeof(double), typeof(PiePiece), Geo(0.0));
        public static readonly DependencyProperty CentreXProperty = DependencyProperty.Register("CentreX", typeof(double), typeof(PiePiece), Geo(0.0));
        public static readonly DependencyProperty CentreYProperty = DependencyProperty.Register("CentreY", typeof(double), typeof(PiePiece), Geo(0.0));
        public static readonly DependencyProperty PushOutProperty = DependencyProperty.Register("PushOut", typeof(double), typeof(PiePiece), Geo(0.0));
        public static readonly DependencyProperty WedgeAngleProperty = DependencyProperty.Register("WedgeAngle", typeof(double), typeof(PiePiece), Geo(0.0));
        public static readonly DependencyProperty RotationAngleProperty = DependencyProperty.Register("RotationAngle", typeof(double), typeof(PiePiece), Geo(0.0));
        /// <summary>
        /// PieceValue uses plain metadata, so changing it does not redraw the slice.
        /// </summary>
        public static readonly DependencyProperty PieceValueProperty = DependencyProperty.Register("PieceValue", typeof(double), typeof(PiePiece), new PropertyMetadata(0.0));

        public double Radius { get => (double)GetValue(RadiusProperty); set => SetValue(RadiusProperty, value); }
        public double InnerRadius { get => (double)GetValue(InnerRadiusProperty); set => SetValue(InnerRadiusProperty, value); }
        public double CentreX { get => (double)GetValue(CentreXProperty); set => SetValue(CentreXProperty, value); }
        public double CentreY { get => (double)GetValue(CentreYProperty); set => SetValue(CentreYProperty, value); }
        public double PushOut { get => (double)GetValue(PushOutProperty); set => SetValue(PushOutProperty, value); }
        public double WedgeAngle { get => (double)GetValue(WedgeAngleProperty); set => SetValue(WedgeAngleProperty, value); }
        public double RotationAngle { get => (double)GetValue(RotationAngleProperty); set => SetValue(RotationAngleProperty, value); }
        public double PieceValue { get => (double)GetValue(PieceValueProperty); set => SetValue(PieceValueProperty, value); }

        protected override Geometry DefiningGeometry
        {
            get
            {
                var geometry = new StreamGeometry { FillRule = FillRule.EvenOdd };
                using (StreamGeometryContext ctx = geometry.Open())
                {
                    // A full circle cannot be one arc; it is drawn just short of 360 degrees.
                    double wedge = Math.Min(WedgeAngle, 359.999);
                    // The push-out follows the slice's bisector. With RotationAngle 0, WedgeAngle
                    // 90 and PushOut 10, mid is 45 and a centre at (100,100) moves to about
                    // (107.07,92.93).
                    double mid = RotationAngle + wedge / 2;
                    Point centre = new Point(CentreX, CentreY) + PolarVector(mid, PushOut);
                    // Continuing that example with Radius 100, outerStart is (107.07,-7.07),
                    // straight up, and outerEnd is (207.07,92.93), to the right.
                    Point outerStart = centre + PolarVector(RotationAngle, Radius);
                    Point outerEnd = centre + PolarVector(RotationAngle + wedge, Radius);
                    Point innerStart = centre + PolarVector(RotationAngle, InnerRadius);
                    Point innerEnd = centre + PolarVector(RotationAngle + wedge, InnerRadius);
                    // ArcTo needs the large-arc flag beyond 180 degrees, or it would take the
                    // short way between the same two points.
                    bool isLarge = wedge > 180.0;

                    // With InnerRadius 0 both inner points equal the centre and the closing arc
                    // has zero size, which gives a plain pie wedge instead of a ring sector.
                    ctx.BeginFigure(innerStart, true, true);
                    ctx.LineTo(outerStart, true, true);
                    ctx.ArcTo(outerEnd, new Size(Radius, Radius), 0, isLarge, SweepDirection.Clockwise, true, true);
                    ctx.LineTo(innerEnd, true, true);
                    ctx.ArcTo(innerStart, new Size(InnerRadius, InnerRadius), 0, isLarge, SweepDirection.Counterclockwise, true, true);
                }
                // The geometry is rebuilt on each read and frozen, so it can no longer be changed
                // and WPF can use it without tracking changes.
                geometry.Freeze();
                return geometry;
            }
        }

        /// <summary>
        /// Angle 0 points up, (0,-length), and 90 points right, (length,0); screen y grows
        /// downward, so the y part is negated and angles run clockwise.
        /// </summary>
        private static Vector PolarVector(double angle, double length)
        {
            double rad = angle * Math.PI / 180.0;
            return new Vector(Math.Sin(rad) * length, -Math.Cos(rad) * length);
        }
    }
}
