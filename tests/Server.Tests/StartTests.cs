/*
 * Runs the program's real entry point with its main window and checks what the window shows once
 * started. Field reads a private instance field by name; GetField returns null for a wrong name,
 * which ends in a NullReferenceException.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// WinForms and the shared database connection take one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Server.Tests
{
    public class StartTests
    {
        /// <summary>
        /// Reads a designer field of a form.
        /// </summary>
        internal static T Field<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void MainOpensTheConnectedMainWindowAndReleasesItsMutexOnExit()
        {
            string status = null, title = null, menuText = null;
            bool hasImages = false;
            EventHandler idle = null;
            // The Idle handler runs once the message loop is up. It removes itself first so it
            // runs only once, then records the window's state and closes the window, which ends
            // the loop and lets the entry point return.
            idle = delegate
            {
                Application.Idle -= idle;
                FormMain main = (FormMain)Application.OpenForms[0];
                status = Field<ToolStripStatusLabel>(main, "lblDbStatus").Text;
                title = main.Text;
                ToolStripMenuItem menu = Field<ToolStripMenuItem>(main, "menuSheetPrint");
                menuText = menu.Text;
                hasImages = main.Icon != null && menu.Image != null;
                main.Close();
            };
            Application.Idle += idle;
            typeof(FormMain).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] });

            Assert.Equal("数据库已连接", status);
            Assert.Equal(Server.Common.AppContext.AppTitle, title);
            Assert.Equal("打印机对照表", menuText);
            Assert.True(hasImages);
            // After exit the connection is closed, and a new mutex of that name can be created,
            // which only happens once the program has released it.
            Assert.False(Gfunc.DbIsOpen());
            bool created;
            using (Mutex mutex = new Mutex(true, "evmetor.interface.for.hbposepro", out created))
            {
                Assert.True(created);
                mutex.ReleaseMutex();
            }
        }
    }
}
