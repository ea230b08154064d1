/*
 * Reads operating-system and memory figures for the machine and the current process, through WMI's
 * Win32_OperatingSystem class and System.Diagnostics.Process. IsWindows10 and HasEnoughFreeMemory
 * query WMI, and HasEnoughMemory checks this process's own use. LogMemoryStats reads both kinds of
 * figures through MyMemAPI and MyMemWMI. Every method catches its exceptions, so the checks report
 * false on failure and the others return quietly.
 */
using System;
using System.Management;
using System.Diagnostics;

namespace DataTools
{
    public class SystemInfo
    {
        /// <summary>
        /// constructor
        /// </summary>
        public SystemInfo ()
        {
        }

        /// <summary>
        /// Windows 10 かどうかのチェック
        /// </summary>
        /// <returns>true:Windows 10, false:Windows 10 以外</returns>
        public bool IsWindows10()
        {
            int n;
            String os = "";

            // OSの情報
            try 
            {
                // The WMI class and its instance collection are disposed in the finally block
                // after enumeration.
                ManagementClass mos = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.GetInstances();
                try
                {
                    try
                    {
                        n = 0;
                        foreach (ManagementObject mo in moc)
                        {
                            // Each instance overwrites os, so with several instances the last
                            // caption decides. An error while enumerating keeps what was read so
                            // far, which is empty if nothing was.
                            os = mo["Caption"].ToString();
                            n++;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                finally
                {
                    moc.Dispose();
                    mos.Dispose();
                }

                // This is a case-sensitive substring test, so an empty caption gives false.
                if(os.Contains("Windows 10") == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                // A failed WMI query reports false, the same as a caption without the text.
                return false;
            }
        }

        /// <summary>
        /// OSのバージョン情報を取得します
        /// </summary>
        public void ReadOsVersion()
        {
            System.OperatingSystem curOSVer = System.Environment.OSVersion;
        }

        /// <summary>
        /// OS情報の列挙
        /// </summary>
        public void EnumerateOsInstances()
        {
            try
            {
                int n;

                // OSの情報
                ManagementClass mos = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.GetInstances();
                try
                {
                    try
                    {
                        n = 0;
                        foreach (ManagementObject mo in moc)
                        {
                            n++;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                finally
                {
                    moc.Dispose();
                    mos.Dispose();
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// メモリーの使用状況の確認
        /// </summary>
        /// <param name="LimitAmount">使用量(MB)がこの値以上の場合は false を返す</param>
        /// <returns>true:OK, false:使用量が多い</returns>
        public bool HasEnoughMemory(double LimitAmount)
        {
            try
            {
                // プロセスのメモリー使用状況を取得する
                using Process p = System.Diagnostics.Process.GetCurrentProcess();
                // Refresh drops the cached process figures so the sizes read below are current.
                p.Refresh();

                // Integer division truncates to whole megabytes. A working set of 314,572,800
                // bytes is 300 MB, so a limit of 300 returns false.
                long m1 = p.WorkingSet64 / (1024 * 1024);
                long m2 = p.PrivateMemorySize64 / (1024 * 1024);

                // Working set and private bytes are checked separately, and either one reaching
                // the limit fails the check.
                if(m1 >= LimitAmount)
                {
                    return false;
                }

                if(m2 >= LimitAmount)
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 物理メモリの空き容量を、LimitPercentの値と比較を行い、小さいとき、falseをかえす。
        /// WMIをつかって取得すると リソースの競合を起こし警告がでるので注意
        /// </summary>
        /// <param name="LimitPercent"></param>
        /// <returns>true:LimitPercentより大きい, false:LimitPercent以下</returns>
        public bool HasEnoughFreeMemory(double LimitPercent)
        {
            int n;
            int total;
            bool found = false;

            try
            {
                // OSの情報
                ManagementClass mos = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.GetInstances();
                try
                {
                    try
                    {
                        n = 0;
                        found = false;
                        foreach (ManagementObject mo in moc)
                        {
                            // WMI reports these sizes in kilobytes, so dividing by 1024 gives
                            // whole megabytes before the percentage is taken.
                            total = Convert.ToInt32(mo["TotalVisibleMemorySize"]) / 1024;
                            // For example, 8,388,608 KB total is 8192 MB and 819,200 KB free is
                            // 800 MB. That is about 9.8 percent, so a LimitPercent of 10 sets
                            // found.
                            if ((Convert.ToInt32(mo["FreePhysicalMemory"]) / 1024) / (double)total * 100.0 <= LimitPercent)
                            {
                                found = true;
                                break;
                            }
                            // Virtual memory is tested only when physical memory passed, and a low
                            // value in either one ends the loop.
                            total = Convert.ToInt32(mo["TotalVirtualMemorySize"]) / 1024;
                            if ((Convert.ToInt32(mo["FreeVirtualMemory"]) / 1024) / (double)total * 100.0 <= LimitPercent)
                            {
                                found = true;
                                break;
                            }
                            n++;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                finally
                {
                    moc.Dispose();
                    mos.Dispose();
                }


                // found means a free share at or below the limit, so it becomes the false result.
                if (found == true) 
                {
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// メモリの状態を取得するテスト
        /// </summary>
        public void LogMemoryStats()
        {

            MyMemAPI();
            MyMemWMI();
        }

        private void MyMemAPI ()
        {
            try
            {
                // ワーキングセットを取得
                long virtualFree = System.Environment.WorkingSet / 1024;


                using System.Diagnostics.Process p = System.Diagnostics.Process.GetCurrentProcess();

                // Each division by 1024 turns a byte count into kilobytes.
                int maxSizeMB = (int) p.MaxWorkingSet / 1024;
                int minSizeMB = (int) p.MinWorkingSet / 1024;

                p.Refresh();
                long curSizeMB = p.WorkingSet64 / 1024;
                long vsiMB = p.VirtualMemorySize64 / 1024;
                long privateMB = p.PrivateMemorySize64 / 1024;
                maxSizeMB = (int) p.MaxWorkingSet / 1024;
                minSizeMB = (int) p.MinWorkingSet / 1024;

                PerformanceCounter[] myCounters = new PerformanceCounter[1];
                int n = 0;
                // The counter is configured by category and counter name, read once with
                // NextValue, and then disposed.
                myCounters[n] = new PerformanceCounter();
                myCounters[n].CategoryName = "Memory";
                myCounters[n].CounterName = "Available KBytes";
                myCounters[n].NextValue();
                myCounters[n].Dispose();

                
            }
            catch (Exception ex)
            {
            }
        }

        private void MyMemWMI()
        {
            try
            {
                double freeMemSize = 0;
                int n;
            int total;

                // OSの情報
                ManagementClass mos = new ManagementClass("Win32_OperatingSystem");
                ManagementObjectCollection moc = mos.GetInstances();
                try
                {
                    try
                    {
                        n = 0;
                        foreach (ManagementObject mo in moc)
                        {
                            total = Convert.ToInt32(mo["TotalVisibleMemorySize"]) / 1024;
                            // Each assignment replaces the previous one. After the loop,
                            // freeMemSize holds the virtual-memory fraction of the last instance,
                            // a value between 0 and 1 rather than a percentage.
                            freeMemSize = (Convert.ToInt32(mo["FreePhysicalMemory"]) / 1024) / (double)total;
                            total = Convert.ToInt32(mo["TotalVirtualMemorySize"]) / 1024;
                            freeMemSize = (Convert.ToInt32(mo["FreeVirtualMemory"]) / 1024) / (double)total;

                            n++;
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                finally
                {
                    moc.Dispose();
                    mos.Dispose();
                }

            }
            catch (Exception ex)
            {
            }

        }
    }
}
