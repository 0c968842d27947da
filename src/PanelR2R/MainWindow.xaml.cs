/*
 * Starts the calibration dialog sequence when the main window loads.
 */
using System.Windows;

namespace PanelR2R
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 視窗載入後顯示第一個彈窗，按下 OK 進入燒機
        /// </summary>
        private void MainWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // This is step 1 of messageState, before warm-up (2) and the end of calibration (3).
            // It is set before the dialog is shown.
            GlobalVariable.messageState = 1;
            CommonDialogWithTitleWindow.ShowCommonDialog("Panel calibration", "This tool calibrates the panel.\nPress OK to go on.", "OK", "Cancel", Visibility.Collapsed);
        }
    }
}
