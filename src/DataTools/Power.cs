/*
 * Powers off or restarts Windows, forcing applications to close. Each public method first enables
 * the shutdown privilege in the current process's token, which ExitWindowsEx requires. It then
 * calls ExitWindowsEx with the matching flags.
 */
using System;
using System.Runtime.InteropServices;


namespace DataTools
{
    public static class Power
     {
        // API 関連定義
        private enum ShutdownFlags : uint
        {
            LogOff = 0x00000000,	//	ログオフ
            Shutdown = 0x00000001,	//	シャットダウン
            RebootFlag = 0x00000002,	//	再起動
            PowerOffFlag = 0x00000008,	//	電源オフ(PowerOff)
            Quick = 0x00000040,
            Force = 0x00000004,	//	強制
            ForceIfHung = 0x00000010	    //	応答がない場合に強制
        }
        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool ExitWindowsEx(ShutdownFlags flags, int reserved);
        
        // ************************************************************
        // 構造体：ＡＰＩが要求する構造体の定義
        // ************************************************************
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private struct TokenPrivileges
        {
            /// <summary>
            /// Mirrors TOKEN_PRIVILEGES with room for one entry: a 4-byte count, the 8-byte LUID
            /// and 4-byte attributes, 16 bytes in all. Pack = 1 keeps the LUID at offset 4, where
            /// 8-byte alignment would move it to 8.
            /// </summary>
            public int PrivilegeCount;
            public Int64 Luid;
            public int Attributes;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr GetCurrentProcess();

        // 現在のアクセストークンを開く
        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool OpenProcessToken(IntPtr processHandle, UInt32 desiredAccess, out IntPtr tokenHandle);

        // ハンドルを閉じる
        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr handle);

        [DllImport("advapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool LookupPrivilegeValue(
            string systemName, 
            string privName, 
            out Int64 locallyUniqueIdentifier);

        [DllImport("advapi32.dll", SetLastError = true)]
        private static extern bool AdjustTokenPrivileges(
            IntPtr tokenHandle, 
            bool disableAllPrivileges, 
            ref TokenPrivileges newstate, 
            int bufferLength, 
            IntPtr previousState, 
            IntPtr returnLength);

        ////////////////////////////////////////////////////////////////
        // 関数：シャットダウン特権を有効にする
        ////////////////////////////////////////////////////////////////
        private static void EnableShutdownPrivilege()
        {
            // Token privileges exist only on NT-based Windows, so other platforms skip straight to
            // ExitWindowsEx.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return;
            }

            IntPtr pToken;
            TokenPrivileges priv;
            const int SE_PRIVILEGE_ENABLED = 2;
            const int TOKEN_ADJUST_PRIVILEGES = 0x0020;
            const int TOKEN_QUERY = 0x0008;

            // トークンを開いて、特権を有効にする
            OpenProcessToken(GetCurrentProcess(), TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, out pToken);

            // One entry marked SE_PRIVILEGE_ENABLED turns the privilege on. LookupPrivilegeValue
            // fills its LUID by name.
            priv = new TokenPrivileges();
            priv.Attributes = SE_PRIVILEGE_ENABLED;
            priv.PrivilegeCount = 1;
            LookupPrivilegeValue(null, "SeShutdownPrivilege", out priv.Luid);

            // Passing false for disableAllPrivileges applies only the entry in priv. The zero
            // buffer length and null pointers mean the previous state is not returned.
            AdjustTokenPrivileges(pToken, false, ref priv, 0, System.IntPtr.Zero, System.IntPtr.Zero);
            CloseHandle(pToken);
        }

        public static void PowerOff()
        {
            EnableShutdownPrivilege();

            // The flags combine by bitwise OR, here 0x08 | 0x04 = 0x0C. Force closes applications
            // without waiting for them.
            ExitWindowsEx(ShutdownFlags.PowerOffFlag | ShutdownFlags.Force, 0);
        }

        public static void Reboot()
        {
            EnableShutdownPrivilege();

            ExitWindowsEx(ShutdownFlags.RebootFlag | ShutdownFlags.Force, 0);
        }
    }
}
