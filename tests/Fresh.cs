using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ListerUnDossier.Tests
{
    /// <summary>
    /// MainForm's state is static, and the program writes one list and ends: each run here gets an
    /// AppDomain of its own, as a new start of the program would. The job reads its arguments with
    /// Fresh.Args and hands back what it sets in Fresh.Result.
    /// </summary>
    static class Fresh
    {
        public static string Run(CrossAppDomainDelegate job, params string[] args)
        {
            AppDomain domain = AppDomain.CreateDomain("run", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("args", args);
                domain.DoCallBack(job);
                return (string) domain.GetData("result");
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        private static readonly string settingsHome = Path.Combine(Path.GetTempPath(), "ListerUnDossier.Tests");

        static Fresh()
        {
            // Mono keeps the saved settings below this folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", settingsHome);
        }

        /// <summary>
        /// Forgets what earlier runs saved, as on a first start.
        /// </summary>
        public static void ForgetSettings()
        {
            if (Directory.Exists(settingsHome))
                Directory.Delete(settingsHome, true);
        }

        public static string[] Args
        {
            get { return (string[]) AppDomain.CurrentDomain.GetData("args"); }
        }

        public static string Result
        {
            set { AppDomain.CurrentDomain.SetData("result", value); }
        }

        public static T Find<T>(Form form, string name) where T : class
        {
            return (T) (object) form.Controls.Find(name, true)[0];
        }

        public static void Click(Form form, string menuItem)
        {
            foreach (ToolStripMenuItem menu in form.MainMenuStrip.Items)
            {
                foreach (ToolStripItem item in menu.DropDownItems)
                {
                    if (item.Name == menuItem)
                        item.PerformClick();
                }
            }
        }

        /// <summary>
        /// A made tree: root/a/b/deep.txt (3 bytes), root/a/a1.txt (empty), root/top.txt (5 bytes).
        /// </summary>
        public static string Tree(string dir)
        {
            string root = Path.Combine(dir, "root");
            Directory.CreateDirectory(Path.Combine(root, "a", "b"));
            File.WriteAllText(Path.Combine(root, "a", "b", "deep.txt"), "123");
            File.WriteAllText(Path.Combine(root, "a", "a1.txt"), "");
            File.WriteAllText(Path.Combine(root, "top.txt"), "12345");
            return root;
        }
    }
}
