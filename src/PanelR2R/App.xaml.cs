/*
 * Starts the WPF app and exits at once if any command-line argument is given. Otherwise it routes
 * unhandled exceptions to a handler that logs them. For Win32 error 1816, the handler also reports
 * GlobalVariable.calibrationResult and ends the process.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace PanelR2R
{
    /// <summary>
    /// App.xaml 的互動邏輯
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // 如果有上傳參數，錯誤退出
            if (e.Args.Length != 0) { 
                LogManager.Log("Error have command args.", LogManager.LogLevel.Critical);
                // Exit code 0 is used even for this rejected start, and the process ends before
                // the exception handler below is attached.
                System.Environment.Exit(0);
            }

            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        }

        // 未捕獲異常處理
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = (Exception)e.ExceptionObject;
            LogManager.Log($"發生未被捕獲的例外: {ex.Message}", LogManager.LogLevel.Critical);

            // 判斷 Windows 錯誤碼 1816
            if (ex is Win32Exception win32Ex && win32Ex.NativeErrorCode == 1816)
            {
                LogManager.Log($"發生未被捕獲的例外: 配額不足無法處理此命令。: {ex.Message}", LogManager.LogLevel.Critical);
                // A result of 0 shows the success text; any other value is shown as the state
                // code, e.g. 5 gives "State code: 5".
                if(GlobalVariable.calibrationResult == 0)
                {
                    System.Windows.MessageBox.Show("Success, Thanks for using.");
                    Environment.Exit(0);
                }
                else
                {
                    System.Windows.MessageBox.Show(string.Format("State code: {0}, \nplease contact an authorized service center for assistance.", GlobalVariable.calibrationResult));
                    Environment.Exit(0);
                }
            }
        }
    }
}
