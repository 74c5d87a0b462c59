/*
 * Draws a horizontal scrollbar from named template parts: a track canvas with two arrow images and
 * a background strip, and a thumb canvas built from two caps, a stretched body and a grip. Each
 * part's look is a strip cropped from the matching public BitmapSource sheet, chosen by enabled,
 * hover and pressed state. Dragging the thumb, holding an arrow or holding the track moves the
 * thumb's left margin and raises the static updateUIEventHandler2 event with an absolute content
 * offset or a relative shift, while two timers repeat held steps. The owner sets the sheets before
 * the template is applied, then visibleGridSize, then calls updateScrollH.
 */
namespace SelreVia
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;

    public class horizontalScrollBar : Control
    {
        static horizontalScrollBar()
        {
            // Points the default style key at this type, so the control's look and its named parts
            // come from a style keyed by horizontalScrollBar.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(horizontalScrollBar), new FrameworkPropertyMetadata(typeof(horizontalScrollBar)));
            
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Part lookups use as-casts, so a part missing from the template or of another type
            // comes back null rather than throwing here.
            if (Template != null)
            {
                horizontalScroll = GetTemplateChild("horizontalScroll") as Canvas;
                horizontalBodyMain = GetTemplateChild("horizontalBodyMain") as Canvas;
                horizontalLeft = GetTemplateChild("horizontalLeft") as Image;
                horizontalRight = GetTemplateChild("horizontalRight") as Image;
                horizontalBg = GetTemplateChild("horizontalBg") as Image;
                horizontalStart = GetTemplateChild("horizontalStart") as Image;
                horizontalEnd = GetTemplateChild("horizontalEnd") as Image;
                horizontalBody = GetTemplateChild("horizontalBody") as Image;
                horizontalBody2 = GetTemplateChild("horizontalBody2") as Image;

                // Both direction flags start cleared; the timers read them on every tick, so a
                // stale true would move the thumb as soon as a timer starts.
                rightScroll = false;
                leftScroll = false;

                // Arrow repeat runs every 100 ms and track repeat every 10 ms; both raise Elapsed
                // on a thread-pool thread, which is why their handlers go through the Dispatcher.
                arrowTimer = new System.Timers.Timer(100);
                trackTimer = new System.Timers.Timer(10);

                arrowTimer.Elapsed += new System.Timers.ElapsedEventHandler(arrowTimer_Tick);
                trackTimer.Elapsed += new System.Timers.ElapsedEventHandler(trackTimer_Tick);

                x_shape = 0;
                x_canvas = 0;
                y_shape = 0;
                y_canvas = 0;
                // Each arrow or track step moves the thumb 10 px; the relative shifts below write
                // the same 10 as a literal, so they do not follow this field.
                step = 10;

                if (horizontalScroll != null)
                {
                    // The track copies the control's own Height and Width; updateScrollH later
                    // overwrites the width.
                    horizontalScroll.Height = this.Height;
                    horizontalScroll.Width = this.Width;

                    // Crop x offsets across states: arrows 0 normal, 15 pressed, 30 hover, 45
                    // disabled; thumb caps 0, 2, 4, 6; thumb body 0, 1, 2, 3; grip 0, 8, 16, 24. The
                    // first crops follow IsEnabled, as after a change.
                    horizontalScroll_isEnableChanged(this, new DependencyPropertyChangedEventArgs());

                    // Later enable changes re-crop every part through the same handler.
                    this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(horizontalScroll_isEnableChanged);

                    // Entering the whole bar gives the hover look and leaving it the normal look;
                    // the press and release handlers below swap in pressed crops for the part
                    // under the pointer.
                    horizontalScroll.MouseEnter += new MouseEventHandler(horizontalScroll_MEnter);
                    horizontalScroll.MouseLeave += new MouseEventHandler(horizontalScroll_MLeave);
                    horizontalScroll.MouseMove += new MouseEventHandler(horizontalScroll_MMove);

                    horizontalLeft.MouseLeftButtonDown += new MouseButtonEventHandler(horizontalLeft_MDown);
                    horizontalLeft.MouseLeftButtonUp += new MouseButtonEventHandler(horizontalLeft_MUp);
                    
                    horizontalRight.MouseLeftButtonDown += new MouseButtonEventHandler(horizontalRight_MDown);
                    horizontalRight.MouseLeftButtonUp += new MouseButtonEventHandler(horizontalRight_MUp);

                    horizontalBg.MouseLeftButtonDown += new MouseButtonEventHandler(horizontalBg_MDown);
                    horizontalBg.MouseLeftButtonUp += new MouseButtonEventHandler(horizontalBg_MUp);

                    // The pointer reaching the thumb ends track repeat, which is how a track press
                    // stops once the thumb has slid under the pointer.
                    horizontalBodyMain.MouseEnter += new MouseEventHandler(horizontalBodyMain_MEnter);
                    horizontalBodyMain.MouseLeftButtonDown += new MouseButtonEventHandler(horizontalBodyMain_MDown);
                    horizontalBodyMain.MouseLeftButtonUp += new MouseButtonEventHandler(horizontalBodyMain_MUp);  
                }
            }
        }

        /// <summary>
        /// Enabled gives every part its normal crop and disabled its disabled crop; the background
        /// strip uses the same crop in both.
        /// </summary>
        private void horizontalScroll_isEnableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.IsEnabled)
            {
                horizontalLeft.Source = new CroppedBitmap(horizontalLeftSource, new Int32Rect(0, 0, 15, 15));
                horizontalRight.Source = new CroppedBitmap(horizontalRightSource, new Int32Rect(0, 0, 15, 15));
                horizontalBg.Source = new CroppedBitmap(horizontalBgSource, new Int32Rect(0, 0, 1, 15));
                horizontalStart.Source = new CroppedBitmap(horizontalStartSource, new Int32Rect(0, 0, 2, 15));
                horizontalEnd.Source = new CroppedBitmap(horizontalEndSource, new Int32Rect(0, 0, 2, 15));
                horizontalBody.Source = new CroppedBitmap(horizontalBodySource, new Int32Rect(0, 0, 1, 15));
                horizontalBody2.Source = new CroppedBitmap(horizontalBody2Source, new Int32Rect(0, 0, 8, 15));
            }
            else
            {
                horizontalLeft.Source = new CroppedBitmap(horizontalLeftSource, new Int32Rect(45, 0, 15, 15));
                horizontalRight.Source = new CroppedBitmap(horizontalRightSource, new Int32Rect(45, 0, 15, 15));
                horizontalBg.Source = new CroppedBitmap(horizontalBgSource, new Int32Rect(0, 0, 1, 15));
                horizontalStart.Source = new CroppedBitmap(horizontalStartSource, new Int32Rect(6, 0, 2, 15));
                horizontalEnd.Source = new CroppedBitmap(horizontalEndSource, new Int32Rect(6, 0, 2, 15));
                horizontalBody.Source = new CroppedBitmap(horizontalBodySource, new Int32Rect(3, 0, 1, 15));
                horizontalBody2.Source = new CroppedBitmap(horizontalBody2Source, new Int32Rect(24, 0, 8, 15));
            }
        }

        /// <summary>
        /// Drag acts only between a thumb press and its release, while captured is true.
        /// </summary>
        private void horizontalScroll_MMove(object sender, MouseEventArgs e)
        {
            if (captured)
           {
               double x_canvas2 = e.GetPosition(horizontalScroll).X;
               // x_shape gathers every pointer move since the press and is never clamped, so after
               // the pointer overshoots an end it must travel back the same distance before the
               // thumb leaves that end.
               x_shape += x_canvas2 - x_canvas;

               // With both arrows 15 px this reduces to the thumb's right edge reaching the right
               // arrow; the thumb is then pinned flush to it and the content sent to its full
               // hidden offset, visibleGridSize - dataGridWidth, which is zero or negative.
               if (x_shape + horizontalBodyMain.Width + horizontalLeft.Width - 15 >= horizontalScroll.Width - horizontalLeft.Width)
               {
                   horizontalBodyMain.Margin = new Thickness((horizontalScroll.Width - horizontalBodyMain.Width - horizontalRight.Width), 0, 0, 0);
                   updateUIEventHandler2(visibleGridSize - dataGridWidth, true);
               }
               else if (x_shape <= 15)//Equal("15") on left side
               {
                   // At or below 15 the thumb is pinned against the left arrow and the content
                   // goes to absolute 0.
                   horizontalBodyMain.Margin = new Thickness(horizontalLeft.Width, 0, 0, 0);
                   updateUIEventHandler2(0, true);
               }
               else
               {
                   horizontalBodyMain.Margin = new Thickness(x_shape, 0, 0, 0);
                   // Between the ends, the thumb's travel past the left arrow is scaled by hidden
                   // width over free track. Example: hidden 100, track 300, arrows 15 each and
                   // thumb 220 leave 50 free, so a margin of 40 gives -100 / 50 * 25 = -50.
                   double marginLeft = (visibleGridSize - dataGridWidth) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * (horizontalBodyMain.Margin.Left - 15);//"15"-Left Arrow.
                   updateUIEventHandler2(marginLeft, true);
               }

               // Storing the new pointer X makes the next move add only its own delta.
               x_canvas = x_canvas2;
           }
        }

        /// <summary>
        /// Restores the normal crops of every part, whatever was pressed.
        /// </summary>
        private void horizontalScroll_MLeave(object sender, MouseEventArgs e)
        {
            horizontalLeft.Source = new CroppedBitmap(horizontalLeftSource, new Int32Rect(0, 0, 15, 15));
            horizontalRight.Source = new CroppedBitmap(horizontalRightSource, new Int32Rect(0, 0, 15, 15));
            horizontalBg.Source = new CroppedBitmap(horizontalBgSource, new Int32Rect(0, 0, 1, 15));
            horizontalStart.Source = new CroppedBitmap(horizontalStartSource, new Int32Rect(0, 0, 2, 15));
            horizontalEnd.Source = new CroppedBitmap(horizontalEndSource, new Int32Rect(0, 0, 2, 15));
            horizontalBody.Source = new CroppedBitmap(horizontalBodySource, new Int32Rect(0, 0, 1, 15));
            horizontalBody2.Source = new CroppedBitmap(horizontalBody2Source, new Int32Rect(0, 0, 8, 15));
        }

        private void horizontalScroll_MEnter(object sender, MouseEventArgs e)
        {
            horizontalLeft.Source = new CroppedBitmap(horizontalLeftSource, new Int32Rect(30, 0, 15, 15));
            horizontalRight.Source = new CroppedBitmap(horizontalRightSource, new Int32Rect(30, 0, 15, 15));
            horizontalBg.Source = new CroppedBitmap(horizontalBgSource, new Int32Rect(0, 0, 1, 15));
            horizontalStart.Source = new CroppedBitmap(horizontalStartSource, new Int32Rect(4, 0, 2, 15));
            horizontalEnd.Source = new CroppedBitmap(horizontalEndSource, new Int32Rect(4, 0, 2, 15));
            horizontalBody.Source = new CroppedBitmap(horizontalBodySource, new Int32Rect(2, 0, 1, 15));
            horizontalBody2.Source = new CroppedBitmap(horizontalBody2Source, new Int32Rect(16, 0, 8, 15));
        }

        private void horizontalLeft_MDown(object sender, MouseButtonEventArgs e)
        {
            horizontalLeft.Source = new CroppedBitmap(horizontalLeftSource, new Int32Rect(15, 0, 15, 15)); // 15 to 30
                
            // Within one step of the left arrow the thumb is pinned there and the content sent to
            // 0; no repeat or capture starts, so the later release only resets the look.
            if (horizontalBodyMain.Margin.Left <= horizontalLeft.Width + step)
            {
                horizontalBodyMain.Margin = new Thickness(horizontalLeft.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                updateUIEventHandler2(0, true);
                arrowTimer.Stop();
            }
            else
            {
                horizontalBodyMain.Margin = new Thickness(horizontalBodyMain.Margin.Left - step, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                // Relative shift worth one step of content: hidden width over free track times 10,
                // negated for left. With 100 hidden and 50 free that is -20.
                updateUIEventHandler2(-((dataGridWidth - visibleGridSize) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * 10), false);
                leftScroll = true;
                // The first step happens here at once; arrowTimer then repeats it every 100 ms
                // until release, which the capture brings here wherever the pointer is let go.
                Mouse.Capture(horizontalLeft);
                arrowTimer.Start();
            }
        }

        private void horizontalLeft_MUp(object sender, MouseButtonEventArgs e)
        {
            // On release the arrow returns to its hover look, not normal, since the pointer is
            // mostly still over it; let go elsewhere, the bar's MouseLeave follows the capture's end.
            horizontalLeft.Source = new CroppedBitmap(horizontalLeftSource, new Int32Rect(30, 0, 15, 15));

            leftScroll = false;
            arrowTimer.Stop();
            Mouse.Capture(null);
        }

        private void horizontalRight_MDown(object sender, MouseButtonEventArgs e)
        {
            horizontalRight.Source = new CroppedBitmap(horizontalRightSource, new Int32Rect(15, 0, 15, 15));

            // Within one step of the right arrow the thumb is pinned there, the content goes to its
            // end, and the method returns before starting the repeat.
            if (horizontalBodyMain.Margin.Left + horizontalBodyMain.Width > horizontalScroll.Width - horizontalRight.Width - step)
            {
                horizontalBodyMain.Margin = new Thickness(horizontalScroll.Width - horizontalRight.Width - horizontalBodyMain.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                // Sent only while the grid is wider than the view, so the offset is negative.
                if (visibleGridSize - dataGridWidth < 0)
                {
                    updateUIEventHandler2(visibleGridSize - dataGridWidth, true);
                }
                return;
            }
            else if (horizontalBodyMain.Margin.Left + horizontalBodyMain.Width <= horizontalScroll.Width - horizontalRight.Width - step)
            {
                horizontalBodyMain.Margin = new Thickness(horizontalBodyMain.Margin.Left + step, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                // Positive shift of hidden width over free track times 10, the mirror of the left
                // arrow's shift.
                updateUIEventHandler2((dataGridWidth - visibleGridSize) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * 10, false);
            }
            rightScroll = true;
            Mouse.Capture(horizontalRight);
            arrowTimer.Start();
        }

        private void horizontalRight_MUp(object sender, MouseButtonEventArgs e)
        {
            horizontalRight.Source = new CroppedBitmap(horizontalRightSource, new Int32Rect(30, 0, 15, 15));
            rightScroll = false;
            arrowTimer.Stop();
            Mouse.Capture(null);
        }

        private void horizontalBodyMain_MDown(object sender, MouseButtonEventArgs e)
        {
             // Pressed crops for the caps, body and grip; the arrows keep their look.
             horizontalStart.Source = new CroppedBitmap(horizontalStartSource, new Int32Rect(2, 0, 2, 15));
             horizontalEnd.Source = new CroppedBitmap(horizontalEndSource, new Int32Rect(2, 0, 2, 15));
             horizontalBody.Source = new CroppedBitmap(horizontalBodySource, new Int32Rect(1, 0, 1, 15));
             horizontalBody2.Source = new CroppedBitmap(horizontalBody2Source, new Int32Rect(8, 0, 8, 15));
            
            // Capture keeps mouse input going to the thumb even when the pointer leaves it, so its
            // release handler runs wherever the button is let go.
            Mouse.Capture(horizontalBodyMain);

            captured = true;
            // The thumb's current margin and the pointer X form the drag baseline that
            // horizontalScroll_MMove adds deltas to.
            x_shape = horizontalBodyMain.Margin.Left;
            x_canvas = e.GetPosition(horizontalScroll).X;
            y_shape = horizontalBodyMain.Margin.Top;
            y_canvas = e.GetPosition(horizontalScroll).Y;
        }

        private void horizontalBodyMain_MUp(object sender, MouseButtonEventArgs e)
        {
             // Release restores the thumb's hover crops and ends the drag.
             horizontalStart.Source = new CroppedBitmap(horizontalStartSource, new Int32Rect(4, 0, 2, 15));
             horizontalEnd.Source = new CroppedBitmap(horizontalEndSource, new Int32Rect(4, 0, 2, 15));
             horizontalBody.Source = new CroppedBitmap(horizontalBodySource, new Int32Rect(2, 0, 1, 15));
             horizontalBody2.Source = new CroppedBitmap(horizontalBody2Source, new Int32Rect(16, 0, 8, 15));

            Mouse.Capture(null);
            captured = false;
        }

        private void horizontalBodyMain_MEnter(object sender, MouseEventArgs e)
        {
            // Clearing both flags also makes any still-running arrow tick do nothing.
            rightScroll = false;
            leftScroll = false;

            trackTimer.Stop();
        }

        private void horizontalBg_MDown(object sender, MouseButtonEventArgs e)
        {
            // A press right of the thumb repeats rightward steps and a press left of it leftward
            // ones; a press between the thumb's edges starts nothing.
            Point pos = Mouse.GetPosition(horizontalScroll);

            if (pos.X > horizontalBodyMain.Margin.Left + horizontalBodyMain.Width)
            {
                leftScroll = false;
                rightScroll = true;
                trackTimer.Start();
            }
            else if (pos.X < horizontalBodyMain.Margin.Left)
            {
                rightScroll = false;
                leftScroll = true;
                trackTimer.Start();
            }
        }

        private void horizontalBg_MUp(object sender, MouseButtonEventArgs e)
        {
            // No capture is taken for a track press, so this runs only for a release over the
            // background; reaching the thumb stops the repeat through its MouseEnter.
            leftScroll = false;
            rightScroll = false;

            trackTimer.Stop();
        }

        //arrowTimer is for scroll left and right buttons..
        private void arrowTimer_Tick(object sender, EventArgs e)
        {
            // Elapsed runs on a thread-pool thread, so the step is marshalled to the UI thread;
            // Invoke blocks the timer thread until it is done.
            Dispatcher.Invoke(new Action(() =>
                {
                    if (leftScroll)
                    {
                        // At the left end each tick pins the thumb and sends 0 again, and the
                        // timer keeps running until release; at the right end below, the timer
                        // stops itself.
                        if (horizontalBodyMain.Margin.Left <= horizontalLeft.Width + step)
                        {
                            horizontalBodyMain.Margin = new Thickness(horizontalLeft.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                            updateUIEventHandler2(0, true);
                        }
                        else
                        {
                            horizontalBodyMain.Margin = new Thickness(horizontalBodyMain.Margin.Left - step, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                            updateUIEventHandler2(-((dataGridWidth - visibleGridSize) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * 10), false);
                        }
                    }
                    else if (rightScroll)
                    {
                        if (horizontalBodyMain.Margin.Left + horizontalBodyMain.Width > horizontalScroll.Width - horizontalRight.Width - step)
                        {
                            horizontalBodyMain.Margin = new Thickness(horizontalScroll.Width - horizontalRight.Width - horizontalBodyMain.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                            updateUIEventHandler2(visibleGridSize - dataGridWidth, true);
                            arrowTimer.Stop();
                        }
                        else if (horizontalBodyMain.Margin.Left + horizontalBodyMain.Width <= horizontalScroll.Width - horizontalRight.Width - step)
                        {
                            horizontalBodyMain.Margin = new Thickness(horizontalBodyMain.Margin.Left + step, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                            updateUIEventHandler2((dataGridWidth - visibleGridSize) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * 10, false);
                        }
                    }
                }));
        }

        //trackTimer is to move bodymain to mouse position by left/center mouse click...
        private void trackTimer_Tick(object sender, EventArgs e)
        {
            // Same step rules as the arrow tick, but every 10 ms and without stopping at either
            // end; it ends on release or when the thumb reaches the pointer.
            Dispatcher.Invoke(new Action(() =>
            {
                if (leftScroll)
                {
                    if (horizontalBodyMain.Margin.Left <= horizontalLeft.Width + step)
                    {
                        horizontalBodyMain.Margin = new Thickness(horizontalLeft.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                        updateUIEventHandler2(0, true);
                    }
                    else
                    {
                        horizontalBodyMain.Margin = new Thickness(horizontalBodyMain.Margin.Left - step, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                        updateUIEventHandler2(-((dataGridWidth - visibleGridSize) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * 10), false);
                    }
                }
                else if (rightScroll)
                {
                    if (horizontalBodyMain.Margin.Left + horizontalBodyMain.Width > horizontalScroll.Width - horizontalRight.Width - step)
                    {
                        horizontalBodyMain.Margin = new Thickness(horizontalScroll.Width - horizontalRight.Width - horizontalBodyMain.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                        updateUIEventHandler2(visibleGridSize - dataGridWidth, true);
                    }
                    else if (horizontalBodyMain.Margin.Left + horizontalBodyMain.Width <= horizontalScroll.Width - horizontalRight.Width - step)
                    {
                        horizontalBodyMain.Margin = new Thickness(horizontalBodyMain.Margin.Left + step, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                        updateUIEventHandler2((dataGridWidth - visibleGridSize) / (horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - horizontalBodyMain.Width) * 10, false);
                    }
                }
            }));
        }

        // true: offset is the absolute content offset; false: a relative shift.
        public delegate void UpdateUIEventHandler2(double offset, bool absolute);  //regd with UI for Horizontal Scroll

        /// <summary>
        /// Static, so every horizontalScrollBar raises to the same handlers; it is invoked with no
        /// null check, so a handler must be attached before any scrolling or resizing.
        /// </summary>
        public static event UpdateUIEventHandler2 updateUIEventHandler2;

        /// <summary>
        /// Call after the template is applied and visibleGridSize is set: it stores the grid width,
        /// sizes the track and right arrow, then either fits the thumb to the hidden width or hides
        /// the bar.
        /// </summary>
        public void updateScrollH(int noOfQueueFiles, double datagridWidth)
        {
            dataGridWidth = datagridWidth;

            // More than 9 queue files narrow the track by 15 px.
            if (noOfQueueFiles > 9) { horizontalScroll.Width = visibleGridSize - 15; }
            else { horizontalScroll.Width = visibleGridSize; }
            // The background fills the track between the arrows; the right arrow's margin is the
            // track width less one arrow width, and it borrows the end cap's other margins.
            horizontalBg.Width = horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width;
            horizontalRight.Margin = new Thickness(horizontalScroll.Width - horizontalLeft.Width, horizontalEnd.Margin.Top, horizontalEnd.Margin.Right, horizontalEnd.Margin.Bottom);

            if (datagridWidth > visibleGridSize)
            {
                double newGridWidth = datagridWidth - visibleGridSize;
                // Thumb shrinks by half the hidden width. Example: track 300, arrows 15 each, grid
                // 100 wider than view gives 270 - 50 = 220; it never gets narrower than its two
                // caps and its grip.
                double newScrollerWidth = Math.Max(horizontalStart.Width + horizontalEnd.Width + horizontalBody2.Width, horizontalScroll.Width - horizontalLeft.Width - horizontalRight.Width - newGridWidth * (horizontalScroll.Width / 2) / horizontalScroll.Width);

                // When the resized thumb would run into the right arrow it is moved back flush and
                // the content sent to its right-end offset.
                if (horizontalBodyMain.Margin.Left + newScrollerWidth > horizontalScroll.Width - horizontalRight.Width)
                {
                    horizontalBodyMain.Margin = new Thickness((horizontalScroll.Width - horizontalLeft.Width - newScrollerWidth), horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);
                    updateUIEventHandler2(visibleGridSize - dataGridWidth, true);
                }
                horizontalBodyMain.Width = newScrollerWidth;

                // The body fills the thumb between the caps, the end cap sits after it, and the
                // grip is centred using half its 8 px width. Example: a 220 thumb with 2 px caps
                // gives body 216, end cap at 218, grip at 104.
                horizontalBody.Width = horizontalBodyMain.Width - horizontalStart.Width - horizontalEnd.Width;
                horizontalEnd.Margin = new Thickness(horizontalBody.Width + horizontalStart.Width, horizontalBodyMain.Margin.Top, horizontalBodyMain.Margin.Right, horizontalBodyMain.Margin.Bottom);

                horizontalBody2.Margin = new Thickness((horizontalBody.Width / 2) - 4, horizontalBody2.Margin.Top, horizontalBody2.Margin.Right, horizontalBody2.Margin.Bottom);
                horizontalScroll.Visibility = System.Windows.Visibility.Visible;
            }
            else if (datagridWidth <= visibleGridSize)
            {
                // With the grid fitting the view the bar hides and the content returns to offset
                // 0; the thumb keeps its last size.
                horizontalScroll.Visibility = System.Windows.Visibility.Hidden;
                updateUIEventHandler2(0, true);
            }
        }

        /// <summary>
        /// Template parts, found by name in OnApplyTemplate.
        /// </summary>
        private System.Windows.Controls.Image horizontalLeft;
        private System.Windows.Controls.Image horizontalRight;
        private System.Windows.Controls.Image horizontalBg;
        private System.Windows.Controls.Image horizontalStart;
        private System.Windows.Controls.Image horizontalEnd;
        private System.Windows.Controls.Image horizontalBody;
        private System.Windows.Controls.Image horizontalBody2;
        private Canvas horizontalScroll;
        private Canvas horizontalBodyMain;

        /// <summary>
        /// Sprite sheets set by the owner; each state is a strip at a fixed x offset, as listed in
        /// OnApplyTemplate.
        /// </summary>
        public BitmapSource horizontalLeftSource;
        public BitmapSource horizontalRightSource;
        public BitmapSource horizontalBgSource;
        public BitmapSource horizontalStartSource;
        public BitmapSource horizontalEndSource;
        public BitmapSource horizontalBodySource;
        public BitmapSource horizontalBody2Source;

        /// <summary>
        /// Full grid width, stored by updateScrollH and read by every offset formula;
        /// visibleGridSize is the viewport width the owner sets.
        /// </summary>
        double dataGridWidth;
        public double visibleGridSize;

        /// <summary>
        /// Direction flags read by both timer ticks; left wins when both are set.
        /// </summary>
        bool leftScroll;
        bool rightScroll;

        /// <summary>
        /// Created anew on each template application, with their handlers subscribed again.
        /// </summary>
        System.Timers.Timer arrowTimer;
        System.Timers.Timer trackTimer;
        
        /// <summary>
        /// True only between a thumb press and its release.
        /// </summary>
        bool captured;
        /// <summary>
        /// Thumb margin and pointer X during a drag; see horizontalScroll_MMove.
        /// </summary>
        double x_shape, x_canvas;
        double y_shape, y_canvas;
        /// <summary>
        /// Thumb movement per arrow or track step, in px.
        /// </summary>
        double step;
        int noOfQueueFiles;
        double noOfRows;
    }
}
