/*
 * Drives the real window in a fresh AppDomain for each run. Each run creates MainForm, finds
 * controls by name, ticks boxes and clicks menu items. It then reads back the list file, a local
 * HTTP reply, the registry or control texts, joined into one string through Fresh.Result. Saved
 * settings are forgotten only in the constructor, so the runs inside one test share whatever the
 * earlier runs saved. The language and remember tests depend on that.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace ListerUnDossier.Tests
{
    public class MainFormTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public MainFormTests()
        {
            Fresh.ForgetSettings();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // Args: the folder the program starts with, the list file
        private static void generateFromTheWindow()
        {
            // This is set before the form is built, because the constructor puts this folder as
            // the tree's first node, ticked, as the "True start" result shows.
            Program.pathClickRight = Fresh.Args[0];
            MainForm form = new MainForm();
            TreeNode given = Fresh.Find<TreeView>(form, "treeViewDir").Nodes[0];
            // The given folder's state is captured before it is unticked.
            Fresh.Result = given.Checked + " " + given.Text;
            given.Checked = false;
            given.Expand();
            // Its children (root and second) are ticked instead, which makes the output a multiple
            // list rather than a list of start.
            foreach (TreeNode folder in given.Nodes)
                folder.Checked = true;
            Fresh.Find<TextBox>(form, "textBoxOutput").Text = Fresh.Args[1];
            Fresh.Find<CheckBox>(form, "checkboxFileSize").Checked = true;
            Fresh.Find<CheckBox>(form, "checkboxDateFiles").Checked = true;
            // These choices sort by size with the largest first, so top.txt (5 octets) comes
            // before small.txt (1 octet) in the expected text.
            Fresh.Find<ComboBox>(form, "comboBoxSortBy").SelectedIndex = 2;
            Fresh.Find<ComboBox>(form, "comboBoxOrderBy").SelectedIndex = 1;
            // The click is deferred to Shown so that it happens while Application.Run's message
            // loop is running.
            form.Shown += delegate { Fresh.Find<Button>(form, "buttonGenerate").PerformClick(); };
            // Returns once the generate window has closed this one.
            Application.Run(form);
        }

        [Fact]
        public void GenerateListsTheTickedFoldersAndEnds()
        {
            string start = Path.Combine(dir, "start");
            string root = Fresh.Tree(start);
            File.WriteAllText(Path.Combine(root, "small.txt"), "1");
            Directory.CreateDirectory(Path.Combine(start, "second"));
            string list = Path.Combine(dir, "list.txt");

            Assert.Equal("True start", Fresh.Run(generateFromTheWindow, start, list));

            string text = File.ReadAllText(list);
            Assert.Contains("# Liste multiple", text);
            Assert.Matches(@"\|----\[root\].*\r\n\|    \|----\[a\]", text);
            // With file dates on and French texts, each file line ends with "Le dd/mm/yyyy à
            // HHhMM".
            Assert.Matches(@"\|----top\.txt - 5 octets - Le \d\d/\d\d/\d{4} à \d\dh\d\d\r\n\|    \|----small\.txt - 1 octet", text);
            // A folder with nothing in it is written with " - Vide".
            Assert.Contains("|----[second] - Vide", text);
        }

        private static void checkVersion()
        {
            MainForm form = new MainForm();
            form.Show();
            // This polls for at most 40 × 50 ms, about 2 s, pumping messages meanwhile, until the
            // form's version check fills latestVersion.
            for (int i = 0; i < 40 && MainForm.latestVersion == ""; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
            // The update window is built after the wait. Its label then shows either the pending
            // message or the comparison with latestVersion.
            update window = new update();
            window.Show();
            Fresh.Result = MainForm.latestVersion + "|" + Fresh.Find<Label>(window, "label1").Text;
        }

        [Fact]
        public void VersionCheckFeedsTheUpdateWindow()
        {
            // With nothing listening, latestVersion stays "" and the label keeps its pending
            // message.
            Assert.Equal("|Vérification de mise à jour en cours...", Fresh.Run(checkVersion));

            using (System.Net.HttpListener server = new System.Net.HttpListener())
            {
                // The listener takes the root of updateUrl's host. BeginGetContext is called once,
                // so it answers a single request.
                server.Prefixes.Add(new Uri(new Uri(MainForm.set.updateUrl), "/").ToString());
                server.Start();
                server.BeginGetContext(request => {
                    System.Net.HttpListenerResponse response = server.EndGetContext(request).Response;
                    byte[] body = System.Text.Encoding.ASCII.GetBytes("9.9\n");
                    response.OutputStream.Write(body, 0, body.Length);
                    response.Close();
                }, null);

                // The body "9.9\n" arrives as latestVersion "9.9", so the trailing newline is
                // dropped before comparing.
                Assert.Equal("9.9|Vous utilisez la version " + MainForm.version + "\nLa dernière version est la 9.9 !", Fresh.Run(checkVersion));
            }
        }

        private static string texts(MainForm form)
        {
            // One string holds the title, the button, group and combo texts, the first tree node
            // and the output extension, so a single comparison covers the whole retext.
            return form.Text + "|" + Fresh.Find<Button>(form, "buttonGenerate").Text + "|" + Fresh.Find<GroupBox>(form, "groupBoxFilter").Text + "|"
                + Fresh.Find<ComboBox>(form, "comboBoxFilter").Text + "|" + Fresh.Find<ComboBox>(form, "comboBoxSortBy").Text + "|"
                + Fresh.Find<TreeView>(form, "treeViewDir").Nodes[0].Text + "|" + Path.GetExtension(Fresh.Find<TextBox>(form, "textBoxOutput").Text);
        }

        // Args: the language menu item to click
        private static void switchLanguage()
        {
            MainForm form = new MainForm();
            string before = texts(form);
            Fresh.Click(form, Fresh.Args[0]);
            Fresh.Result = before + "\n" + texts(form);
        }

        [Fact]
        public void LanguageMenuRetextsTheWindowAndIsKept()
        {
            string french = "LUD " + MainForm.version + "|Générer la liste|Filtrage|TOUT|Nom|Bureau|.htm";
            string english = "LUD " + MainForm.version + "|Generate the list|Filter|ALL|Name|Desktop|.htm";
            Assert.Equal(french + "\n" + english, Fresh.Run(switchLanguage, "menuLangueEnglish"));
            // This run starts in English because the first run's choice was saved. That is the "is
            // kept" part of the test.
            Assert.Equal(english + "\n" + french, Fresh.Run(switchLanguage, "menuLangueFrench"));
        }

        private static string rightClickEntry()
        {
            using (RegistryKey entry = Registry.ClassesRoot.OpenSubKey(@"Directory\shell\LUD"))
            {
                // The key's default value holds the menu text. Its command subkey holds the quoted
                // program path followed by "%1" for the clicked folder.
                return entry == null ? "none" : entry.GetValue("") + "|" + entry.OpenSubKey("command").GetValue("");
            }
        }

        private static void rightClick()
        {
            MainForm form = new MainForm();
            // The same menu item toggles the entry: the first click adds it and the second removes
            // it.
            Fresh.Click(form, "menuAddRightClick");
            string added = rightClickEntry();
            Fresh.Click(form, "menuAddRightClick");
            Fresh.Result = added + "\n" + rightClickEntry();
        }

        [Fact]
        public void RightClickEntryIsAddedThenRemoved()
        {
            string[] entry = Fresh.Run(rightClick).Split('\n');
            Assert.Matches("^Lister ce dossier\\|\".*/ListerUnDossier.exe\" \"%1\"$", entry[0]);
            Assert.Equal("none", entry[1]);
        }

        // Args: "remember" to turn remembering on and tick the file sizes, "reset" to reset
        private static void startAndClose()
        {
            MainForm form = new MainForm();
            form.Show();
            CheckBox fileSize = Fresh.Find<CheckBox>(form, "checkboxFileSize");
            // Result first holds the checkbox state at start. The reset branch overwrites it with
            // the state after the reset.
            Fresh.Result = fileSize.Checked.ToString();
            if (Fresh.Args[0] == "remember")
            {
                Fresh.Click(form, "menuRememberSettings");
                fileSize.Checked = true;
            }
            else if (Fresh.Args[0] == "reset")
            {
                Fresh.Click(form, "menuResetSettings");
                Fresh.Result = fileSize.Checked.ToString();
            }
            // Closing the form is where its options are kept for the next run, as the second run
            // seeing True shows.
            form.Close();
        }

        [Fact]
        public void RememberedOptionsComeBackUntilReset()
        {
            // The first run ticks the file sizes and turns remembering on. The next run sees the
            // box ticked. The reset run reports False after its reset, and the last run shows that
            // the reset lasted.
            Fresh.Run(startAndClose, "remember");
            Assert.Equal("True", Fresh.Run(startAndClose, ""));
            Assert.Equal("False", Fresh.Run(startAndClose, "reset"));
            Assert.Equal("False", Fresh.Run(startAndClose, ""));
        }
    }
}
