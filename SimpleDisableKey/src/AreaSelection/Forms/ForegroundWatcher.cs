/*
 * Reports which program owns the foreground window. Start installs a system-wide, out-of-context
 * WinEvent hook for foreground changes. On each change OnWinEvent resolves the window's process
 * and stores its lowercase file name without extension in frmMain.InstantProgramName. It then
 * calls OnForegroundProgramChanged on frmMain.Instance when one exists. Stop removes the hook.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;

namespace AreaSelection.Forms
{
	public class ForegroundWatcher
	{
		internal delegate void WinEventProc(IntPtr hWinEventHook, uint iEvent, IntPtr hWnd,int idObject, int idChild, int dwEventThread, int dwmsEventTime);

		[DllImport("user32.dll")]
		public static extern IntPtr GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

		[DllImport("user32.dll")]
		private static extern IntPtr GetForegroundWindow();

		[DllImport("user32.dll", SetLastError = true)]
		internal static extern IntPtr SetWinEventHook(uint eventMin, uint eventMax,IntPtr hmodWinEventProc,WinEventProc lpfnWinEventProc, int idProcess,int idThread, uint dwFlags);

		[DllImport("user32.dll")]
		internal static extern int UnhookWinEvent(IntPtr hWinEventHook);

		
		private const uint WINEVENT_OUTOFCONTEXT = 0;
		private const uint EVENT_SYSTEM_FOREGROUND = 3;
		private IntPtr _hook;

		/// <summary>
		/// Kept in a field so the garbage collector does not free the delegate while native code
		/// still holds its pointer.
		/// </summary>
		WinEventProc _delegate;
		
		private string GetActiveWindowsProcessname()
		{
			try
			{
				IntPtr _appwindow = GetForegroundWindow();
				uint pid;
				GetWindowThreadProcessId(_appwindow, out pid);
				using (Process p = Process.GetProcessById((int)pid))
					return Path.GetFileNameWithoutExtension(SimpleDisableKey.ProcessHelper.GetExecutablePath(p));
			}
			catch
			{
				// Any failure, such as a process that has already exited, yields an empty name.
				return "";
			}
		}
		
		public void Start()
		{
			try
			{
				_delegate = new WinEventProc(OnWinEvent);
				// Zero process and thread ids hook every process; out-of-context callbacks arrive
				// on this thread, which needs a message loop for them to be delivered.
				_hook = SetWinEventHook(EVENT_SYSTEM_FOREGROUND,EVENT_SYSTEM_FOREGROUND, IntPtr.Zero, _delegate, 0, 0, 0);
			}
			catch{}
		}

		public void Stop()
		{
			try
			{
				UnhookWinEvent(_hook);
			}
			catch{}
		}

		private static void OnWinEvent(IntPtr hWinEventHook, uint iEvent,IntPtr hWnd, int idObject,int idChild, int dwEventThread, int dwmsEventTime)
		{
			try
			{
				try
				{
					// Cleared first so that a failed lookup leaves an empty name rather than the
					// previous program's.
					SimpleDisableKey.frmMain.InstantProgramName = "";
					uint processId;
					IntPtr activeWindowHandle = GetWindowThreadProcessId(hWnd, out processId);
					Process p = Process.GetProcessById((int)processId);
					string processname = Path.GetFileNameWithoutExtension(SimpleDisableKey.ProcessHelper.GetExecutablePath(p)).ToLower();
					p.Dispose();
					SimpleDisableKey.frmMain.InstantProgramName = processname;
					if(SimpleDisableKey.frmMain.Instance != null)
					{
						SimpleDisableKey.frmMain.Instance.OnForegroundProgramChanged(null, null);
					}
				}
				catch
				{
				}				
			}
			finally
			{
			}
		}
	}
}
