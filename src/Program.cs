/*
 * Prepares the DATA folder, shows a splash image while the main form is built, then closes the
 * splash and runs that form.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace 个性rss阅读器
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点：建好DATA文件夹，显示启动画面，再运行主窗体
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // CreateDirectory does nothing if DATA already exists; ShowNews writes its pages
            // there.
            Directory.CreateDirectory("DATA");

            SplashScreen splash = new SplashScreen(new Bitmap("Images/splash.png"));
            MainForm mainForm = new MainForm();
            splash.Close();
            Application.Run(mainForm);
        }
    }
}
