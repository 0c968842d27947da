/*
 * Window hosting a CommonDialogWithTitle, filled and shown through the static ShowCommonDialog on
 * the shared dialogWindow. On load it becomes a tool window covering the main window. Its OK
 * handler picks an action from GlobalVariable.messageState. Closing is always cancelled, so the
 * instance stays reusable.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Interop;

namespace PanelR2R
{
    /// <summary>
    /// CommonDialogWithTitleWindow.xaml 的互動邏輯
    /// </summary>
    public partial class CommonDialogWithTitleWindow : Window
    {
        // 定義靜態實例變數，用於實現單例模式
        private static CommonDialogWithTitleWindow _CommonDialogWithTitleWindowInst = null;

        // 額外造視窗，顯示MessageBox
        public static CommonDialogWithTitleWindow dialogWindow = new CommonDialogWithTitleWindow();
        /// <summary>
        /// Extended style bit that keeps the window out of the taskbar and Alt+Tab; it is OR-ed
        /// into the existing styles on load.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x80; // 工具視窗樣式
        /// <summary>
        /// Index -20 makes GetWindowLong/SetWindowLong act on the extended style rather than the
        /// basic style.
        /// </summary>
        private const int GWL_EXSTYLE = -20; // 視窗擴展樣式的索引

        // 使用靜態方法調用 Windows API 來修改視窗樣式
        // GetWindowLong/SetWindowLong 在 32 與 64 位元 user32 都有，擴展樣式只用 32 位元
        [DllImport("user32.dll")]
        public static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll")]
        public static extern IntPtr SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        // 提供靜態方法來獲取 dialogWindow 實例的單例
        public static CommonDialogWithTitleWindow getInstance()
        {
            // Built on first call and reused afterwards; this instance is separate from
            // dialogWindow, which ShowCommonDialog fills.
            if (_CommonDialogWithTitleWindowInst == null)
            {
                _CommonDialogWithTitleWindowInst = new CommonDialogWithTitleWindow();
            }
            return _CommonDialogWithTitleWindowInst;
        }

        // 構造函數，初始化組件
        public CommonDialogWithTitleWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 加載窗口時加強彈窗
        /// </summary>
        private void CommonDialogWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // 獲取窗口句柄
            var helper = new WindowInteropHelper(this);
            // Read during Loaded, when the native handle exists; the current flags are kept and
            // only the tool-window bit is added.
            int exStyle = GetWindowLong(helper.Handle, GWL_EXSTYLE);

            // 修改視窗樣式
            exStyle |= WS_EX_TOOLWINDOW;
            SetWindowLong(helper.Handle, GWL_EXSTYLE, (IntPtr)exStyle);

            // 設定窗口大小
            if (Application.Current.MainWindow.WindowState == WindowState.Maximized)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                // A non-maximized main window is matched by position and size so the dialog covers
                // it exactly.
                this.Left = Application.Current.MainWindow.Left;
                this.Top = Application.Current.MainWindow.Top;
                this.Width = Application.Current.MainWindow.Width;
                this.Height = Application.Current.MainWindow.Height;
            }

            // 增加視窗自動化屬性
            AutomationProperties.SetName(CommonDialogWindow, DialogName.TitleTextName.Text);
        }

        /// <summary>
        /// 抓取彈窗按鈕點擊行為
        /// </summary>
        private void DialogName_OKBtnClick(object sender, EventArgs e)
        {
            // Disabling first blocks repeated clicks while the action runs; ShowCommonDialog
            // re-enables the window.
            this.IsEnabled = false;
            LogManager.Log("User has click confirm", LogManager.LogLevel.Critical);
            GlobalVariable.isDialogUsing = false;

            // 檢察燒機行當
            if (GlobalVariable.messageState == 1)
            {
                GlobalVariable.CallWarmUpMessageBox();
                return;
            }

            // 執行校正
            if (GlobalVariable.messageState == 2)
            {
                // Calibration is flagged before it starts, so a ShowCommonDialog call meanwhile
                // updates the texts and re-enables the window but leaves OK disabled.
                this.IsEnabled = false;
                GlobalVariable.isCalibrationUsing = true;
                DialogName.OkBtn.IsEnabled = false;
                CtrFlow.getInstance().Calibration();
                return;
            }

            // State 3 exits; any other state falls through to hiding dialogWindow.
            if (GlobalVariable.messageState == 3)
            {
                GlobalVariable.ExitProgram();
                return;
            }

            // 隱藏视窗
            dialogWindow.Hide();
        }

        /// <summary>
        /// 通用对话框显示方法
        /// </summary>
        public static void ShowCommonDialog(string title, string content, string okText, string cancelText, Visibility cancelVisibility)
        {
            dialogWindow.DialogName.TitleText = title;
            dialogWindow.DialogName.ContentText = content;
            dialogWindow.DialogName.OKBtnText = okText;
            dialogWindow.DialogName.CancelBtnText = cancelText;
            dialogWindow.DialogName.CancelBtnVisibility = cancelVisibility;

            // 检查是否正在进行校准，如果没有则打开对话框并启用确认按钮
            try
            {
                if (!GlobalVariable.isCalibrationUsing)
                {
                    GlobalVariable.isDialogUsing = true;
                    dialogWindow.Visibility = Visibility.Visible;
                    // 啟用彈窗按鈕
                    dialogWindow.DialogName.OkBtn.IsEnabled = true;
                }
                // 啟用彈窗
                dialogWindow.IsEnabled = true;
            }
            catch (Win32Exception ex)
            {
                // A Win32Exception clears the in-use flag before being reported; other exceptions
                // are only reported.
                GlobalVariable.isDialogUsing = false; // 捕獲到例外時將布林值設為 false
                MessageBox.Show("發生了配額不足的例外狀況: " + ex.Message, "錯誤", MessageBoxButton.OK, MessageBoxImage.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show("發生了其他例外狀況: " + ex.Message, "錯誤", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// 彈窗按下 x 時，取消關閉彈窗
        /// </summary>
        private void CommonDialogWindow_Closing(object sender, CancelEventArgs e)
        {
            // The window stays open; only the in-use flag is cleared.
            LogManager.Log("User has clicked close dialogWindow", LogManager.LogLevel.Critical);
            // 取消視窗關閉
            e.Cancel = true;
            GlobalVariable.isDialogUsing = false;
        }
    }
}
