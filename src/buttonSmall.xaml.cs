/*
 * Draws a fixed-height clickable bar from three image slices (a left cap, a one-pixel body
 * stretched to fill, and a right cap), each cropped out of a horizontal sprite strip, with a text
 * label laid over them. OnApplyTemplate looks up the named template parts, picks the normal or
 * disabled frame, sizes the body to the control's Width and then hooks enable, hover and
 * left-button events. Each handler swaps the three crops and the text colour to the frame for its
 * state. The three sprite sources and btnLabel must be set before the template is applied, because
 * they are read there.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelreVia
{
    public class buttonSmall : System.Windows.Controls.Control
    {
        static buttonSmall()
        {
            // Ties the control to a default style keyed by its own type, which supplies the
            // template whose named parts OnApplyTemplate looks up.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(buttonSmall), new FrameworkPropertyMetadata(typeof(buttonSmall)));
        }

        /// <summary>
        /// Copied into the label part only when the template is applied; nothing in this class
        /// pushes it to the label again afterwards.
        /// </summary>
        public string btnLabel;

        /// <summary>
        /// Template parts filled in OnApplyTemplate. The handlers below use them without null
        /// checks, so they only work once a template containing them has been applied.
        /// </summary>
        private System.Windows.Controls.Label btnText;
        private System.Windows.Controls.Image btnLeft;
        private System.Windows.Controls.Image btnBody;
        private System.Windows.Controls.Image btnRight;
        private System.Windows.Controls.Canvas btnCanvas;

        /// <summary>
        /// Each cap strip holds four 4x29 frames side by side, at x 0 (normal), 4 (hover), 8
        /// (pressed) and 12 (disabled). Each body strip holds the same four states as 1x29 columns
        /// at x 0 to 3.
        /// </summary>
        public BitmapSource btnStartSource;
        public BitmapSource btnEndSource;
        public BitmapSource btnBodySource;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template != null)
            {
                // Only the canvas is null-checked. The label and the three images are dereferenced
                // right below, so a template missing any of them throws a NullReferenceException
                // here.
                this.btnCanvas = this.GetTemplateChild("btnCanvasS") as System.Windows.Controls.Canvas;

                this.btnText = this.GetTemplateChild("btnLabelS") as System.Windows.Controls.Label;
                this.btnLeft = this.GetTemplateChild("btnLeftS") as System.Windows.Controls.Image;
                this.btnRight = this.GetTemplateChild("btnRightS") as System.Windows.Controls.Image;
                this.btnBody = this.GetTemplateChild("btnBodyS") as System.Windows.Controls.Image;

                this.btnText.Content = this.btnLabel;

                // Chooses the starting frame from IsEnabled: enabled uses caps at x 0 and body
                // column 0, disabled uses caps at x 12 and body column 3.
                if (IsEnabled)
                {
                    this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(0, 0, 4, 29));
                    this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(0, 0, 4, 29));
                    this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(0, 0, 1, 29));
                    this.btnText.Foreground = new BrushConverter().ConvertFromString("#6a6e75") as SolidColorBrush;
                }

                else
                {
                    this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(12, 0, 4, 29));
                    this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(12, 0, 4, 29));
                    this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(3, 0, 1, 29));
                    this.btnText.Foreground = new BrushConverter().ConvertFromString("#b4b6ba") as SolidColorBrush;
                }

                // Stretches the one-pixel body across whatever the caps leave, then moves the
                // right cap to the body's end. If the template gives each cap Width 4 and the
                // control has Width 100, the body becomes 92 wide and the right cap's left margin
                // 96, while the label spans the full 100. Width must be an explicit number,
                // because an unset Width would make every derived width NaN.
                this.btnBody.Width = this.Width - this.btnRight.Width - this.btnLeft.Width;
                this.btnText.Width = this.Width;
                // Only the left margin is replaced; the right cap's top, right and bottom margins
                // stay as the template set them.
                this.btnRight.Margin = new Thickness(this.btnLeft.Width + this.btnBody.Width, this.btnRight.Margin.Top, this.btnRight.Margin.Right, this.btnRight.Margin.Bottom);

                // Handlers are attached only when the canvas part exists, so pointer and button
                // events anywhere on that canvas drive the visuals.
                if (this.btnCanvas != null)
                {
                    this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.MB_isEnableChanged);
                    this.btnCanvas.MouseEnter += new System.Windows.Input.MouseEventHandler(this.MB_MEnter);
                    this.btnCanvas.MouseLeave += new System.Windows.Input.MouseEventHandler(this.MB_MLeave);

                    this.btnCanvas.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.M_Down);
                    this.btnCanvas.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.M_Up);
                }
            }
        }

        /// <summary>
        /// Redraws after a change of IsEnabled with the same crops and colours OnApplyTemplate
        /// uses, replacing any hover or pressed frame.
        /// </summary>
        private void MB_isEnableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsEnabled)
            {
                this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(0, 0, 4, 29));
                this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(0, 0, 4, 29));
                this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(0, 0, 1, 29));
                this.btnText.Foreground = new BrushConverter().ConvertFromString("#6a6e75") as SolidColorBrush;
            }

            else
            {
                this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(12, 0, 4, 29));
                this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(12, 0, 4, 29));
                this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(3, 0, 1, 29));
                this.btnText.Foreground = new BrushConverter().ConvertFromString("#b4b6ba") as SolidColorBrush;
            }
        }

        /// <summary>
        /// Returns to the normal frame when the pointer leaves. This is skipped while disabled, so
        /// the disabled frame stays.
        /// </summary>
        private void MB_MLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(0, 0, 4, 29));
                this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(0, 0, 4, 29));
                this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(0, 0, 1, 29));
                this.btnText.Foreground = new BrushConverter().ConvertFromString("#6a6e75") as SolidColorBrush;
            }
        }

        /// <summary>
        /// Hover frame: caps at x 4 and body column 1, with its own text colour.
        /// </summary>
        private void MB_MEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(4, 0, 4, 29));
                this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(4, 0, 4, 29));
                this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(1, 0, 1, 29));
                this.btnText.Foreground = new BrushConverter().ConvertFromString("#497d9f") as SolidColorBrush;
            }
        }

        /// <summary>
        /// Pressed frame: caps at x 8 and body column 2. Only the look changes, because this class
        /// declares no click event of its own.
        /// </summary>
        private void M_Down(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(8, 0, 4, 29));
                this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(8, 0, 4, 29));
                this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(2, 0, 1, 29));
                this.btnText.Foreground = new BrushConverter().ConvertFromString("#0067ab") as SolidColorBrush;
            }
        }

        /// <summary>
        /// On release the bar goes to the hover frame rather than the normal one, since the pointer
        /// is still over the canvas when the button comes up there.
        /// </summary>
        private void M_Up(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnRight.Source = new CroppedBitmap(btnEndSource, new Int32Rect(4, 0, 4, 29));
                this.btnLeft.Source = new CroppedBitmap(btnStartSource, new Int32Rect(4, 0, 4, 29));
                this.btnBody.Source = new CroppedBitmap(btnBodySource, new Int32Rect(1, 0, 1, 29));
                this.btnText.Foreground = new BrushConverter().ConvertFromString("#497d9f") as SolidColorBrush;
            }
        }
    }
}
