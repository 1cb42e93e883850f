/*
 * Starts the Windows Forms application on a single-threaded apartment thread. It stores the first
 * command-line argument, if any, in a public static field, which stays empty otherwise, and then
 * runs MainForm.
 */
using System.Windows.Forms;

namespace ListerUnDossier
{
    static class Program
    {
        /// <summary>
        /// Variable globale à l'application.
        /// </summary>
        public static string pathClickRight = "";
        
        [System.STAThread]
        private static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                pathClickRight = args[0];
            }
            
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
