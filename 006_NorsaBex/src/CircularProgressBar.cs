/*
 * Shows a 60 by 60 white ring that covers 270 degrees with stroke 6, and spins it one full turn
 * per second, starting in the constructor and repeating without end.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace NorsaBex
{
    /// <summary>
    /// A busy indicator: a three-quarter ring that turns for as long as the control is shown.
    /// </summary>
    public class CircularProgressBar : UserControl
    {
        public CircularProgressBar()
        {
            Width = Height = 60;

            // The ring's render origin of (0.5, 0.5) makes this rotation turn about its middle
            // rather than its top-left corner.
            RotateTransform rotate = new RotateTransform();
            Arc ring = new Arc
            {
                StartAngle = 0,
                EndAngle = 270,
                Stroke = Brushes.White,
                StrokeThickness = 6,
                RenderTransformOrigin = new Point(0.5, 0.5),
                RenderTransform = rotate
            };
            Content = ring;

            rotate.BeginAnimation(RotateTransform.AngleProperty,
                new DoubleAnimation(0, 360, TimeSpan.FromSeconds(1)) { RepeatBehavior = RepeatBehavior.Forever });
        }
    }
}
