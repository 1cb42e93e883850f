using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ListerUnDossier.Tests
{
    /// <summary>
    /// html and TextListWriter take MainForm's state once per process, as the program writes one
    /// list and ends: each run here gets an AppDomain of its own, as a new start of the program
    /// would. The job reads its arguments back with Fresh.Args.
    /// </summary>
    static class Fresh
    {
        public static void Run(CrossAppDomainDelegate job, params string[] args)
        {
            AppDomain domain = AppDomain.CreateDomain("run", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("args", args);
                domain.DoCallBack(job);
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }

        public static string[] Args
        {
            get { return (string[]) AppDomain.CurrentDomain.GetData("args"); }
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
