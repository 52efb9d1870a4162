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


        public SplashScreen(Bitmap splash)
        {
            m_SplashImage = splash;
            ThreadStart threadStart = new ThreadStart(this.Show);

            m_WorkerThread = new Thread(threadStart);
            m_WorkerThread.Start();
        }
        private void Show()
        {
            m_SplashForm = new SplashForm(m_SplashImage);
            m_SplashForm.ShowDialog();
        }

        public void Close()
        {

            m_SplashForm.HideSplash = true;
            m_WorkerThread.Join();
        }

    } 
}
