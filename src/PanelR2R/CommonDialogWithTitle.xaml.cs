/*
 * Reusable dialog body whose title, message, button captions and Cancel visibility are dependency
 * properties, so XAML can set or bind them. Its two button handlers re-raise clicks as plain
 * OKBtnClick and CancelBtnClick events for the hosting window. Unset values fall back to the
 * registered defaults.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace PanelR2R
{
    /// <summary>
    /// CommonDialogWithTitle.xaml 的互動邏輯
    /// </summary>
    public partial class CommonDialogWithTitle : UserControl
    {

        public CommonDialogWithTitle()
        {
            InitializeComponent();
        }

        public string TitleText
        {
            get { return (string)GetValue(TitleTextProperty); }
            set { SetValue(TitleTextProperty, value); }
        }

        public string ContentText
        {
            get { return (string)GetValue(ContentTextProperty); }
            set { SetValue(ContentTextProperty, value); }
        }

        public string OKBtnText
        {
            get { return (string)GetValue(OKBtnTextProperty); }
            set { SetValue(OKBtnTextProperty, value); }
        }

        public string CancelBtnText
        {
            get { return (string)GetValue(CancelBtnTextProperty); }
            set { SetValue(CancelBtnTextProperty, value); }
        }

        public Visibility CancelBtnVisibility
        {
            get { return (Visibility)GetValue(CancelBtnVisibilityProperty); }
            set { SetValue(CancelBtnVisibilityProperty, value); }
        }

        /// <summary>
        /// Until set, the title reads "Dialog Title", the content is empty, and the buttons read
        /// "OK" and "Cancel".
        /// </summary>
        public static readonly DependencyProperty TitleTextProperty = DependencyProperty.Register("TitleText", typeof(string), typeof(CommonDialogWithTitle), new PropertyMetadata("Dialog Title"));
        public static readonly DependencyProperty ContentTextProperty = DependencyProperty.Register("ContentText", typeof(string), typeof(CommonDialogWithTitle), new PropertyMetadata(""));
        public static readonly DependencyProperty OKBtnTextProperty = DependencyProperty.Register("OKBtnText", typeof(string), typeof(CommonDialogWithTitle), new PropertyMetadata("OK"));
        public static readonly DependencyProperty CancelBtnTextProperty = DependencyProperty.Register("CancelBtnText", typeof(string), typeof(CommonDialogWithTitle), new PropertyMetadata("Cancel"));
        /// <summary>
        /// The Cancel button starts Collapsed, so a dialog shows only OK unless a caller sets this
        /// to Visible.
        /// </summary>
        public static readonly DependencyProperty CancelBtnVisibilityProperty = DependencyProperty.Register("CancelBtnVisibility", typeof(Visibility), typeof(CommonDialogWithTitle), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// Raised with this control as sender and EventArgs.Empty; with no subscriber a click does
        /// nothing because of the null-conditional invoke.
        /// </summary>
        public event System.EventHandler OKBtnClick;
        public event System.EventHandler CancelBtnClick;

        /// <summary>
        /// Forwards the routed button click as OKBtnClick so subscribers need not deal with
        /// RoutedEventArgs.
        /// </summary>
        private void OKBtn_Click(object sender, RoutedEventArgs e)
        {
            // Raise the custom OKBtnClick event
            OKBtnClick?.Invoke(this, EventArgs.Empty);
        }

        private void CancelBtn_Click(object sender, RoutedEventArgs e)
        {
            // Raise the custom CancelBtnClick event
            CancelBtnClick?.Invoke(this, EventArgs.Empty);
        }
    }
}
