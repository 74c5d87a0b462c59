using System.Windows;
using System.Windows.Media.Imaging;

namespace SelreVia
{
    /// <summary>
    /// Skinned title bar button whose 16×16 image is cut from one strip, picked by the state.
    /// </summary>
    public class titleBarButtons : System.Windows.Controls.Control
    {
        static titleBarButtons()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(titleBarButtons), new FrameworkPropertyMetadata(typeof(titleBarButtons)));
        }

        private System.Windows.Controls.Image btnImage;

        /// <summary>
        /// The strip holds four 16 px slices in order normal, hover, pressed, disabled, at x = 0,
        /// 16, 32, 48.
        /// </summary>
        public BitmapSource btnSource;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template != null)
            {
                this.btnImage = this.GetTemplateChild("btnImage") as System.Windows.Controls.Image;

                if (this.btnImage != null)
                {
                    this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(IsEnabled ? 0 : 48, 0, 16, 16));

                    this.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.btn_isEnableChanged);
                    this.btnImage.MouseEnter += new System.Windows.Input.MouseEventHandler(this.MB_MEnter);
                    this.btnImage.MouseLeave += new System.Windows.Input.MouseEventHandler(this.MB_MLeave);

                    this.btnImage.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.M_Down);
                    this.btnImage.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(this.M_Up);
                }
            }
        }

        private void btn_isEnableChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(IsEnabled ? 0 : 48, 0, 16, 16));
        }

        private void MB_MLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(0, 0, 16, 16));
            }
        }

        private void MB_MEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(16, 0, 16, 16));
            }
        }

        private void M_Down(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(32, 0, 16, 16));
            }
        }

        /// <summary>
        /// Release shows the hover slice again because the pointer is still over the button.
        /// </summary>
        private void M_Up(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.IsEnabled)
            {
                this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(16, 0, 16, 16));
            }
        }
    }
}
