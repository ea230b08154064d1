/*
 * Opens single pages and adds the number returned by ScrapeCurrentPage to a running counter.
 * OpenPage raises isLoading, navigates with TryNavigate, clears the flag, runs ExecuteIine, and
 * then waits and stops loading. OnDocumentCompleted can also clear the flag. ResetState zeroes
 * both the flag and iineCount between runs.
 */
using System;
using System.Windows.Forms;

namespace AmebaAutomation
{
    /// <summary>
    /// いいねするクラス
    /// </summary>
    public class IineSession : IineListBrowser
    {
        /// <summary>
        /// 登録カウント用
        /// </summary>
        private bool isLoading;

        /// <summary>
        /// いいねする数のカウンタ
        /// </summary>
        private int iineCount;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public IineSession()
        {
            isLoading = false;
            iineCount = 0;
        }

        /// <summary>
        /// 読込中のイベント
        /// </summary>
        /// <param name="e">イベント引数</param>
        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            // The base handler runs first. The flag is cleared only for a completion event whose
            // Url equals the control's current Url; completions for other URLs leave it set.
            base.OnDocumentCompleted(e);

            if (e.Url == Url && isLoading)
            {
                // フラグをfalseに
                isLoading = false;
            }
        }

        /// <summary>
        /// タイトルを取得する
        /// </summary>
        /// <returns>文字列</returns>
        public string GetPageTitle()
        {
            // ブラウザのタイトルを取得する
            return Document.Title;
        }

        /// <summary>
        /// URLを取得する
        /// </summary>
        /// <returns>文字列</returns>
        public string GetPageUrl()
        {
            // ブラウザのURLを取得する
            return Document.Url.ToString();
        }

        /// <summary>
        /// URLを表示する
        /// </summary>
        public void ReadCurrentUrl()
        {
            try
            {
                // ブラウザのURLを取得する
                string url = Document.Url.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 記事を移動する
        /// </summary>
        public void ResetState()
        {
            // フラグをfalseに
            isLoading = false;

            // カウンタをゼロに
            iineCount = 0;
        }

        /// <summary>
        /// いいねする
        /// </summary>
        /// <param name="url">ページのURL</param>
        /// <returns>成否</returns>
        public bool OpenPage(string url)
        {
            // isLoading is raised before TryNavigate and cleared as soon as it returns. Including
            // the 1 second wait inside ExecuteIine, each call spends at least about 3 seconds in
            // waits. Any exception yields false; otherwise the result is whatever ExecuteIine
            // returns.
            try
            {
                // フラグをtrueに
                isLoading = true;

                // HTMLにアクセスする
                TryNavigate(url);
                isLoading = false;

                // いいねを実行する
                bool done = ExecuteIine();

                // 1秒待つ
                DataTools.Helpers.WaitSeconds(1);

                // 読み込みを停止する
                StopLoading();
                DataTools.Helpers.WaitSeconds(1);

                // 終了
                return done;
            }
            catch (Exception)
            {
                // 失敗
                return false;
            }
        }

        /// <summary>
        /// いいね処理
        /// </summary>
        /// <returns>成否</returns>
        private bool ExecuteIine()
        {
            // iineCount grows by whatever ScrapeCurrentPage returns, so calls returning 2 and then
            // 3 leave it at 5 until ResetState runs. true only means no exception occurred, not
            // that the count was positive.
            try
            {
                // ロード中フラグをfalseに
                isLoading = false;

                // 待機
                DataTools.Helpers.WaitSeconds(1);

                // 回数を加算する
                int count = ScrapeCurrentPage();
                iineCount += count;

                // 終了
                return true;
            }
            catch (Exception)
            {
                // 失敗
                return false;
            }
        }
    }
}
