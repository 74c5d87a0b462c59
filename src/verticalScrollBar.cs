/*
 * Draws a custom vertical scrollbar from sprite strips and turns thumb movement into a scroll
 * offset. OnApplyTemplate finds the named template parts, builds two timers and wires the mouse
 * handlers. updateScrollV then sizes the thumb from a file count and a visible row count, and
 * shows or hides the bar. Dragging the thumb, holding an arrow or pressing the track moves the
 * thumb by changing its top margin, and the moves raise the static updateUIEventHandler1 with an
 * offset derived from that margin.
 */
using System;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace SelreVia
{
    public class verticalScrollBar : System.Windows.Controls.Control
    {
        public delegate void UpdateUIEventHandler1(double q);  //regd with UI for Vertical Scroll
        /// <summary>
        /// Static, so every instance raises to the same subscribers. The value passed is (thumb top
        /// - 15) * (files - rows) * 24 / (track - thumb height). With a track of 200, a thumb of
        /// 50, 30 files and 10 rows, top 15 gives 0, top 90 gives 240 and top 165 gives 480.
        /// </summary>
        public static event UpdateUIEventHandler1 updateUIEventHandler1;

        // Template Parts
        private Image verticalUp;
        private Image verticalDown;
        private Image verticalBg;
        private Image verticalStart;
        private Image verticalEnd;
        private Image verticalBody;
        private Image verticalBody2;

        private Canvas verticalScroll;
        private Canvas verticalBodyMain;

        /// <summary>
        /// Sprite strips cropped into 15-wide frames: x 0 when enabled or after the pointer leaves,
        /// 15 while pressed, 30 while hovered or just released, and 45 when disabled. They must be
        /// assigned before the template is applied, since OnApplyTemplate crops them at once.
        /// </summary>
        public BitmapSource verticalUpSource = null;
        public BitmapSource verticalDownSource = null;
        public BitmapSource verticalBgSource = null;
        public BitmapSource verticalStartSource = null;
        public BitmapSource verticalEndSource = null;
        public BitmapSource verticalBodySource = null;
        public BitmapSource verticalBody2Source = null;

        /// <summary>
        /// Track length between the arrows: canvas height minus both arrow heights, for example 230
        /// - 15 - 15 = 200.
        /// </summary>
        private double verticalAvailableHeight;
        /// <summary>
        /// Direction flags shared by both timers; the tick handlers test downScroll first.
        /// </summary>
        private bool upScroll = false;
        private bool downScroll = false;
        System.Timers.Timer arrowTimer;
        System.Timers.Timer trackTimer;
        /// <summary>
        /// captured is true between a press and release on the thumb. During that drag, y_shape and
        /// y_canvas hold the thumb top and the last pointer Y, and step is the 10-unit move used by
        /// arrow and track repeats.
        /// </summary>
        private bool captured = false;
        private double x_shape, x_canvas, y_shape, y_canvas, step;

        /// <summary>
        /// Last counts passed to updateScrollV; every offset calculation reads them.
        /// </summary>
        private int noOfQueueFiles;
        private double noOfRows;

        static verticalScrollBar()
        {
            // Makes WPF look up the default style, and with it the template, keyed by this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(verticalScrollBar),
                     new FrameworkPropertyMetadata(typeof(verticalScrollBar)));
        }

        /// <summary>
        /// Runs each time a template is applied, creating fresh timers; the handlers are attached
        /// only when the verticalScroll canvas is found.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (Template != null)
            {
                verticalScroll = GetTemplateChild("verticalScroll") as Canvas;
                verticalBodyMain = GetTemplateChild("verticalBodyMain") as Canvas;

                verticalUp = GetTemplateChild("verticalUp") as Image;
                verticalDown = GetTemplateChild("verticalDown") as Image;
                verticalBg = GetTemplateChild("verticalBg") as Image;
                verticalStart = GetTemplateChild("verticalStart") as Image;
                verticalEnd = GetTemplateChild("verticalEnd") as Image;
                verticalBody = GetTemplateChild("verticalBody") as Image;
                verticalBody2 = GetTemplateChild("verticalBody2") as Image;

                downScroll = false;
                upScroll = false;
                // System.Timers.Timer raises Elapsed on a pool thread, hence the Dispatcher.Invoke
                // in both tick handlers. Arrow repeats come every 100 ms and track repeats every
                // 10 ms.
                arrowTimer = new System.Timers.Timer(100);
                trackTimer = new System.Timers.Timer(10);
                arrowTimer.Elapsed += arrowTimer_Tick;
                trackTimer.Elapsed += trackTimer_Tick;

                x_shape = x_canvas = y_shape = y_canvas = 0;
                step = 10;

                if (verticalScroll != null)
                {
                    // The canvas takes the control's own Height and Width, which feed
                    // verticalAvailableHeight below.
                    verticalScroll.Height = Height;
                    verticalScroll.Width = Width;

                    verticalAvailableHeight = verticalScroll.Height - verticalUp.Height - verticalDown.Height;

                    // The first crops follow IsEnabled, as after a change.
                    verticalScroll_isEnableChanged(this, new DependencyPropertyChangedEventArgs());

                    IsEnabledChanged += verticalScroll_isEnableChanged;
                    verticalScroll.MouseEnter += verticalScroll_MEnter;
                    verticalScroll.MouseLeave += verticalScroll_MLeave;
                    verticalScroll.MouseMove += verticalScroll_MMove;
                    verticalUp.MouseLeftButtonDown += verticalUp_MDown;
                    verticalUp.MouseLeftButtonUp += verticalUp_MUp;
                    verticalDown.MouseLeftButtonDown += verticalDown_MDown;
                    verticalDown.MouseLeftButtonUp += verticalDown_MUp;

                    verticalBg.MouseLeftButtonDown += verticalBg_MDown;
                    verticalBg.MouseLeftButtonUp += verticalBg_MUp;

                    verticalBodyMain.MouseEnter += verticalBodyMain_MEnter;
                    verticalBodyMain.MouseLeftButtonDown += verticalBodyMain_MDown;
                    verticalBodyMain.MouseLeftButtonUp += verticalBodyMain_MUp;
                }
            }
        }

        /// <summary>
        /// Uses the frame at x 0 when enabled and x 45 when disabled for every part except the
        /// track, which is cropped at x 0 either way.
        /// </summary>
        void verticalScroll_isEnableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsEnabled)
            {
                verticalUp.Source = new CroppedBitmap(verticalUpSource, new Int32Rect(0, 0, 15, 15));
                verticalDown.Source = new CroppedBitmap(verticalDownSource, new Int32Rect(0, 0, 15, 15));

                verticalBg.Source = new CroppedBitmap(verticalBgSource, new Int32Rect(0, 0, 15, 1));
                verticalStart.Source = new CroppedBitmap(verticalStartSource, new Int32Rect(0, 0, 15, 2));
                verticalEnd.Source = new CroppedBitmap(verticalEndSource, new Int32Rect(0, 0, 15, 2));
                verticalBody.Source = new CroppedBitmap(verticalBodySource, new Int32Rect(0, 0, 15, 1));
                verticalBody2.Source = new CroppedBitmap(verticalBody2Source, new Int32Rect(0, 0, 15, 8));
            }
            else
            {
                verticalUp.Source = new CroppedBitmap(verticalUpSource, new Int32Rect(45, 0, 15, 15));
                verticalDown.Source = new CroppedBitmap(verticalDownSource, new Int32Rect(45, 0, 15, 15));

                verticalBg.Source = new CroppedBitmap(verticalBgSource, new Int32Rect(0, 0, 15, 1));
                verticalStart.Source = new CroppedBitmap(verticalStartSource, new Int32Rect(45, 0, 15, 2));
                verticalEnd.Source = new CroppedBitmap(verticalEndSource, new Int32Rect(45, 0, 15, 2));
                verticalBody.Source = new CroppedBitmap(verticalBodySource, new Int32Rect(45, 0, 15, 1));
                verticalBody2.Source = new CroppedBitmap(verticalBody2Source, new Int32Rect(45, 0, 15, 8));
            }
        }

        /// <summary>
        /// Adds the pointer's Y change to y_shape and clamps the margin to the bottom position or
        /// the up arrow height. y_shape itself is not clamped, so after overshooting an end the
        /// thumb stays pinned until the pointer travels back that far.
        /// </summary>
        void verticalScroll_MMove(object sender, MouseEventArgs e)
        {
            if (captured)
            {
                double y_canvas2 = e.GetPosition(verticalScroll).Y;
                y_shape = y_shape + (y_canvas2 - y_canvas);
                if ((y_shape + verticalBodyMain.Height - 15) >= verticalAvailableHeight)
                {
                    verticalBodyMain.Margin = new Thickness(0, (verticalAvailableHeight - verticalBodyMain.Height + verticalUp.Height), 0, 0);
                }
                else if (y_shape <= 15)
                {
                    verticalBodyMain.Margin = new Thickness(0, verticalUp.Height, 0, 0);
                }
                else
                {
                    verticalBodyMain.Margin = new Thickness(0, y_shape, 0, 0);
                }
                // Raised on every move while dragging, even when the thumb is pinned at an end.
                updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
                // Storing this Y makes the next move add only the new delta.
                y_canvas = y_canvas2;
            }
        }

        void verticalScroll_MLeave(object sender, MouseEventArgs e)
        {
            verticalUp.Source = new CroppedBitmap(verticalUpSource, new Int32Rect(0, 0, 15, 15));
            verticalDown.Source = new CroppedBitmap(verticalDownSource, new Int32Rect(0, 0, 15, 15));

            verticalBg.Source = new CroppedBitmap(verticalBgSource, new Int32Rect(0, 0, 15, 1));

            verticalStart.Source = new CroppedBitmap(verticalStartSource, new Int32Rect(0, 0, 15, 2));
            verticalEnd.Source = new CroppedBitmap(verticalEndSource, new Int32Rect(0, 0, 15, 2));
            verticalBody.Source = new CroppedBitmap(verticalBodySource, new Int32Rect(0, 0, 15, 1));
            verticalBody2.Source = new CroppedBitmap(verticalBody2Source, new Int32Rect(0, 0, 15, 8));
        }

        void verticalScroll_MEnter(object sender, MouseEventArgs e)
        {
            verticalUp.Source = new CroppedBitmap(verticalUpSource, new Int32Rect(30, 0, 15, 15));
            verticalDown.Source = new CroppedBitmap(verticalDownSource, new Int32Rect(30, 0, 15, 15));

            verticalBg.Source = new CroppedBitmap(verticalBgSource, new Int32Rect(0, 0, 15, 1));
            verticalStart.Source = new CroppedBitmap(verticalStartSource, new Int32Rect(30, 0, 15, 2));
            verticalEnd.Source = new CroppedBitmap(verticalEndSource, new Int32Rect(30, 0, 15, 2));
            verticalBody.Source = new CroppedBitmap(verticalBodySource, new Int32Rect(30, 0, 15, 1));
            verticalBody2.Source = new CroppedBitmap(verticalBody2Source, new Int32Rect(30, 0, 15, 8));
        }

        /// <summary>
        /// One press moves the thumb up by step and notifies. If the thumb is already within step
        /// of the top, it snaps to the up arrow height, notifies and returns without starting the
        /// repeat. Otherwise arrowTimer keeps moving it until release.
        /// </summary>
        void verticalUp_MDown(object sender, MouseButtonEventArgs e)
        {
            verticalUp.Source = new CroppedBitmap(verticalUpSource, new Int32Rect(15, 0, 15, 15));
            if (verticalBodyMain.Margin.Top > (verticalUp.Height + step))
            {
                verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalBodyMain.Margin.Top - step, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
            }
            else
            {
                if (verticalBodyMain.Margin.Top <= (verticalUp.Height + step))
                {
                    verticalBodyMain.Margin = new Thickness(0, verticalUp.Height, 0, 0);
                    updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
                    return;
                }
            }
            upScroll = true;
            // The capture brings the release to this arrow wherever the pointer is let go.
            Mouse.Capture(verticalUp);
            arrowTimer.Start();
        }

        /// <summary>
        /// Ends the repeat by clearing the flag, stopping the timer and releasing capture; the
        /// arrow shows the hover frame at x 30.
        /// </summary>
        void verticalUp_MUp(object sender, MouseButtonEventArgs e)
        {
            verticalUp.Source = new CroppedBitmap(verticalUpSource, new Int32Rect(30, 0, 15, 15));
            upScroll = false;
            arrowTimer.Stop();
            Mouse.Capture(null);
        }

        /// <summary>
        /// Mirrors the up press: it moves down by step while the thumb bottom is within the track.
        /// Otherwise it snaps the top to available - thumb + 15, for example 200 - 50 + 15 = 165,
        /// and returns without repeating.
        /// </summary>
        void verticalDown_MDown(object sender, MouseButtonEventArgs e)
        {
            verticalDown.Source = new CroppedBitmap(verticalDownSource, new Int32Rect(15, 0, 15, 15));
            if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height) <= verticalAvailableHeight)
            {
                verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalBodyMain.Margin.Top + step, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
            }
            else
            {
                if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height) > verticalAvailableHeight)
                {
                    verticalBodyMain.Margin = new Thickness(0, (verticalAvailableHeight - verticalBodyMain.Height + 15), 0, 0);
                    updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
                    return;
                }
            }
            downScroll = true;
            Mouse.Capture(verticalDown);
            arrowTimer.Start();
        }

        void verticalDown_MUp(object sender, MouseButtonEventArgs e)
        {
            verticalDown.Source = new CroppedBitmap(verticalDownSource, new Int32Rect(30, 0, 15, 15));
            downScroll = false;
            arrowTimer.Stop();
            Mouse.Capture(null);
        }

        /// <summary>
        /// Starts a drag: capture keeps moves and the release coming to the thumb, and the starting
        /// top and pointer Y become the base for verticalScroll_MMove.
        /// </summary>
        void verticalBodyMain_MDown(object sender, MouseButtonEventArgs e)
        {
            verticalStart.Source = new CroppedBitmap(verticalStartSource, new Int32Rect(15, 0, 15, 2));
            verticalEnd.Source = new CroppedBitmap(verticalEndSource, new Int32Rect(15, 0, 15, 2));
            verticalBody.Source = new CroppedBitmap(verticalBodySource, new Int32Rect(15, 0, 15, 1));
            verticalBody2.Source = new CroppedBitmap(verticalBody2Source, new Int32Rect(15, 0, 15, 8));
            Mouse.Capture(verticalBodyMain);
            captured = true;
            x_shape = verticalBodyMain.Margin.Left; x_canvas = e.GetPosition(verticalScroll).X;
            y_shape = verticalBodyMain.Margin.Top; y_canvas = e.GetPosition(verticalScroll).Y;
        }

        void verticalBodyMain_MUp(object sender, MouseButtonEventArgs e)
        {
            verticalStart.Source = new CroppedBitmap(verticalStartSource, new Int32Rect(30, 0, 15, 2));
            verticalEnd.Source = new CroppedBitmap(verticalEndSource, new Int32Rect(30, 0, 15, 2));
            verticalBody.Source = new CroppedBitmap(verticalBodySource, new Int32Rect(30, 0, 15, 1));
            verticalBody2.Source = new CroppedBitmap(verticalBody2Source, new Int32Rect(30, 0, 15, 8));
            Mouse.Capture(null);
            captured = false;
        }

        /// <summary>
        /// Entering the thumb stops paging, so a press on the track pages only until the thumb
        /// reaches the pointer.
        /// </summary>
        void verticalBodyMain_MEnter(object sender, MouseEventArgs e)
        {
            downScroll = false;
            upScroll = false;
            trackTimer.Stop();
        }

        /// <summary>
        /// A press below the thumb pages down and one above pages up, 10 units per trackTimer tick.
        /// The position is taken relative to the canvas, the same frame as the thumb margin.
        /// </summary>
        void verticalBg_MDown(object sender, MouseButtonEventArgs e)
        {
            Point pos = Mouse.GetPosition(verticalScroll);
            if (pos.Y > verticalBodyMain.Margin.Top + verticalBodyMain.Height)
            {
                upScroll = false;
                downScroll = true;
                trackTimer.Start();
            }
            else if (pos.Y < verticalBodyMain.Margin.Top)
            {
                downScroll = false;
                upScroll = true;
                trackTimer.Start();
            }
        }

        void verticalBg_MUp(object sender, MouseButtonEventArgs e)
        {
            downScroll = false;
            upScroll = false;
            trackTimer.Stop();
        }

        /// <summary>
        /// Must run after the template is applied. With more files than rows, the thumb height is
        /// track * rows / files but no less than both caps plus the grip; for example, a track of
        /// 200 with 40 files and 10 rows gives 50. Otherwise the thumb returns to the top and the
        /// bar is hidden without raising the event.
        /// </summary>
        public void updateScrollV(int noOfFiles, double noOfAvailableRows)
        {
            noOfQueueFiles = noOfFiles;
            noOfRows = noOfAvailableRows;

            if (noOfFiles > noOfAvailableRows)
            {
                verticalScroll.Visibility = System.Windows.Visibility.Visible;

                // The thumb never gets shorter than its two caps and its grip.
                verticalBodyMain.Height = Math.Max(verticalStart.Height + verticalEnd.Height + verticalBody2.Height, (verticalAvailableHeight / noOfFiles) * noOfAvailableRows);
                // Sets the grip top to half the thumb height minus both caps: 50 / 2 - (2 + 2) =
                // 21 with caps of height 2.
                verticalBody2.Margin = new Thickness(verticalBody2.Margin.Left, ((verticalBodyMain.Height / 2) - (verticalStart.Height + verticalEnd.Height)), verticalBody2.Margin.Right, verticalBody2.Margin.Bottom);

                // A taller thumb may now overrun the track end, so it is pulled back: top 170,
                // thumb 50 and arrow 15 give 205 > 200 and a new top of 165.
                if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height - verticalUp.Height) > verticalAvailableHeight)
                {
                    verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, (verticalAvailableHeight - verticalBodyMain.Height + verticalUp.Height), verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                }

                // The middle fills what the caps leave, 46 for a thumb of 50, and the end cap sits
                // at 48.
                verticalBody.Height = verticalBodyMain.Height - verticalStart.Height - verticalEnd.Height;
                verticalEnd.Margin = new Thickness(verticalEnd.Margin.Left, (verticalBodyMain.Height - verticalEnd.Height), verticalEnd.Margin.Right, verticalEnd.Margin.Bottom);

                // Notifies so the listener's offset matches the resized thumb.
                updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
            }
            else
            {
                verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalUp.Height, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                verticalScroll.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Moves the thumb by step in the flagged direction, snapping to the end once within step
        /// of it. It then raises the offset on every tick, even with neither flag set.
        /// </summary>
        void trackTimer_Tick(object sender, EventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                if (downScroll == true)
                {
                    if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height) <= (verticalAvailableHeight - step))
                    {
                        verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalBodyMain.Margin.Top + step, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                    }
                    else
                    {
                        if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height) > (verticalAvailableHeight - step))
                        {
                            verticalBodyMain.Margin = new Thickness(0, (verticalAvailableHeight - verticalBodyMain.Height + verticalUp.Height), 0, 0);
                        }
                    }
                }
                else if (upScroll == true)
                {
                    if (verticalBodyMain.Margin.Top > (verticalUp.Height + step))
                    {
                        verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalBodyMain.Margin.Top - step, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                    }
                    else
                    {
                        if (verticalBodyMain.Margin.Top <= (verticalUp.Height + step))
                        {
                            verticalBodyMain.Margin = new Thickness(0, verticalUp.Height, 0, 0);
                        }
                    }
                }
                updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
            }));
        }

        /// <summary>
        /// Same movement as trackTimer_Tick, driven by a held arrow; it stops when that arrow is
        /// released.
        /// </summary>
        void arrowTimer_Tick(object sender, EventArgs e)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                if (downScroll == true)
                {
                    if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height) <= (verticalAvailableHeight - step))
                    {
                        verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalBodyMain.Margin.Top + step, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                    }
                    else
                    {
                        if ((verticalBodyMain.Margin.Top + verticalBodyMain.Height) > (verticalAvailableHeight - step))
                        {
                            verticalBodyMain.Margin = new Thickness(0, (verticalAvailableHeight - verticalBodyMain.Height + verticalUp.Height), 0, 0);
                        }
                    }
                }
                else if (upScroll == true)
                {
                    if (verticalBodyMain.Margin.Top > (verticalUp.Height + step))
                    {
                        verticalBodyMain.Margin = new Thickness(verticalBodyMain.Margin.Left, verticalBodyMain.Margin.Top - step, verticalBodyMain.Margin.Right, verticalBodyMain.Margin.Bottom);
                    }
                    else
                    {
                        if (verticalBodyMain.Margin.Top <= (verticalUp.Height + step))
                        {
                            verticalBodyMain.Margin = new Thickness(0, verticalUp.Height, 0, 0);
                        }
                    }
                }
                updateUIEventHandler1((verticalBodyMain.Margin.Top - 15) * ((noOfQueueFiles - noOfRows) * 24) / (verticalAvailableHeight - verticalBodyMain.Height));
            }));
        }
    }
}
