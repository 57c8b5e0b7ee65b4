/*
 * Swaps the system's normal arrow cursor for one loaded from bytes, an icon or a cursor file, and
 * swaps it back. Each setter restores any active replacement, saves a copy of the current arrow,
 * loads the new cursor into CursorHandle and installs it. The byte and icon setters go through a
 * temporary file that RestoreCursors deletes. All state is static, so one replacement is active at
 * a time.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;

namespace AreaSelection.Forms
{
	public class CursorManager
	{
		[DllImport("user32.dll")]
		public static extern bool DestroyCursor(IntPtr hCursor);
		
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public extern static bool DestroyIcon(IntPtr handle);
		/// <summary>
		/// Non-zero while a replacement cursor is installed; each setter checks it to decide
		/// whether to restore first.
		/// </summary>
		public static IntPtr CursorHandle = IntPtr.Zero;
		private static IntPtr originalArrowCursor = IntPtr.Zero;
		
		public static string TempFilePath = "";
		
		private class NativeMethods
		{
			[DllImport("user32.dll")]
			internal static extern IntPtr LoadCursorFromFile(string fileName);
			
			[DllImport("user32.dll")]
			internal static extern bool SetSystemCursor(IntPtr hCursor, uint dw);
			
			/// <summary>
			/// 32512 is the Win32 id of the normal arrow cursor; it is the SetSystemCursor target,
			/// and the int twin below is the resource id given to LoadCursorW.
			/// </summary>
			internal const uint ArrowCursorId = 32512;
			internal const uint NoCursorId = 32648;
			internal const int ArrowCursorIdAsInt = 32512;
			
			[DllImport("gdi32.dll")]
            public static extern bool DeleteObject(IntPtr hObject);
            
            [DllImport("user32.dll")]
            public static extern IntPtr CopyIcon(IntPtr hIcon);
			
			[DllImport("user32.dll", CharSet = CharSet.Unicode, CallingConvention = CallingConvention.StdCall)]
			public static extern IntPtr LoadCursorW(IntPtr hInstance, int lpCursorName);			
		}
		
		public static void RestoreCursors()
		{
				// SetSystemCursor takes over the handle it is given and destroys it, so neither the
				// saved copy nor the replacement is destroyed again here; the swap is over.
				NativeMethods.SetSystemCursor(originalArrowCursor, NativeMethods.ArrowCursorId);
				originalArrowCursor = IntPtr.Zero;
				NativeMethods.SetSystemCursor(IntPtr.Zero, NativeMethods.ArrowCursorId);
				CursorHandle = IntPtr.Zero;
				
				// TempFilePath stays set after the file is deleted; the File.Exists checks in the
				// setters cover a path whose file is already gone.
				if(TempFilePath != string.Empty && File.Exists(TempFilePath))
				{
					File.Delete(TempFilePath);
				}
		}
		
		public static void SetCursorFromBytes(byte[] filebytes)
		{
			// Restoring first means the arrow copied below is the original, not the replacement
			// that is about to be swapped out.
			if (CursorHandle != IntPtr.Zero)
			{				
				RestoreCursors();
			}
						
			// A copy is kept because SetSystemCursor consumes the handle it installs; this copy is
			// what RestoreCursors hands back.
			originalArrowCursor = NativeMethods.CopyIcon(NativeMethods.LoadCursorW(IntPtr.Zero, NativeMethods.ArrowCursorIdAsInt));
			
			//write the bytes to a temp file first
			//store filename in TempFilePath
			if(TempFilePath != string.Empty && File.Exists(TempFilePath))
			{
				File.Delete(TempFilePath);
			}
			
			// GetTempFileName creates an empty file and returns its path; the path is recorded
			// before writing so RestoreCursors can delete it later.
			string filename = Path.GetTempFileName();
			TempFilePath = filename;
			
			using (FileStream fs = File.Create(filename)) 
			using (BinaryWriter writer = new BinaryWriter(fs)) 
				writer.Write(filebytes);
			
			CursorHandle = NativeMethods.LoadCursorFromFile(filename);
			
			NativeMethods.SetSystemCursor(CursorHandle, NativeMethods.ArrowCursorId);
		}
		
		//fromicon
		public static void SetCursorFromIcon(System.Drawing.Icon icon)
		{
			if (CursorHandle != IntPtr.Zero)
			{				
				RestoreCursors();
			}
						
			originalArrowCursor = NativeMethods.CopyIcon(NativeMethods.LoadCursorW(IntPtr.Zero, NativeMethods.ArrowCursorIdAsInt));
			
			//convert from icon to temp file first
			//store filename in TempFilePath
			if(TempFilePath != string.Empty && File.Exists(TempFilePath))
			{
				File.Delete(TempFilePath);
			}
			
			string filename = Path.GetTempFileName();
			StreamWriter sw = new StreamWriter(filename);
			icon.Save(sw.BaseStream);
			sw.Close();
			sw.Dispose();
			CursorHandle = NativeMethods.LoadCursorFromFile(filename);
			TempFilePath = filename;
			NativeMethods.SetSystemCursor(CursorHandle, NativeMethods.ArrowCursorId);
		}
		
		//frompath
		public static void SetCursorFromFile(string fileName)
		{
			if (CursorHandle != IntPtr.Zero)
			{				
				RestoreCursors();
			}
						
			originalArrowCursor = NativeMethods.CopyIcon(NativeMethods.LoadCursorW(IntPtr.Zero, NativeMethods.ArrowCursorIdAsInt));

			// The caller's file is never recorded in TempFilePath, so RestoreCursors never deletes
			// it.
			CursorHandle = NativeMethods.LoadCursorFromFile(fileName);
			NativeMethods.SetSystemCursor(CursorHandle, NativeMethods.ArrowCursorId);
		}


	}
}
