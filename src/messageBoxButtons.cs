using System.Windows;
using System.Windows.Media.Imaging;

namespace SelreVia
{
    /// <summary>
    /// Message box button: a buttonSmall, with its strips, slices, label and mouse states, plus an
    /// icon.
    /// </summary>
    public class messageBoxButtons : buttonSmall
    {
        static messageBoxButtons()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(messageBoxButtons), new FrameworkPropertyMetadata(typeof(messageBoxButtons)));
        }

        /// <summary>
        /// Read only in OnApplyTemplate, like btnLabel.
        /// </summary>
        public BitmapSource iconSource;

        private System.Windows.Controls.Image btnIcon;

        public double btnWidth
        {
            get { return this.Width; }
            set { this.Width = value; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            if (this.Template != null)
            {
                this.btnIcon = this.GetTemplateChild("btnIconS") as System.Windows.Controls.Image;
                this.btnIcon.Source = this.iconSource;
            }
        }
    }
}
