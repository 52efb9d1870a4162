/*
 * Shows a splash image on its own thread while the main thread goes on loading. The constructor
 * starts a worker that runs SplashForm modally and waits until that form's Shown event fires.
 * Close sets HideSplash and then waits until the worker thread ends.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;

namespace 个性rss阅读器
{
    public class   SplashScreen
    {
        SplashForm m_SplashForm;
        Thread  m_WorkerThread;
        Bitmap m_SplashImage;
        ManualResetEvent m_Shown = new ManualResetEvent(false);


        public SplashScreen(Bitmap splash)
        {
            m_SplashImage = splash;
            ThreadStart threadStart = new ThreadStart(this.Show);

            m_WorkerThread = new Thread(threadStart);
            m_WorkerThread.Start();
            //等启动画面显示出来再返回，免得两个线程同时初始化界面，也免得Close时窗体还没建好
            m_Shown.WaitOne();
        }
        private void Show()
        {
            m_SplashForm = new SplashForm(m_SplashImage);
            m_SplashForm.Shown += delegate { m_Shown.Set(); };
            m_SplashForm.ShowDialog();
        }

        public void Close()
        {

            m_SplashForm.HideSplash = true;
            // Join returns only after Show returns, which happens once ShowDialog ends on the
            // worker thread.
            m_WorkerThread.Join();
        }

    } 
}
