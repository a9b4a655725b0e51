/*
 * Maximizes the window that is in front when this component starts, through Win32 ShowWindow.
 */
using System;
using System.Runtime.InteropServices;   
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

//窗口最大限化
public class WindowMaxAndMin : MonoBehaviour
{
    #region 定义常量
    private const int SW_SHOWNORMAL = 1;//还原
    private const int SW_SHOWMINIMIZED = 2;
    /// <summary>
    /// ShowWindow takes 3 to maximize, 2 to minimize, and 1 to restore.
    /// </summary>
    private const int SW_SHOWMAXIMIZED = 3;//显示
    #endregion

    [DllImport("user32.dll")]
    public static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);
    [DllImport("user32.dll", EntryPoint = "GetForegroundWindow")]
    private static extern System.IntPtr GetForegroundWindow();

    public void Start()
    {
        // The handle is read at Start, so the window in front at that moment is the one maximized.
        ShowWindow(GetForegroundWindow(), SW_SHOWMAXIMIZED);
    }


}
