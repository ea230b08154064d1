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
        private TimeSpan interval;
        /// <summary>
        /// 
        /// </summary>
        private int mode;
        /// <summary>
        /// 
        /// </summary>
        private int minutes;
        /// <summary>
        /// 
        /// </summary>
        private int repeat;

        /// <summary>
        /// 
        /// </summary>
        [NonSerialized]
        private string settingsPath;

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public TimeSpan Interval
        {
            get { return interval; }
            set { interval = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int Minutes
        {
            get { return minutes; }
            set { minutes = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int Repeat
        {
            get { return repeat; }
            set { repeat = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public ScheduleSettings()
        {
            mode = 0;
            minutes = 30;
            repeat = 0;
            // The 30-minute interval matches minutes = 30 only by these defaults. Nothing here
            // keeps the two fields in step.
            interval = new TimeSpan(0, 30, 0);

            //設定のデータ保存パス
            settingsPath = DataTools.Helpers.GetAppPath() + "\\option3.dat";

            //保存設定をファイルから復元
            Load();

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
            try
            {
                using System.IO.FileStream fs = new System.IO.FileStream(settingsPath,
                    System.IO.FileMode.Create,
                    System.IO.FileAccess.Write);
                System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                // option3.dat holds four Int64 values: interval ticks, then mode, minutes and
                // repeat.
                writer.Write(interval.Ticks);
                // The ints are widened to long so every field is 8 bytes and ReadValues can read
                // each with ReadInt64.
                writer.Write((long)mode);
                writer.Write((long)minutes);
                writer.Write((long)repeat);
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
            long[] values = ReadValues(settingsPath);
            if (values == null)
            {
                return false;
            }

            // Ticks are 100 ns units, so 30 minutes is stored as 18,000,000,000.
            Interval = new TimeSpan(values[0]);
            // The narrowing casts keep values intact because Save wrote them from ints.
            Mode = (int)values[1];
            Minutes = (int)values[2];
            Repeat = (int)values[3];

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
                // A file shorter than 32 bytes throws inside the read and returns null, so the
                // values are applied all together or not at all.
                if (false == DataTools.Helpers.FileExists(path))
                {
                    return null;
                }

                using System.IO.FileStream fs = new System.IO.FileStream(path,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

                long[] values = new long[4];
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
