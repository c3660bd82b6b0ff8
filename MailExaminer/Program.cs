/*
 * Entry point: configures log4net from the application config, sets the WinForms rendering
 * defaults, and runs MainForm with the first argument as the mailbox folder, or with null, which
 * opens no mailbox.
 */
using System;
using System.Windows.Forms;

namespace MailExaminer
{
    static class Program
    {
        /// <summary>MailExaminer.exe [mailbox folder]</summary>
        [STAThread]
        static void Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm(args.Length > 0 ? args[0] : null));
        }
    }
}
