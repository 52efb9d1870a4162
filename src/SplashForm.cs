/*
 * Borderless, centered form that shows a bitmap at the bitmap's own size and closes itself once
 * HideSplash is set, possibly from another thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace 个性rss阅读器
{
    /// <summary>
    /// 启动画面窗体：无边框居中显示图片，HideSplash置为true后由计时器发现并自行关闭
    /// </summary>
    public class SplashForm : Form
    {
        /// <summary>
        /// volatile so that a write from another thread is seen by the timer's next read.
        /// </summary>
        private volatile bool _HideSplash = false;
        private Timer _Timer = new Timer();

        /// <summary>
        /// 是否关闭启动画面，可由其他线程设置
        /// </summary>
        public bool HideSplash
        {
            get { return _HideSplash; }
            set { _HideSplash = value; }
        }

        public SplashForm(Bitmap splash)
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackgroundImage = splash;
            ClientSize = splash.Size;

            // This Windows Forms timer ticks on the form's own thread, so polling every 100 ms
            // lets Close run there even when HideSplash was set elsewhere.
            _Timer.Interval = 100;
            _Timer.Tick += new EventHandler(Timer_Tick);
            _Timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            if (_HideSplash)
            {
                _Timer.Stop();
                Close();
            }
        }
    }
}
