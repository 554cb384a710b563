using System;
using System.Windows.Forms;
using System.Threading;
using System.Net.Sockets;
using Server.Service;
using System.Reflection.Emit;
using Server.Common;

namespace Server
{
    static class Program
    {
        private static Mutex appMutex;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] command)
        {
            bool createdNew;
            // Takes ownership of a named mutex. createdNew is false when the name already exists,
            // and then this instance shows a message and exits, so only one copy runs.
            appMutex = new Mutex(true, "evmetor.interface.for.hbposepro", out createdNew);
            if (!createdNew)
            {
                try
                {
                    appMutex.Close();
                    appMutex = null;

                    MessageBox.Show("当前程序已经运行!", Server.Common.AppContext.AppTitle);
                }
                catch { }
                return;
            }
            // Any command-line argument delays startup by one minute, so a standby host has time
            // to come up.
            if (command.Length > 0)
            {
                try
                {
                    Thread.Sleep(60 * 1000); //双机热备需要点时间
                }
                catch
                { }
            }
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }

        static void OnApplicationExit(object sender, EventArgs e)
        {
            if (appMutex != null)
            {
                appMutex.ReleaseMutex();
                appMutex.Close();
            }
        }
    }
}
