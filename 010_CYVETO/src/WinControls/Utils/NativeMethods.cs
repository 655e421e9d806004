/*
 * Changes the look of a WinForms ToolTip by reaching its native window. GetNativeWindow reads the
 * ToolTip's private "window" field by reflection, and each public method then either rewrites the
 * window style or sends a tooltip message to that handle. The handle must already exist, so these
 * calls only work after the tooltip has created its window; otherwise GetNativeWindow throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
namespace CYVETO.WinControls.Utils
{
	public class NativeMethods
	{
		#region Constants & Enums
		/// <summary>
		/// This value exceeds int.MaxValue, hence the long constants and the unchecked cast when
		/// the style is set.
		/// </summary>
		const long WS_POPUP = 0x80000000L;
		const long TTS_BALLOON = 0x40L;
		const long TTS_NOFADE = 0x20L;
		/// <summary>
		/// Index of the window style for SetWindowLong.
		/// </summary>
		const int GWL_STYLE = -16;
		const int WM_USER = 0x0400; // http://msdn.microsoft.com/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowmessages/wm_user.asp
		const int TTM_SETTIPBKCOLOR = WM_USER + 19;
		const int TTM_SETTITLE = (WM_USER + 32);
		const int TTF_TRANSPARENT = 0x0100;
		const int TTM_SETTIPTEXTCOLOR = WM_USER + 20;
		/// <summary>
		/// Passed as the wParam of TTM_SETTITLE to choose the icon shown beside the title.
		/// </summary>
		public enum ToolTipIcon: int
		{
			TTI_INFO = 1,
			TTI_WARNING = 2,
			TTI_ERROR = 3
		}
		#endregion
		#region DLLs
		[DllImport("user32.dll", EntryPoint = "SetWindowLong")]
		static extern int SetWindowLong(
			IntPtr hwnd, 
			int index, 
			int val);
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(IntPtr hwnd,int msg,int wParam,string lParam);
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
		private static extern int SendMessage(IntPtr hwnd,int msg,int wParam,int lParam);
		[DllImport("user32.dll", EntryPoint = "DestroyWindow")]
		private static extern long DestroyWindow(IntPtr hwnd);
		#endregion
		/// <summary>
		/// Private constructor, so the class is used only through its static methods.
		/// </summary>
		private NativeMethods()
		{
		}
		public static void SetBalloonStyle(ToolTip toolTip)
		{
			NativeWindow nativeWindow = GetNativeWindow(toolTip);
			// Replaces the whole style rather than adding to the old one. 0x80000000 | 0x40 | 0x20
			// = 0x80000060, which the unchecked cast turns into the int -2147483552.
			SetWindowLong(nativeWindow.Handle, GWL_STYLE, unchecked((int)(WS_POPUP | TTS_BALLOON | TTS_NOFADE)));
		}
		public static void DestroyBalloon(ToolTip toolTip)
		{
			// Any exception, including the one from GetNativeWindow when no handle exists, is
			// swallowed, so this method does not throw.
			try 
			{
				NativeWindow nativeWindow = GetNativeWindow(toolTip);
				DestroyWindow(nativeWindow.Handle);
			} 
			catch (Exception) 
			{
			}
		}
		public static void SetBaloonTitle(ToolTip toolTip, string title, ToolTipIcon toolTipIcon)
		{
			NativeWindow nativeWindow = GetNativeWindow(toolTip) ;
			// wParam carries the icon value and lParam the title text.
			SendMessage(nativeWindow.Handle, TTM_SETTITLE, (int) toolTipIcon, title);
		}
		public static void SetBaloonForeColor(ToolTip toolTip, Color color)
		{
			// ToWin32 yields a 0x00BBGGRR value; for example, Color.Red gives 0x000000FF, which is
			// 255.
			int winColor = ColorTranslator.ToWin32(color);
			NativeWindow nativeWindow = GetNativeWindow(toolTip);
			SendMessage(nativeWindow.Handle, TTM_SETTIPTEXTCOLOR, winColor, 0);
		}
		public static void SetBaloonBackColor(ToolTip toolTip, Color color)
		{
			int winColor = ColorTranslator.ToWin32(color);
			NativeWindow nativeWindow = GetNativeWindow(toolTip);
			SendMessage(nativeWindow.Handle, TTM_SETTIPBKCOLOR, winColor, 0);
		}
        /// <summary>
        /// Z toolTipu dostane jeho window
        /// </summary>
        /// <param name="toolTip"></param>
        /// <returns></returns>
		private static NativeWindow GetNativeWindow(ToolTip toolTip)
		{
			// The binding flags include both Instance and Static, so a static field named "window"
			// would also match.
			FieldInfo fieldInfo = toolTip.GetType().GetField("window", BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic);
			NativeWindow nativeWindow = (NativeWindow)fieldInfo.GetValue(toolTip);
			// A zero handle means the native window has not been created yet.
			if (nativeWindow.Handle == IntPtr.Zero)
				throw new ArgumentNullException("window handle is not crated.");
			return nativeWindow;
		}
	}
}
