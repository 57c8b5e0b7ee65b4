using System;
using System.Runtime.InteropServices;

namespace SimpleDisableKeyMainService
{
    /// <summary>
    /// The user of the active console session, and starting a program as that user, from a
    /// service that runs as the system account.
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// WTSGetActiveConsoleSessionId returns 0xFFFFFFFF when no session is attached to the
        /// console, for example while sessions are being switched.
        /// </summary>
        private const uint INVALID_SESSION_ID = 0xFFFFFFFF;
        private const int TokenUser = 1;
        private const uint MAXIMUM_ALLOWED = 0x02000000;
        private const int SecurityImpersonation = 2;
        private const int TokenPrimary = 1;
        private const uint CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        private const uint CREATE_NO_WINDOW = 0x08000000;
        private const uint CREATE_NEW_CONSOLE = 0x00000010;
        private const short SW_HIDE = 0;
        private const short SW_SHOW = 5;
        private const int STARTF_USESHOWWINDOW = 0x00000001;

        /// <summary>
        /// CharSet.Unicode marshals the strings as wide strings, which matches the
        /// CreateProcessAsUserW that the Unicode import of CreateProcessAsUser binds to.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct STARTUPINFO
        {
            public int cb;
            public string lpReserved;
            public string lpDesktop;
            public string lpTitle;
            public int dwX, dwY, dwXSize, dwYSize, dwXCountChars, dwYCountChars, dwFillAttribute, dwFlags;
            public short wShowWindow;
            public short cbReserved2;
            public IntPtr lpReserved2, hStdInput, hStdOutput, hStdError;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct PROCESS_INFORMATION
        {
            public IntPtr hProcess;
            public IntPtr hThread;
            public int dwProcessId;
            public int dwThreadId;
        }

        [DllImport("kernel32.dll")]
        private static extern uint WTSGetActiveConsoleSessionId();

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll")]
        private static extern IntPtr LocalFree(IntPtr hMem);

        [DllImport("wtsapi32.dll", SetLastError = true)]
        private static extern bool WTSQueryUserToken(uint sessionId, out IntPtr token);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool GetTokenInformation(IntPtr token, int tokenInformationClass, IntPtr tokenInformation, int tokenInformationLength, out int returnLength);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool ConvertSidToStringSid(IntPtr sid, out IntPtr stringSid);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool DuplicateTokenEx(IntPtr existingToken, uint desiredAccess, IntPtr tokenAttributes, int impersonationLevel, int tokenType, out IntPtr newToken);

        [DllImport("userenv.dll", SetLastError = true)]
        private static extern bool CreateEnvironmentBlock(out IntPtr environment, IntPtr token, bool inherit);

        [DllImport("userenv.dll", SetLastError = true)]
        private static extern bool DestroyEnvironmentBlock(IntPtr environment);

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CreateProcessAsUser(IntPtr token, string applicationName, string commandLine, IntPtr processAttributes, IntPtr threadAttributes,
            bool inheritHandles, uint creationFlags, IntPtr environment, string currentDirectory, ref STARTUPINFO startupInfo, out PROCESS_INFORMATION processInformation);

        /// <summary>
        /// The primary token of the active console session's user.
        /// </summary>
        private static IntPtr GetSessionUserToken()
        {
            uint sessionId = WTSGetActiveConsoleSessionId();
            IntPtr impersonationToken, primaryToken = IntPtr.Zero;
            // WTSQueryUserToken succeeds only for a caller running as the system account, and only
            // when a user is logged on in that session.
            if (sessionId == INVALID_SESSION_ID || !WTSQueryUserToken(sessionId, out impersonationToken))
                return IntPtr.Zero;
            try
            {
                // The duplicate is a separate handle, so the session's token is closed below on
                // every path. The caller owns the returned token and must close it.
                DuplicateTokenEx(impersonationToken, MAXIMUM_ALLOWED, IntPtr.Zero, SecurityImpersonation, TokenPrimary, out primaryToken);
            }
            finally
            {
                CloseHandle(impersonationToken);
            }
            // IntPtr.Zero means there is no token; StartProcessAsCurrentUser checks for this.
            return primaryToken;
        }

        /// <summary>
        /// The SID, as text, of the user of the active console session; "" when no user is
        /// logged on there.
        /// </summary>
        public static string GetCurrentSessionUsername()
        {
            uint sessionId = WTSGetActiveConsoleSessionId();
            IntPtr token;
            if (sessionId == INVALID_SESSION_ID || !WTSQueryUserToken(sessionId, out token))
                return "";
            try
            {
                int length;
                // With a zero length this call only reports the size it needs, and it fails by
                // design, so its result is not checked.
                GetTokenInformation(token, TokenUser, IntPtr.Zero, 0, out length);
                IntPtr buffer = Marshal.AllocHGlobal(length);
                try
                {
                    if (!GetTokenInformation(token, TokenUser, buffer, length, out length))
                        return "";
                    // TOKEN_USER starts with the SID's pointer.
                    IntPtr stringSid;
                    // The SID pointer points into buffer, so the conversion has to happen before
                    // buffer is freed in the finally block.
                    if (!ConvertSidToStringSid(Marshal.ReadIntPtr(buffer), out stringSid))
                        return "";
                    // ConvertSidToStringSid allocates the string with LocalAlloc, so it is
                    // released with LocalFree, not with Marshal.FreeHGlobal.
                    string sid = Marshal.PtrToStringAuto(stringSid);
                    LocalFree(stringSid);
                    return sid;
                }
                finally
                {
                    Marshal.FreeHGlobal(buffer);
                }
            }
            finally
            {
                CloseHandle(token);
            }
        }

        /// <summary>
        /// Starts the program in the session of the console's user, with that user's token and
        /// environment. True when the process was started.
        /// </summary>
        public static bool StartProcessAsCurrentUser(string appPath, string cmdLine = null, string workDir = null, bool visible = true)
        {
            IntPtr token = GetSessionUserToken();
            if (token == IntPtr.Zero)
                return false;
            IntPtr environment = IntPtr.Zero;
            try
            {
                // inherit is false, so the block holds only the user's variables and none of the
                // service's own.
                if (!CreateEnvironmentBlock(out environment, token, false))
                    return false;
                var startupInfo = new STARTUPINFO();
                startupInfo.cb = Marshal.SizeOf(typeof(STARTUPINFO));
                // Without this the process would start on the service's non-interactive desktop,
                // where the user cannot see it.
                startupInfo.lpDesktop = "winsta0\\default";
                // wShowWindow is read only when STARTF_USESHOWWINDOW is set.
                startupInfo.dwFlags = STARTF_USESHOWWINDOW;
                startupInfo.wShowWindow = visible ? SW_SHOW : SW_HIDE;
                // CREATE_UNICODE_ENVIRONMENT is required because CreateEnvironmentBlock builds a
                // Unicode block. CREATE_NO_WINDOW keeps a hidden console program from getting a
                // console window.
                uint flags = CREATE_UNICODE_ENVIRONMENT | (visible ? CREATE_NEW_CONSOLE : CREATE_NO_WINDOW);
                PROCESS_INFORMATION processInfo;
                // The command line repeats the program's path as its first word, as Windows expects.
                string commandLine = "\"" + appPath + "\"" + (cmdLine ?? "");
                if (!CreateProcessAsUser(token, appPath, commandLine, IntPtr.Zero, IntPtr.Zero, false, flags, environment, workDir, ref startupInfo, out processInfo))
                    return false;
                // Nothing waits for the process. Closing these handles leaves it running.
                CloseHandle(processInfo.hThread);
                CloseHandle(processInfo.hProcess);
                return true;
            }
            finally
            {
                // This runs on every return, including a failed CreateEnvironmentBlock, where
                // environment is still IntPtr.Zero.
                CloseHandle(token);
                if (environment != IntPtr.Zero)
                    DestroyEnvironmentBlock(environment);
            }
        }
    }
}
