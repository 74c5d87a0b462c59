/*
 * Shows a two-state 13x13 box drawn from one of two sprite strips (one for selected, one for
 * unselected) and toggles that state on each left-button release. OnApplyTemplate finds the chkBox
 * image part, resets status to false, draws the starting frame and hooks enable, hover and button
 * events on the image itself. Every handler picks the strip from status and the frame from the
 * event. Both sprite sources must be assigned before the template is applied.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace SelreVia
{
    public class checkBox: System.Windows.Controls.Control
    {
        static checkBox()
        {
            // Points the default style at this type, which supplies the template containing the
            // chkBox image part.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(checkBox), new FrameworkPropertyMetadata(typeof(checkBox)));
        }

        /// <summary>
        /// Current checked state, read by every handler to choose a strip. Writing it from outside
        /// does not redraw; the image only changes at the next enable or mouse event.
        /// </summary>
        public bool status;
        private System.Windows.Controls.Image chkBox;

        /// <summary>
        /// Each strip holds four 13x13 frames side by side: x 0 normal, 13 hover, 26 pressed, 39
        /// disabled.
        /// </summary>
        public BitmapSource checkBoxSelectedSource;
        public BitmapSource checkBoxUnselectedSource;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template != null)
            {
                this.chkBox = this.GetTemplateChild("chkBox") as System.Windows.Controls.Image;
                // Every template application starts the box unchecked and discards any status set
                // earlier.
                this.status = false;

                // With no chkBox part, nothing is drawn and no handlers are attached, so the
                // control stays inert.
                if (this.chkBox != null)
                {
                    // Because status was just set to false, only the unselected branches can run
                    // here: the frame at x 0 when enabled, or x 39 when disabled.
                    if (IsEnabled)
                    {
                        if (status)
                        {
                            this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(0, 0, 13, 13));
                        }

                        else
                        {
                            this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(0, 0, 13, 13));
                        }
                    }

                    else
                    {
                        if (status)
                        {
                            this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(39, 0, 13, 13));
                        }

                        else
                        {
                            this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(39, 0, 13, 13));
                        }
                    }

                    // The image is sized to the control's Height and Width rather than to the
                    // 13x13 frame.
                    this.chkBox.Height = this.Height;
                    this.chkBox.Width = this.Width;

                    // Mouse handlers go on the image, so only pointer actions over the box itself
                    // count.
                    this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.chkBox_isEnableChanged);
                    this.chkBox.MouseEnter += new System.Windows.Input.MouseEventHandler(this.MB_MEnter);
                    this.chkBox.MouseLeave += new System.Windows.Input.MouseEventHandler(this.MB_MLeave);

                    this.chkBox.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.M_Down);
                    this.chkBox.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.M_Up);
                }
            }
        }

        /// <summary>
        /// Keeps the strip for the current status and switches between the normal frame (x 0) and
        /// the disabled frame (x 39).
        /// </summary>
        private void chkBox_isEnableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsEnabled)
            {
                if (status)
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(0, 0, 13, 13));
                }

                else
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(0, 0, 13, 13));
                }
            }

            else
            {
                if (status)
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(39, 0, 13, 13));
                }

                else
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(39, 0, 13, 13));
                }
            }
        }

        /// <summary>
        /// Restores the normal frame for the current status, undoing hover or pressed. Nothing
        /// happens while disabled.
        /// </summary>
        private void MB_MLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                if (status)
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(0, 0, 13, 13));
                }

                else
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(0, 0, 13, 13));
                }
            }
        }

        /// <summary>
        /// Hover frame at x 13 of the strip for the current status.
        /// </summary>
        private void MB_MEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                if (status)
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(13, 0, 13, 13));
                }

                else
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(13, 0, 13, 13));
                }
            }
        }

        /// <summary>
        /// Pressed frame at x 26 of the strip for the current status.
        /// </summary>
        private void M_Down(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsEnabled)
            {
                if (status)
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(26, 0, 13, 13));
                }

                else
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(26, 0, 13, 13));
                }
            }
        }

        /// <summary>
        /// The toggle happens on release over the image, not on press. Status flips first, so the
        /// redraw uses the new strip, and the frame shown is the normal one at x 0 even though the
        /// pointer is still over the box.
        /// </summary>
        private void M_Up(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsEnabled)
            {
                status = !status;

                if (status)
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxSelectedSource, new Int32Rect(0, 0, 13, 13));
                }

                else
                {
                    this.chkBox.Source = new CroppedBitmap(checkBoxUnselectedSource, new Int32Rect(0, 0, 13, 13));
                }
            }
        }
    }
}
