/*
 * Tracks two integers, a mode index and a list position, saving them to working.dat as two Int32
 * values and reading them back through Load or LoadIfExists. It also holds the path of
 * workingList.csv, which it only exposes and deletes. Both paths are fixed under
 * Application.StartupPath at construction.
 */
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// 下書き時のブログデータを格納するクラス
    /// </summary>
    [Serializable]
    public class WorkingState
    {
        //遷移チェックモード
        private int currentIndex;
        //遷移チェックモードの記事位置
        private int lastPage;
        //下書きデータのパス
        [NonSerialized]
        private string workingDataPath;
        //記事一覧データのパス
        private string workingListPath;
        /// <summary>
        /// 遷移チェックモード
        /// </summary>
        /// <returns></returns>
        public int CurrentIndex
        {
            get { return currentIndex; }
            set { currentIndex = value; }
        }
        /// <summary>
        /// 遷移チェックモードの記事位置
        /// </summary>
        /// <returns></returns>
        public int LastPage
        {
            get { return lastPage; }
            set { lastPage = value; }
        }
        /// <summary>
        /// 記事一覧データのパス
        /// </summary>
        /// <returns></returns>
        public string WorkingListPath
        {
            get { return workingListPath; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkingState()
        {
            // The constructor does not read the file; values stay 0 until Load or LoadIfExists is
            // called.
            currentIndex = 0;
            lastPage = 0;
            workingDataPath = System.Windows.Forms.Application.StartupPath + "\\working.dat";
            workingListPath = System.Windows.Forms.Application.StartupPath + "\\workingList.csv";
            OnStateChanged();
        }

        /// <summary>
        /// 
        /// </summary>
        public void OnStateChanged()
        {
        }

        /// <summary>
        /// 下書き選択モードの設定
        /// 
        /// 引数： mode(int)　1:チェックモード開始
        /// 戻り値：なし
        /// </summary>
        public void SetIndexAndSave(int mode)
        {
            // Also resets the position, because Save(0) writes 0: SetIndexAndSave(1) leaves the
            // file holding 1 then 0.
            CurrentIndex = mode;
            Save(0);
        }

        /// <summary>
        /// 下書き状態をファイルに書き込み
        /// 
        /// 引数： pos(int)　下書き一覧データ中の選択した記事の位置（開始位置） 
        /// 戻り値：成功したらtrue
        /// </summary>
        public bool Save(int pos)
        {
            try
            {
                // LastPage is set before the write, so after a failed write it already holds the
                // new position while the file holds the old data or has been truncated.
                LastPage = pos;

                System.IO.FileStream fs = null;
                try
                {
                    // FileMode.Create truncates the file; the two values together take 8 bytes.
                    fs = new System.IO.FileStream(workingDataPath,
                        System.IO.FileMode.Create,
                        System.IO.FileAccess.Write);
                    System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fs);
                    writer.Write(currentIndex);
                    writer.Write(lastPage);
                    writer.Flush();
                }
                finally
                {
                    // The stream is closed even when a write throws. The exception then reaches
                    // the outer catch, which returns false and skips OnStateChanged.
                    if (fs != null)
                    {
                        fs.Close();
                    }
                }

                OnStateChanged();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 下書き状態の復元
        /// </summary>
        /// <returns></returns>
        public bool Load()
        {
            // Null when the file is missing or shorter than 8 bytes, and the fields are then left
            // unchanged.
            int[] values = ReadValues(workingDataPath);
            if (values == null)
            {
                return false;
            }

            CurrentIndex = values[0];
            LastPage = values[1];

            OnStateChanged();

            return true;
        }

        /// <summary>
        /// 下書きデータ復元(プロセス処理)
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private int[] ReadValues(string path)
        {
            try
            {
                if (false == System.IO.File.Exists(path))
                {
                    return null;
                }

                using System.IO.FileStream fs = new System.IO.FileStream(path,
                    System.IO.FileMode.Open,
                    System.IO.FileAccess.Read);
                System.IO.BinaryReader reader = new System.IO.BinaryReader(fs);

                int[] values = new int[2];
                // Read in the same order Save writes them: index, then position.
                values[0] = reader.ReadInt32();
                values[1] = reader.ReadInt32();
                fs.Close();
                return values;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public bool LoadIfExists()
        {
            // Returns true whenever the file exists, even if Load returns false because the file
            // is too short.
            try
            {
                //下書きデータが存在したら下書きデータの復元
                if (System.IO.File.Exists(workingDataPath))
                {
                    Load();

                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 下書きデータ仕事用フォルダ内の残骸ファイルを削除する
        /// </summary>
        public void DeleteFiles()
        {
            // Each file is checked and deleted separately, but an exception while deleting the
            // first file skips the second.
            try
            {
                //下書きデータファイル
                if (System.IO.File.Exists(workingDataPath))
                {
                    System.IO.File.Delete(workingDataPath);
                }

                //記事一覧データファイル
                if (System.IO.File.Exists(workingListPath))
                {
                    System.IO.File.Delete(workingListPath);
                }
            }
            catch (Exception)
            {
            }

            return;
        }
    }
}
