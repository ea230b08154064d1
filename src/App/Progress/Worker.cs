/*
 * Runs one piece of work at a time on a background thread and lets the caller pause, resume or
 * abort it. WorkerThread holds at most one Thread. Start creates a new thread only when none
 * exists or the last one has stopped; Pause and Resume call Thread.Suspend and Thread.Resume; Stop
 * aborts and joins the thread. ThreadedForm and ThreadedHost each own a WorkerThread and run their
 * overridable OnWork on it: the first is a Form, the second a plain object.
 */
using System;
using System.Threading;

// Worker関連
namespace App.Progress
{
    // ************************************************************
	// WorkThread クラスの定義
    // ***********************************************************
    public class WorkerThread
    {
        // ------------------------------------------------------------
        // スレッド
        // ------------------------------------------------------------
        private System.Threading.Thread thread;

        public WorkerThread()
        {
            thread = null;
        }

        /// <summary>
        /// スレッドを意味付けるオブジェクトの作成、開始
        /// </summary>
        /// <returns></returns>
        public bool Start(ThreadStart start)
        {
            try
            {
                if (thread != null)
                {
                    // A new thread is created only when there is none yet or the previous one has
                    // stopped (a background thread reports Stopped together with Background).
                    // Otherwise Start returns false.
                    if ((thread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                    {
                        return false;
                    }
                }

                // new obj
                thread = new System.Threading.Thread(start);

                // As a background thread, it does not keep the process alive once the last
                // foreground thread ends.
                thread.IsBackground = true;
                thread.Start();

                return true;
            }
            catch (Exception ex)
            {
                // Any failure to create or start the thread is reported as false rather than
                // thrown.
                return false;
            }
        }


        // スレッドを中止し、終了を待機する . . .
        public void Stop()
        {
            // NULLでない
            if (thread != null)
            {
                // Resume comes first so a paused thread can run and receive the abort. Join then
                // blocks the caller until the thread has ended, and the field is cleared so Start
                // and IsRunning see no thread.
                Resume(); //ワークスレッド一時停止を解除
                thread.Abort();
                thread.Join();

                thread = null;
            }
        }

        /// <summary>
        /// スレッドの一時停止
        /// </summary>
        public void Pause()
        {
            // 起動済み
            if (thread != null)
            {
                // Suspending is skipped once the thread has stopped, so pausing after the work has
                // finished does nothing.
                if ((thread.ThreadState & System.Threading.ThreadState.Stopped) == 0)
                {
                    thread.Suspend();
                }                
            }
        }

        /// <summary>
        /// スレッドの一時停止からの再開: Resume
        /// </summary>
        public void Resume()
        {
            // NULLでない
            if (thread != null)
            {
                // 一時停止中
                if ((thread.ThreadState & System.Threading.ThreadState.Suspended) != 0)
                {
                    thread.Resume();
                }
            }
        }


        /// <summary>
        /// スレッドが実行中か調査する
        /// </summary>
        /// <returns>true:running, false:停止状態</returns>
        public bool IsRunning()
        {
            // True whenever a thread object is held. That includes a thread that finished on its
            // own, until Stop clears the field.
            if (thread != null)
            {
                return true;
            }
            return false;
        }

        public void ReadThreadHandle()
        {
            {
                if (thread != null)
                {

                }
            }
        }
    }

    //サブスレッドをバックグラウンドで実行する
    public class ThreadedForm : System.Windows.Forms.Form
    {
        WorkerThread worker; // workers thread

        public ThreadedForm()
        {
            worker = new WorkerThread();           // Worker1;
        }

        // 呼び元フォームのサブスレッドで行われる処理
        virtual protected void OnWork()
        {
        }

        public void StartWork()
        {
            // OnWork runs on the worker thread, so overrides that touch this form's controls must
            // marshal to the UI thread.
            worker.Start(new System.Threading.ThreadStart(this.OnWork));
        }

        public void StopWork()
        {
            worker.Stop();
        }

        public void PauseWork()
        {
            worker.Pause();
        }
        public void ResumeWork()
        {
            worker.Resume();
        }
    }


    //============================================================================
    // 呼び元でサブスレッドをバックグラウンドで実行する
    public class ThreadedHost
    {
        WorkerThread worker; // workers thread

        public ThreadedHost()
        {
            worker = new WorkerThread();           // Worker1;
        }

        // 呼び元のサブスレッドで行われる処理
        virtual protected void OnWork()
        {
        }

        public void StartWork()
        {
            worker.Start(new System.Threading.ThreadStart(this.OnWork));
        }

        public void StopWork()
        {
            worker.Stop();
        }

        public void PauseWork()
        {
            worker.Pause();
        }
        public void ResumeWork()
        {
            worker.Resume();
        }

        public bool IsRunning()
        {
            // thread 状態判定
            return worker.IsRunning();
        }
    }
}
