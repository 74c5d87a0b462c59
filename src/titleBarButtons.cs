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
                    this.showSlice(0);

                    this.IsEnabledChanged += (sender, e) => this.showSlice(0);
                    this.btnImage.MouseEnter += (sender, e) => this.showSlice(16);
                    this.btnImage.MouseLeave += (sender, e) => this.showSlice(0);

                    this.btnImage.MouseLeftButtonDown += (sender, e) => this.showSlice(32);
                    // Release shows the hover slice again because the pointer is still over the
                    // button.
                    this.btnImage.MouseLeftButtonUp += (sender, e) => this.showSlice(16);
                }
            }
        }

        /// <summary>
        /// Shows the slice at x, or the disabled slice while the button is disabled.
        /// </summary>
        private void showSlice(int x)
        {
            this.btnImage.Source = new CroppedBitmap(btnSource, new Int32Rect(this.IsEnabled ? x : 48, 0, 16, 16));
        }
    }
}
