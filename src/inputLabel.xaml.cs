/*
 * Draws a 20-pixel-high text field from three sprite slices (2-pixel caps and a 1-pixel
 * stretchable body) behind a clipped label, and exposes the text through labelLabel. Setting
 * labelLabel raises labelChanged and then pushes the text into the template's label part when one
 * exists. OnApplyTemplate copies the stored text again, so a value set before the template loads
 * still shows. It also picks the enabled or disabled frame, sizes the body and text between the
 * caps, and hooks enable, hover and button events on the canvas part.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SelreVia
{
    public class inputLabel : System.Windows.Controls.Control
    {
        static inputLabel()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(inputLabel), new FrameworkPropertyMetadata(typeof(inputLabel)));
        }

        /// <summary>
        /// Raised on every assignment to labelLabel, even when the new value equals the old one,
        /// and before the displayed label is updated.
        /// </summary>
        public event EventHandler labelChanged;

        /// <summary>
        /// Listeners run first and setlabel runs after them, so a handler that reads the label
        /// part's Content still sees the previous text.
        /// </summary>
        protected virtual void OnLabelChanged()
        {
            if (labelChanged != null)
            {
                labelChanged(this, EventArgs.Empty);
            }

            setlabel();
        }

        private string _labelLabel;
        /// <summary>
        /// The text is kept in _labelLabel so that a value assigned before any template exists is
        /// still there for OnApplyTemplate.
        /// </summary>
        public string labelLabel
        {
            get
            {
                return this._labelLabel;
            }

            set
            {
                this._labelLabel = value;

                OnLabelChanged();
            }
        }

        /// <summary>
        /// Looks the label part up afresh on each call instead of relying on the cached field.
        /// Before a template is applied, GetTemplateChild finds nothing and the call does nothing.
        /// </summary>
        public void setlabel()
        {
            this.labelText = this.GetTemplateChild("labelLabel") as System.Windows.Controls.Label;

            if (this.labelText != null)
            {
                this.labelText.Content = this.labelLabel;
            }
        }

        private System.Windows.Controls.Label labelText;
        private System.Windows.Controls.Image labelLeft;
        private System.Windows.Controls.Image labelBody;
        private System.Windows.Controls.Image labelRight;
        private System.Windows.Controls.Canvas labelCanvas;

        /// <summary>
        /// Cap strips hold four 2x20 frames at x 0 normal, 2 hover, 4 pressed and 6 disabled; the
        /// body strip holds the matching 1x20 columns at x 0 to 3.
        /// </summary>
        public BitmapSource labelStartSource;
        public BitmapSource labelEndSource;
        public BitmapSource labelBodySource;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template != null)
            {
                this.labelCanvas = this.GetTemplateChild("labelCanvas") as System.Windows.Controls.Canvas;

                // Unlike the canvas, the label and the three image parts are used without null
                // checks, so the template must contain all of them.
                this.labelText = this.GetTemplateChild("labelLabel") as System.Windows.Controls.Label;
                this.labelLeft = this.GetTemplateChild("labelLeft") as System.Windows.Controls.Image;
                this.labelRight = this.GetTemplateChild("labelRight") as System.Windows.Controls.Image;
                this.labelBody = this.GetTemplateChild("labelBody") as System.Windows.Controls.Image;

                this.labelText.Content = this._labelLabel;

                // The slices and the text colour follow IsEnabled from the start, as after a change.
                this.MB_isEnableChanged(this, new DependencyPropertyChangedEventArgs());

                // Body and text both span the gap between the caps. With caps of Width 2 and a
                // control Width of 120, each gets 116 and the right cap's left margin becomes 2 +
                // 116 = 118. Clipping cuts off text wider than the label's bounds.
                this.labelBody.Width = this.Width - this.labelRight.Width - this.labelLeft.Width;
                this.labelText.Width = this.Width - this.labelRight.Width - this.labelLeft.Width;
                this.labelText.ClipToBounds = true;

                this.labelRight.Margin = new Thickness(this.labelLeft.Width + this.labelBody.Width, this.labelRight.Margin.Top, this.labelRight.Margin.Right, this.labelRight.Margin.Bottom);

                if (this.labelCanvas != null)
                {
                    this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.MB_isEnableChanged);
                    this.labelCanvas.MouseEnter += new System.Windows.Input.MouseEventHandler(this.MB_MEnter);
                    this.labelCanvas.MouseLeave += new System.Windows.Input.MouseEventHandler(this.MB_MLeave);

                    this.labelCanvas.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.M_Down);
                    this.labelCanvas.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.M_Up);
                }
            }
        }

        /// <summary>
        /// Reads only IsEnabled and ignores sender and e, which is what lets OnApplyTemplate call
        /// it directly with empty arguments to draw the first frame.
        /// </summary>
        private void MB_isEnableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsEnabled)
            {
                this.labelRight.Source = new CroppedBitmap(labelEndSource, new Int32Rect(0, 0, 2, 20));
                this.labelLeft.Source = new CroppedBitmap(labelStartSource, new Int32Rect(0, 0, 2, 20));
                this.labelBody.Source = new CroppedBitmap(labelBodySource, new Int32Rect(0, 0, 1, 20));
                this.labelText.Foreground = new BrushConverter().ConvertFromString("#5a697c") as SolidColorBrush;
            }

            else
            {
                this.labelRight.Source = new CroppedBitmap(labelEndSource, new Int32Rect(6, 0, 2, 20));
                this.labelLeft.Source = new CroppedBitmap(labelStartSource, new Int32Rect(6, 0, 2, 20));
                this.labelBody.Source = new CroppedBitmap(labelBodySource, new Int32Rect(3, 0, 1, 20));
                this.labelText.Foreground = new BrushConverter().ConvertFromString("#9a9a9a") as SolidColorBrush;
            }
        }

        /// <summary>
        /// Returns to the enabled normal frame and colour. The mouse handlers here do not consult
        /// IsEnabled, so whenever they run they draw enabled-state frames.
        /// </summary>
        private void MB_MLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.labelRight.Source = new CroppedBitmap(labelEndSource, new Int32Rect(0, 0, 2, 20));
            this.labelLeft.Source = new CroppedBitmap(labelStartSource, new Int32Rect(0, 0, 2, 20));
            this.labelBody.Source = new CroppedBitmap(labelBodySource, new Int32Rect(0, 0, 1, 20));
            this.labelText.Foreground = new BrushConverter().ConvertFromString("#5a697c") as SolidColorBrush;
        }

        /// <summary>
        /// Hover frame: caps at x 2, body column 1, with the darker text colour.
        /// </summary>
        private void MB_MEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            this.labelRight.Source = new CroppedBitmap(labelEndSource, new Int32Rect(2, 0, 2, 20));
            this.labelLeft.Source = new CroppedBitmap(labelStartSource, new Int32Rect(2, 0, 2, 20));
            this.labelBody.Source = new CroppedBitmap(labelBodySource, new Int32Rect(1, 0, 1, 20));
            this.labelText.Foreground = new BrushConverter().ConvertFromString("#465261") as SolidColorBrush;
        }

        /// <summary>
        /// Pressed frame: caps at x 4 and body column 2. The text keeps the same colour as hover.
        /// </summary>
        private void M_Down(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.labelRight.Source = new CroppedBitmap(labelEndSource, new Int32Rect(4, 0, 2, 20));
            this.labelLeft.Source = new CroppedBitmap(labelStartSource, new Int32Rect(4, 0, 2, 20));
            this.labelBody.Source = new CroppedBitmap(labelBodySource, new Int32Rect(2, 0, 1, 20));
            this.labelText.Foreground = new BrushConverter().ConvertFromString("#465261") as SolidColorBrush;
        }

        /// <summary>
        /// Release goes back to the hover frame, matching MB_MEnter, since the pointer is still
        /// over the canvas.
        /// </summary>
        private void M_Up(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.labelRight.Source = new CroppedBitmap(labelEndSource, new Int32Rect(2, 0, 2, 20));
            this.labelLeft.Source = new CroppedBitmap(labelStartSource, new Int32Rect(2, 0, 2, 20));
            this.labelBody.Source = new CroppedBitmap(labelBodySource, new Int32Rect(1, 0, 1, 20));
            this.labelText.Foreground = new BrushConverter().ConvertFromString("#465261") as SolidColorBrush;
        }
    }
}
