/*
 * Draws a spinner of nine dots on a circle and turns it while the control is visible. When the
 * control loads, the dots are laid out at 36-degree spacing. A dispatcher timer then adds 36
 * degrees to SpinnerRotate on each tick, so the pattern moves one dot slot at a time. Visibility
 * changes start and stop the timer, and unloading stops it. The dependency properties carry text,
 * visibility and size values for binding, with no change callbacks.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace GUI.View
{
    public partial class Dotted_Progress_Bar : UserControl
    {

        /// <summary>
        /// Runs at ContextIdle priority, so ticks are handled only after input and rendering work
        /// already queued on the dispatcher. Start and Stop share it.
        /// </summary>
        readonly DispatcherTimer animationTimer;

        public static DependencyProperty ProgressBarHeightWidthProperty = DependencyProperty.Register("ProgressBarHeightWidth", typeof(Double), typeof(Dotted_Progress_Bar));
        public double ProgressBarHeightWidth
        {
            get { return (double)GetValue(ProgressBarHeightWidthProperty); }
            set { SetValue(ProgressBarHeightWidthProperty, value); }
        }

        public static DependencyProperty ProgressBarTextProperty = DependencyProperty.Register("ProgressBarText", typeof(String), typeof(Dotted_Progress_Bar));
        public string ProgressBarText
        {
            get { return (string)GetValue(ProgressBarTextProperty); }
            set { SetValue(ProgressBarTextProperty, value); }
        }

        public static DependencyProperty ProgressBarTextVisibilityProperty = DependencyProperty.Register("ProgressBarTextVisibility", typeof(Visibility), typeof(Dotted_Progress_Bar));
        public Visibility ProgressBarTextVisibility
        {
            get { return (Visibility)GetValue(ProgressBarTextVisibilityProperty); }
            set { SetValue(ProgressBarTextVisibilityProperty, value); }
        }

        public static DependencyProperty ProgressPercentageTextProperty = DependencyProperty.Register("ProgressPercentageText", typeof(String), typeof(Dotted_Progress_Bar));
        public string ProgressPercentageText
        {
            get { return (string)GetValue(ProgressPercentageTextProperty); }
            set { SetValue(ProgressPercentageTextProperty, value); }
        }

        public static DependencyProperty ProgressPercentageTextVisibilityProperty = DependencyProperty.Register("ProgressPercentageTextVisibility", typeof(Visibility), typeof(Dotted_Progress_Bar));
        public Visibility ProgressPercentageTextVisibility
        {
            get { return (Visibility)GetValue(ProgressPercentageTextVisibilityProperty); }
            set { SetValue(ProgressPercentageTextVisibilityProperty, value); }
        }

        public Dotted_Progress_Bar()
        {
            this.InitializeComponent();

            animationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, Dispatcher);
            // At 130 ms per tick and 36 degrees per step, a full turn takes ten ticks, about 1.3
            // seconds.
            animationTimer.Interval = new TimeSpan(0, 0, 0, 0, 130);
        }

        void Start()
        {
            // Clears any application-wide cursor override, so each element's own cursor applies
            // again.
            System.Windows.Input.Mouse.OverrideCursor = null;
            // Each Start adds one subscription and each Stop removes one, so calls must alternate
            // to keep a single 36-degree step per tick.
            animationTimer.Tick += HandleAnimationTick;
            animationTimer.Start();
        }

        void Stop()
        {
            animationTimer.Stop();
            System.Windows.Input.Mouse.OverrideCursor = null;
            animationTimer.Tick -= HandleAnimationTick;
        }

        void HandleAnimationTick(object sender, EventArgs e)
        {
            // The modulo keeps the angle between 0 and 324: 324 + 36 = 360 wraps to 0.
            SpinnerRotate.Angle = (SpinnerRotate.Angle + 36) % 360;
        }

        void HandleLoaded(object sender, RoutedEventArgs e)
        {
            const double offset = Math.PI;
            // The circle has ten slots of 2π/10 (36 degrees) but only nine dots, so one slot stays
            // empty. An offset of π puts C0 at the top.
            const double step = Math.PI * 2 / 10.0;

            SetPosition(C0, offset, 0, step);
            SetPosition(C1, offset, 1, step);
            SetPosition(C2, offset, 2, step);
            SetPosition(C3, offset, 3, step);
            SetPosition(C4, offset, 4, step);
            SetPosition(C5, offset, 5, step);
            SetPosition(C6, offset, 6, step);
            SetPosition(C7, offset, 7, step);
            SetPosition(C8, offset, 8, step);
        }

        void SetPosition(Ellipse ellipse, double offset, double posOffSet, double step)
        {
            // Places the ellipse on a circle of radius 50 centred at (50,50), with sine driving x
            // and cosine driving y. For C1, the angle π + 0.628 gives Left ≈ 20.6 and Top ≈ 9.5.
            ellipse.SetValue(Canvas.LeftProperty, 50 + Math.Sin(offset + posOffSet * step) * 50);
            ellipse.SetValue(Canvas.TopProperty, 50 + Math.Cos(offset + posOffSet * step) * 50);
        }

        void HandleUnloaded(object sender, RoutedEventArgs e)
        {
            // Stops the timer so it no longer ticks once the control is unloaded.
            Stop();
        }

        void HandleVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // For a visibility change the new value is a boxed bool, and the cast chooses between
            // Start and Stop.
            bool visible = (bool)e.NewValue;

            if (visible)
                Start();
            else
                Stop();
        }
    }
}
