/*
 * Shows a modal popup with a message, an optional checkbox line and a caller-chosen row of
 * localized buttons, then reports which button closed it. The constructor attaches the window to
 * the process's main window and runs setUi, which gives each button control its label and images
 * and fixes availableWidth from the window width. showDialog sizes the window, centres the chosen
 * buttons and blocks in ShowDialog. Each click handler writes a result word plus checkBoxStat into
 * msg before closing, so callers read msg once showDialog returns.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Linq;
namespace SelreVia
{
    /// <summary>
    /// Interaction logic for HEVC_MessageBox.xaml
    /// </summary>
    public partial class HEVC_MessageBox : Window
    {
        private static bool windowActive = false;
        /// <summary>
        /// Source of every label text, fetched once in the constructor and read again in showDialog
        /// when the checkbox label is switched.
        /// </summary>
        private InternationalLanguages language;
        /// <summary>
        /// Set at the end of setUi to the window width minus 16; showDialog centres the button row
        /// on half of this value.
        /// </summary>
        public double availableWidth=0;
        /// <summary>
        /// Result read by the caller after showDialog returns, such as "ok", "ok true" or "cancel
        /// false". A click handler sets it just before closing, so closing the window any other way
        /// leaves it unchanged.
        /// </summary>
        public string msg;//message
        private bool checkBoxChecked=false;//Checkbox
        /// <summary>
        /// Stays empty until the checkbox is first clicked, then alternates between " true" and "
        /// false". So "ok" means the box was never touched, while "ok false" means it was clicked
        /// an even number of times.
        /// </summary>
        private string checkBoxStat="";
        /// <summary>
        /// Values a caller passes to showDialog. On screen the buttons appear in the fixed order
        /// coded in showDialog, not in enum order or argument order.
        /// </summary>
        public enum buttonTypes
        {
            Ok,
            Cancel,
            Skip,
            Duplicate,
            Replace,
            Stop,
            Open,
            TryAgain,
            Convert
        }
        public HEVC_MessageBox()
        {
            // The owner handle is set before InitializeComponent. If the process has no main
            // window with a handle, MainWindowHandle is zero and the popup gets no owner.
            WindowInteropHelper wih = new WindowInteropHelper(this);
            wih.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
            InitializeComponent();
            this.language =InternationalLanguages.getInstance();
            // Must follow InitializeComponent, because setUi reads the named controls and the
            // window resources created from the XAML.
            this.setUi();
        }
        /// <summary>
        /// ui initialization
        /// </summary>
        private void setUi()
        {
            // The start, end and body images are shared by every button, so all buttons get the
            // same frame and differ only in label, icon and width.
            BitmapSource btnStartSource = (BitmapSource)this.Resources["btnStart"];
            BitmapSource btnEndSource = (BitmapSource)this.Resources["btnEnd"];
            BitmapSource btnBodySource = (BitmapSource)this.Resources["btnBody"];
            BitmapSource btnCheckedSource = (BitmapSource)this.Resources["btnChecked"];
            BitmapSource btnUncheckedSource = (BitmapSource)this.Resources["btnUnchecked"];
            this.chkBox.checkBoxSelectedSource = btnCheckedSource;
            this.chkBox.checkBoxUnselectedSource = btnUncheckedSource;
            this.msgBoxCheckLabel.Content = language.IDS_DO_NOT_SHOW_AGAIN;
            BitmapSource closeBtnSource = (BitmapSource)this.Resources["btnClose"];
            this.closeBtn.btnSource = closeBtnSource;
            this.okBtn.btnLabel = language.IDS_BTN_POPUP_OK;
            BitmapSource okBtnSource = (BitmapSource)this.Resources["btnOk"];
            this.okBtn.iconSource = okBtnSource;
            this.okBtn.btnStartSource = btnStartSource;
            this.okBtn.btnEndSource = btnEndSource;
            this.okBtn.btnBodySource = btnBodySource;
            this.cancelBtn.btnLabel = language.IDS_BTN_POPUP_CANCEL;
            BitmapSource cancelBtnSource = (BitmapSource)this.Resources["btnCancel"];
            this.cancelBtn.iconSource = cancelBtnSource;
            this.cancelBtn.btnStartSource = btnStartSource;
            this.cancelBtn.btnEndSource = btnEndSource;
            this.cancelBtn.btnBodySource = btnBodySource;
            this.stopBtn.btnLabel = language.IDS_BTN_STOP;
            BitmapSource stopBtnSource = (BitmapSource)this.Resources["btnStop"];
            this.stopBtn.iconSource = stopBtnSource;
            this.stopBtn.btnStartSource = btnStartSource;
            this.stopBtn.btnEndSource = btnEndSource;
            this.stopBtn.btnBodySource = btnBodySource;
            this.copyBtn.btnLabel = language.IDS_BTN_POPUP_DUPLICATE;
            BitmapSource copyBtnSource = (BitmapSource)this.Resources["btnCopy"];
            this.copyBtn.iconSource = copyBtnSource;
            this.copyBtn.btnStartSource = btnStartSource;
            this.copyBtn.btnEndSource = btnEndSource;
            this.copyBtn.btnBodySource = btnBodySource;
            this.replaceBtn.btnLabel = language.IDS_BTN_POPUP_REPLACE;
            BitmapSource replaceBtnSource = (BitmapSource)this.Resources["btnReplace"];
            this.replaceBtn.iconSource = replaceBtnSource;
            this.replaceBtn.btnStartSource = btnStartSource;
            this.replaceBtn.btnEndSource = btnEndSource;
            this.replaceBtn.btnBodySource = btnBodySource;
            this.openBtn.btnLabel = language.IDS_BTN_OPEN_FOLDER;
            // The open, try again and convert buttons reuse the btnOk icon instead of having icons
            // of their own.
            BitmapSource openBtnSource = (BitmapSource)this.Resources["btnOk"];
            this.openBtn.iconSource = openBtnSource;
            this.openBtn.btnStartSource = btnStartSource;
            this.openBtn.btnEndSource = btnEndSource;
            this.openBtn.btnBodySource = btnBodySource;
            this.tryAgainBtn.btnLabel = language.IDS_TXT_POPUP_TRYAGAIN;
            BitmapSource tryAgainBtnSource = (BitmapSource)this.Resources["btnOk"];
            this.tryAgainBtn.iconSource = tryAgainBtnSource;
            this.tryAgainBtn.btnStartSource = btnStartSource;
            this.tryAgainBtn.btnEndSource = btnEndSource;
            this.tryAgainBtn.btnBodySource = btnBodySource;
            this.convertBtn.btnLabel = language.IDS_BTN_CONVERT;
            BitmapSource convertBtnSource = (BitmapSource)this.Resources["btnOk"];
            this.convertBtn.iconSource = convertBtnSource;
            this.convertBtn.btnStartSource = btnStartSource;
            this.convertBtn.btnEndSource = btnEndSource;
            this.convertBtn.btnBodySource = btnBodySource;
            this.skipBtn.btnLabel = language.IDS_BTN_POPUP_SKIP;
            BitmapSource skipBtnSource = (BitmapSource)this.Resources["btnSkip"];
            this.skipBtn.iconSource = skipBtnSource;
            this.skipBtn.btnStartSource = btnStartSource;
            this.skipBtn.btnEndSource = btnEndSource;
            this.skipBtn.btnBodySource = btnBodySource;
            // Uses the Width set in the XAML at construction time. showDialog later changes only
            // Height, so this value stays valid for the layout.
            availableWidth = this.Width-16;
        }
        /// <summary>
        /// drag event to move windows
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void titleBarDragEvent(object sender, MouseButtonEventArgs e)
        {
            // DragMove throws if the left button is not down, so other buttons are ignored here.
            if (e.ChangedButton == MouseButton.Left)
            {
                this.DragMove();//move windows
            }
        }
        /// <summary>
        /// set message
        /// </summary>
        /// <param name="message"></param>
        /// <param name="buttons"></param>
        public void showDialog(String message, int checkBox, params buttonTypes[] buttons)
        {
            String[] msgContents = Regex.Split(message, "\n");

            // The full message, newlines included, goes into the label. Its vertical position is
            // adjusted later in popupLabel_SizeChanged_1.
            popupLabel.Text = message;
            double buttonTop = 0;
            // A checkBox value of 1 or 2 shows the checkbox line, with a different label for each.
            // Any other value, such as the 0 passed by the one-argument overload, hides it.
            if (checkBox == 1 || checkBox == 2)//Display or not
            {
                if (checkBox == 1)
                {
                    this.msgBoxCheckLabel.Content = language.IDS_DO_NOT_SHOW_AGAIN;
                }
                else if (checkBox == 2)
                {
                    this.msgBoxCheckLabel.Content = language.IDS_TXT_POPUP_DOFORERROR;
                }
                this.checkBtn.Visibility = Visibility.Visible;
                // With the checkbox shown, the window is 25 taller and the buttons drop from 8 to
                // 29, leaving room for the checkbox line above them.
                this.Height = 210;
                buttonTop = 29;
            }
            else
            {
                // Hidden rather than Collapsed, so the checkbox still takes up its layout space.
                this.checkBtn.Visibility = Visibility.Hidden;
                this.Height = 185;
                buttonTop = 8;
            }
            double buttonLeft = 0;
            double buttonWidth = 85;
            // If Open is in the list, every button widens from 85 to 100, not just the open
            // button.
            if (buttons.Contains(buttonTypes.Open))
            {
                buttonWidth = 100;
            }
            // The start position centres the whole row inside availableWidth, with buttons
            // buttonWidth wide and 6 apart. With availableWidth 384 and buttonWidth 85, one button
            // starts at 192 - 42.5 = 149.5.
            if (buttons.Length == 1)
            {
                buttonLeft = availableWidth / 2 - buttonWidth / 2;
            }
            else if (buttons.Length == 2)
            {
                // Two buttons sit with a 6 gap centred on the midpoint. With 384 and 85 the first
                // starts at 192 - 85 - 3 = 104 and ends at 189, and the second starts at 195.
                buttonLeft = availableWidth / 2 - buttonWidth - 3;
            }
            else if (buttons.Length == 3)
            {
                // The middle button is centred on the midpoint with one button and gap to its
                // left. With 384 and 85 the row starts at 192 - 42.5 - 6 - 85 = 58.5.
                buttonLeft = availableWidth / 2 - buttonWidth / 2 - 6 - buttonWidth;
            }
            else if (buttons.Length == 4)
            {
                // With 384 and 85 the row starts at 192 - 3 - 85 - 6 - 85 = 13 and ends at 13 + 4
                // × 85 + 3 × 6 = 371, leaving 13 on each side.
                buttonLeft = availableWidth / 2 - 3 - buttonWidth - 6 - buttonWidth;
            }
            // Buttons are laid out in this fixed order (open, try again, replace, skip, duplicate,
            // convert, ok, cancel, stop), whatever order the caller passes them in. Each placed
            // button moves buttonLeft right by its width plus the 6 gap.
            if (buttons.Contains(buttonTypes.Open))
            {
                this.openBtn.btnWidth = buttonWidth;
                this.openBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.openBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.TryAgain))
            {
                this.tryAgainBtn.btnWidth = buttonWidth;
                this.tryAgainBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.tryAgainBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Replace))
            {
                this.replaceBtn.btnWidth = buttonWidth;
                this.replaceBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.replaceBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Skip))
            {
                this.skipBtn.btnWidth = buttonWidth;
                this.skipBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.skipBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Duplicate))
            {
                this.copyBtn.btnWidth = buttonWidth;
                this.copyBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.copyBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Convert))
            {
                this.convertBtn.btnWidth = buttonWidth;
                this.convertBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.convertBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Ok))
            {
                this.okBtn.btnWidth = buttonWidth;
                this.okBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.okBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Cancel))
            {
                this.cancelBtn.btnWidth = buttonWidth;
                this.cancelBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.cancelBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            if (buttons.Contains(buttonTypes.Stop))
            {
                this.stopBtn.btnWidth = buttonWidth;
                this.stopBtn.Margin = new Thickness(buttonLeft, buttonTop, 0, 0);
                this.stopBtn.Visibility = Visibility.Visible;
                buttonLeft = buttonLeft + buttonWidth + 6;
            }
            // Blocks until a handler calls Close, so msg already holds the result when this method
            // returns.
            this.ShowDialog();
        }
        /// <summary>
        /// Shorthand for a plain popup with a single OK button and no checkbox.
        /// </summary>
        public void showDialog(String message)
        {
            this.showDialog(message, 0, buttonTypes.Ok);
        }
        /// <summary>
        /// click close button
        /// </summary>
        private void closeBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The title-bar close button gives its own result word, "close", so callers can tell
            // it apart from "cancel".
            this.msg = "close" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click ok button
        /// </summary>
        private void okBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Each handler follows the same pattern: a lowercase action word, then checkBoxStat,
            // whose leading space lets the caller split the result into action and checkbox state.
            this.msg = "ok" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click skip button
        /// </summary>
        private void skipBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.msg = "skip" + this.checkBoxStat;
            this.Close();
        }

        /// <summary>
        /// click replace button
        /// </summary>
        private void replaceBtn_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Unlike the other buttons, replace reacts to the mouse press rather than the release,
            // so the popup closes as soon as the button goes down.
            this.msg = "replace" + this.checkBoxStat;
            this.Close();
        }

        /// <summary>
        /// click copy button
        /// </summary>
        private void copyBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The Duplicate value is shown by copyBtn and reported as "duplicate".
            this.msg = "duplicate" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click stop button
        /// </summary>
        private void stopBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.msg = "stop" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click cancel button
        /// </summary>
        private void cancelBtn_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.msg = "cancel" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click open button
        /// </summary>
        private void openBtn_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            this.msg = "open" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click try again button
        /// </summary>
        private void tryAgainBtn_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            // The result is written as the single word "tryagain" with no space, so splitting on
            // the space still yields one action token.
            this.msg = "tryagain" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// click convert button
        /// </summary>
        private void convertBtn_MouseLeftButtonUp_1(object sender, MouseButtonEventArgs e)
        {
            this.msg = "convert" + this.checkBoxStat;
            this.Close();
        }
        /// <summary>
        /// toggle checkbox state
        /// </summary>
        private void chkBox_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            // Each click flips the flag and rewrites checkBoxStat to match, so the first click
            // reports " true".
            if (this.checkBoxChecked)
            {
                this.checkBoxChecked = false;
                this.checkBoxStat = " false";
            }
            else
            {
                this.checkBoxChecked = true;
                this.checkBoxStat = " true";
            }

        }
        private void Window_Closed(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// message size changed event
        /// </summary>
        private void popupLabel_SizeChanged_1(object sender, SizeChangedEventArgs e)
        {
            // Vertically centres the message in a band 74 units high. For example, an ActualHeight
            // of 30 gives a top padding of (74 - 30) / 2 = 22.
            this.popupLabel.Padding = new Thickness(0, (74-this.popupLabel.ActualHeight) / 2, 0, 0);
        }




    }
}
