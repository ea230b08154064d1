using System;

namespace AmebaAutomation
{
    /// <summary>
    /// 
    /// </summary>
    [Serializable]
    public class BrowserSettings
    {
        /// <summary>
        /// 
        /// </summary>
        private int petaMinWaitSeconds;
        /// <summary>
        /// 
        /// </summary>
        private int petaMaxWaitSeconds;
        /// <summary>
        /// 
        /// </summary>
        private int iineMinWaitSeconds;
        /// <summary>
        /// 
        /// </summary>
        private int iineMaxWaitSeconds;

        /// <summary>
        /// 
        /// </summary>
        [NonSerialized]
        private string userAgent;
        /// <summary>
        /// 
        /// </summary>
        [NonSerialized]
        private string settingsPath;

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int PetaMinWaitSeconds
        {
            get { return petaMinWaitSeconds; }
            set { petaMinWaitSeconds = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int PetaMaxWaitSeconds
        {
            get { return petaMaxWaitSeconds; }
            set { petaMaxWaitSeconds = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int IineMinWaitSeconds
        {
            get { return iineMinWaitSeconds; }
            set { iineMinWaitSeconds = value; }
        }
        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public int IineMaxWaitSeconds
        {
            get { return iineMaxWaitSeconds; }
            set { iineMaxWaitSeconds = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public string UserAgent
        {
            get { return userAgent; }
            set { userAgent = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public BrowserSettings()
        {
            //乱数幅
            petaMinWaitSeconds = 2;
            //乱数幅
            petaMaxWaitSeconds = 4;
            //乱数幅
            iineMinWaitSeconds = 2;
            //乱数幅
            iineMaxWaitSeconds = 3;

            //ユーザーエージェント文字列
            userAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko";
            //設定データの保存パス
            settingsPath = DataTools.Helpers.GetAppPath() + "\\option2.dat";

            // Load runs after the defaults are set, so a missing or unreadable option2.dat leaves
            // 2, 4, 2 and 3. Only the four wait bounds are stored, as Int32 in declaration order.
            // userAgent and settingsPath are not written.
            Load();
            if (string.IsNullOrEmpty(userAgent))
            {
                userAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko";
            }
            else if (userAgent.Length < 1)
            {
                userAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko";
            }
            // After construction userAgent is always this fixed string, whatever came before.
            userAgent = "Mozilla/5.0 (Windows NT 10.0; WOW64; Trident/7.0; rv:11.0) like Gecko";
            //UA調整
            OnLoaded();
        }

        /// <summary>
        /// UA調整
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
                // The write order must match ReadValues: first, second, third, fourth, each 4
                // bytes.
                writer.Write(petaMinWaitSeconds);
                writer.Write(petaMaxWaitSeconds);
                writer.Write(iineMinWaitSeconds);
                writer.Write(iineMaxWaitSeconds);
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
            int[] values = ReadValues(settingsPath);
            if (values == null)
            {
                return false;
            }

            // Values are taken as read, with no range check. Zero or negative widths pass through.
            PetaMinWaitSeconds = values[0];
            PetaMaxWaitSeconds = values[1];
            IineMinWaitSeconds = values[2];
            IineMaxWaitSeconds = values[3];

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private int[] ReadValues(string path)
        {
            try
            {
                // A file shorter than 16 bytes makes ReadInt32 throw, which returns null. The four
                // wait bounds are applied all together or not at all.
                if (false == DataTools.Helpers.FileExists(path))
                {
                    return null;
                }

                using System.IO.FileStream fs = new System.IO.FileStream(path,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

                int[] values = new int[4];
                values[0] = reader.ReadInt32();
                values[1] = reader.ReadInt32();
                values[2] = reader.ReadInt32();
                values[3] = reader.ReadInt32();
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
