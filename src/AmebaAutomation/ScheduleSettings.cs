/*
 * Keeps a schedule start time plus separate hour, minute and second values. It restores them from
 * option3.dat in the application folder when constructed and writes them back on Save. The
 * defaults stay in place unless all four values read successfully.
 */
using System;

namespace AmebaAutomation
{
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class ScheduleSettings
    {
        /// <summary>
        /// 
        /// </summary>
        private TimeSpan startTime;
        /// <summary>
        /// 
        /// </summary>
        private int hour;
        /// <summary>
        /// 
        /// </summary>
        private int minute;
        /// <summary>
        /// 
        /// </summary>
        private int second;

        /// <summary>
        /// 
        /// </summary>
        [NonSerialized]
        private string settingsPath;

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public TimeSpan StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int Hour
        {
            get { return hour; }
            set { hour = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int Minute
        {
            get { return minute; }
            set { minute = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int Second
        {
            get { return second; }
            set { second = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public ScheduleSettings()
        {
            // Defaults of 0 h 30 min 0 s, used whenever option3.dat is missing or unreadable.
            hour = 0;
            minute = 30;
            second = 0;
            // The start time 0:30:00 matches hour, minute and second only by these defaults.
            // Nothing here keeps them in step.
            startTime = new TimeSpan(0, 30, 0);

            //設定のデータ保存パス
            settingsPath = DataTools.Helpers.GetAppPath() + "\\option3.dat";

            //保存設定をファイルから復元
            Load();

            // Runs after Load whether or not Load succeeded.
            OnLoaded();
        }

        /// <summary>
        /// 
        /// </summary>
        public void OnLoaded()
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // FileMode.Create truncates any existing file. If opening succeeds but a write then
            // fails, the file is left short, and the next Load returns false and keeps the
            // defaults.
            try
            {
                using System.IO.FileStream fs = new System.IO.FileStream(settingsPath,
                    System.IO.FileMode.Create,
                    System.IO.FileAccess.Write);
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                // option3.dat holds four Int64 values: the start time in ticks, then hour, minute
                // and second.
                writer.Write(startTime.Ticks);
                // Each int is widened to long so that every value takes 8 bytes, matching the
                // ReadInt64 calls in ReadValues.
                writer.Write((long)hour);
                writer.Write((long)minute);
                writer.Write((long)second);
                writer.Flush();
                fs.Close();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool Load()
        {
            // Null when the file is missing or holds fewer than 32 bytes; the current values are
            // then kept.
            long[] values = ReadValues(settingsPath);
            if (values == null)
            {
                return false;
            }

            // The first value is ticks: 0:30:00 is 30 × 60 × 10,000,000 = 18,000,000,000 ticks.
            StartTime = new TimeSpan(values[0]);
            // An unchecked narrowing cast; values written by Save came from ints, so they fit.
            Hour = (int)values[1];
            Minute = (int)values[2];
            Second = (int)values[3];

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private long[] ReadValues(string path)
        {
            try
            {
                // A missing file is reported as null rather than an exception.
                if (false == DataTools.Helpers.FileExists(path))
                {
                    return null;
                }

                using System.IO.FileStream fs = new System.IO.FileStream(path,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

                long[] values = new long[4];
                // Four reads of 8 bytes each; a shorter file makes a read throw, so the catch
                // returns null and nothing is applied.
                values[0] = reader.ReadInt64();
                values[1] = reader.ReadInt64();
                values[2] = reader.ReadInt64();
                values[3] = reader.ReadInt64();
                fs.Close();
                return values;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
