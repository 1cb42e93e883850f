/*
 * The main window of a folder-listing tool. The user ticks folders in a folder tree that fills in
 * as it is expanded, sets display, filter, sort and output options, and presses generate. The
 * constructor builds the controls, fills the tree, puts the current language's texts on the
 * controls and then shows the saved settings, in that order. The static fields carry the user's
 * choices to the writers. generateList copies the controls into the settings and gathers the
 * ticked folders into checkList, along with the output path and the archive password. It then
 * starts a new thread that calls TextListWriter.writeTXT or html.writeHTML while the generate
 * window shows. The menu switches language, adds or removes an Explorer folder entry in the
 * registry, and turns remembered settings on, off or back to their defaults.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using ListerUnDossier.Properties;

namespace ListerUnDossier
{
    public class MainForm : Form
    {
        // State shared with html, TextListWriter, methods, update and generate
        public static Hashtable lang = methods.langSelect(Settings.Default.language);
        /// <summary>
        /// The same object as Settings.Default, so a Save() through set saves the values that every
        /// reader of Settings.Default sees.
        /// </summary>
        public static Settings set = Settings.Default;
        public static string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // Stays "" until the version check answers.
        public static string latestVersion = "";
        /// <summary>
        /// Paths of the ticked folders, cleared and refilled by generateList on each run. A ticked
        /// folder and a ticked subfolder of it both appear.
        /// </summary>
        public static List<string> checkList = new List<string>();
        /// <summary>
        /// Full path of the list file, copied from the output box when generation starts.
        /// </summary>
        public static string pathFileOut = "";
        /// <summary>
        /// File name of the running executable, without its folder.
        /// </summary>
        public static string exeName = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
        // "" for an archive without a password.
        public static string zipPass = "";

        private IContainer components = null;
        private ToolTip toolTip;
        private MenuStrip menuStrip;
        private ToolStripMenuItem menuUpdate;
        private ToolStripMenuItem menuLangue;
        private ToolStripMenuItem menuLangueFrench;
        private ToolStripMenuItem menuLangueEnglish;
        private ToolStripMenuItem menuAbout;
        private ToolStripMenuItem menuOther;
        private ToolStripMenuItem menuAddRightClick;
        private ToolStripMenuItem menuRememberSettings;
        private ToolStripMenuItem menuResetSettings;
        private GroupBox groupBoxDirToList;
        private TreeView treeViewDir;
        private TreeNode treeNodeDesktop;
        private TreeNode treeNodeDocuments;
        private GroupBox groupBoxOutputFolder;
        private TextBox textBoxOutput;
        private Button buttonBrowse;
        private GroupBox groupBoxDisplayOption;
        private CheckBox checkboxFileSize;
        private CheckBox checkboxNumberItems;
        private Label labelCreationDate;
        private CheckBox checkboxDateFolders;
        private CheckBox checkboxDateFiles;
        private Label labelDateFormat;
        private TextBox textBoxFormatDate;
        private GroupBox groupBoxFilter;
        private Label labelExtensions;
        private ComboBox comboBoxFilter;
        private RadioButton radioInclude;
        private RadioButton radioExclude;
        private Label labelList;
        private CheckBox checkboxListFolders;
        private CheckBox checkboxListFiles;
        private CheckBox checkboxHiddenFilesFolders;
        private CheckBox checkboxContentSubdir;
        private GroupBox groupBoxSort;
        private Label labelSortingBy;
        private ComboBox comboBoxSortBy;
        private Label labelOrderBy;
        private ComboBox comboBoxOrderBy;
        private GroupBox groupBoxOut;
        private Label labelHtmlSource;
        private RadioButton radioOnLine;
        private RadioButton radioInFolder;
        private CheckBox checkboxHideFolder;
        private CheckBox checkboxZipList;
        private Label labelPassArchive;
        private TextBox textBoxPass;
        private Button buttonGenerate;

        /// <summary>
        /// The order matters. treeLoad creates the desktop and documents nodes that textLoad
        /// renames. textLoad fills the sort combo boxes before settingsLoad selects an index in
        /// them, and selecting index 2 in an empty list would throw.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            treeLoad();
            textLoad();
            settingsLoad();
        }

        /// <summary>
        /// Asks for the latest version without blocking the window; on a failure latestVersion
        /// stays "".
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The request runs on its own thread so that a slow or absent server doesn't freeze
            // the window. Only a WebException is caught.
            Thread check = new Thread(() => {
                try
                {
                    // Trim drops a trailing newline or spaces from the reply, so only the version
                    // text is kept.
                    latestVersion = new WebClient().DownloadString(set.updateUrl).Trim();
                }
                catch (WebException) { }
            });
            // A background thread doesn't keep the process alive, so closing the window ends the
            // program even while the request is still waiting.
            check.IsBackground = true;
            check.Start();
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Settings are written on close only when remembering is on. The remember toggle and
            // the language are saved at once by their own handlers.
            if (set.rememberSettings)
            {
                settingsSet();
                set.Save();
            }
        }

        private void updateShow(object sender, EventArgs e)
        {
            new update().Show();
        }

        private void languageChange(object sender, EventArgs e)
        {
            // The filter and date format fields keep what was typed, and follow the language
            // while they show its default.
            string filter = comboBoxFilter.Text == lang["fieldFilterAll"].ToString() ? "" : comboBoxFilter.Text;
            // If the box shows the old language's default format text, it is replaced by the new
            // language's default. A typed format such as dd/MM/yyyy stays as it is.
            bool formatDefault = textBoxFormatDate.Text == lang["fieldFormatDate"].ToString();
            // Any sender other than the English item counts as French, value 1.
            set.language = sender == menuLangueEnglish ? 2 : 1;
            set.Save();
            // lang must be reloaded before textLoad, which reads every label from it.
            lang = methods.langSelect(set.language);
            textLoad();
            // A filter that showed the old language's default text was turned into "" above, so it
            // now shows the new language's default.
            comboBoxFilter.Text = filter == "" ? lang["fieldFilterAll"].ToString() : filter;
            if (formatDefault)
            {
                textBoxFormatDate.Text = lang["fieldFormatDate"].ToString();
            }
        }

        private void about(object sender, EventArgs e)
        {
            MessageBox.Show(lang["labelAboutInfos"] + " " + version + "\n" + lang["labelAboutAuthor"], lang["titleAbout"].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The Explorer entry for folders, which starts this program with the folder.
        /// </summary>
        private static string rightClickKey
        {
            get { return @"Directory\shell\" + lang["softName"]; }
        }

        private static bool rightClickExists()
        {
            // OpenSubKey gives null when the key is missing, and a using block accepts a null
            // resource.
            using (RegistryKey key = Registry.ClassesRoot.OpenSubKey(rightClickKey))
            {
                return key != null;
            }
        }

        private void rightClick(object sender, EventArgs e)
        {
            if (rightClickExists())
            {
                // DeleteSubKeyTree removes the entry together with its command subkey.
                Registry.ClassesRoot.DeleteSubKeyTree(rightClickKey);
            }
            else
            {
                using (RegistryKey key = Registry.ClassesRoot.CreateSubKey(rightClickKey))
                using (RegistryKey command = key.CreateSubKey("command"))
                {
                    key.SetValue("", lang["rightClick"]);
                    // The command quotes both the program path and %1, which Explorer replaces
                    // with the clicked folder. A path with spaces therefore stays a single
                    // argument.
                    command.SetValue("", "\"" + Assembly.GetExecutingAssembly().Location + "\" \"%1\"");
                }
            }
            // The tick is read back from the registry rather than flipped, so it always matches
            // what the registry holds.
            menuAddRightClick.Checked = rightClickExists();
        }

        private void rememberSettings(object sender, EventArgs e)
        {
            // This is saved at once because the close handler saves only while remembering is on.
            // Without this Save, turning it off would not persist.
            set.rememberSettings = !set.rememberSettings;
            set.Save();
            menuRememberSettings.Checked = set.rememberSettings;
        }

        private void resetSettings(object sender, EventArgs e)
        {
            // Reset brings every setting back to its default, language included. lang and the
            // texts are therefore reloaded before the controls show the defaults.
            set.Reset();
            lang = methods.langSelect(set.language);
            textLoad();
            settingsLoad();
        }

        /// <summary>
        /// Roots of the folder tree: the folder the program was started with (ticked), the desktop,
        /// the documents, then each ready drive.
        /// </summary>
        private void treeLoad()
        {
            // pathClickRight is non-empty when the program was started with a folder. That folder
            // is listed first and is already ticked.
            if (Program.pathClickRight != "")
            {
                TreeNode clicked = folderNode(Program.pathClickRight, methods.dirName(Program.pathClickRight));
                clicked.Checked = true;
                treeViewDir.Nodes.Add(clicked);
            }
            // The desktop and documents nodes get no text here. textLoad names them in the current
            // language, and does so again after a language change.
            treeNodeDesktop = folderNode(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "");
            treeNodeDocuments = folderNode(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "");
            treeViewDir.Nodes.Add(treeNodeDesktop);
            treeViewDir.Nodes.Add(treeNodeDocuments);
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                // Drives that aren't ready, such as an empty card reader, are left out of the
                // tree.
                if (drive.IsReady)
                {
                    treeViewDir.Nodes.Add(folderNode(drive.Name, drive.Name));
                }
            }
        }

        /// <summary>
        /// A folder's node holds its path; an empty child stands for its subfolders until the node
        /// is expanded.
        /// </summary>
        private static TreeNode folderNode(string path, string name)
        {
            TreeNode node = new TreeNode(name);
            node.Tag = path;
            // This child with a null Tag makes the node show an expand sign.
            // treeViewDir_BeforeExpand recognises it by that null Tag.
            node.Nodes.Add(new TreeNode());
            return node;
        }

        private void treeViewDir_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Subfolders are loaded only once. After loading, a folder with one subfolder has one
            // child whose Tag is a path, and a folder with no subfolders has zero children, so
            // neither matches this test again.
            if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
            {
                e.Node.Nodes.Clear();
                // The node's path, kept in Tag, is listed through methods.filesDirList. Each
                // result becomes a node that has its own placeholder child.
                foreach (string folder in methods.filesDirList(e.Node.Tag.ToString(), true))
                {
                    e.Node.Nodes.Add(folderNode(folder, methods.dirName(folder)));
                }
            }
        }

        private static void checkedFolders(TreeNodeCollection nodes)
        {
            // The walk is depth-first, with each parent before its children. Placeholder children
            // are never ticked, so they are skipped.
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    checkList.Add(node.Tag.ToString());
                }
                checkedFolders(node.Nodes);
            }
        }

        /// <summary>
        /// Shows the settings in the controls.
        /// </summary>
        private void settingsLoad()
        {
            checkboxFileSize.Checked = set.filesSize;
            checkboxNumberItems.Checked = set.nbElms;
            checkboxDateFolders.Checked = set.dirDate;
            checkboxDateFiles.Checked = set.filesDate;
            // An empty saved format shows the current language's default format text instead.
            textBoxFormatDate.Text = set.formatDate == "" ? lang["fieldFormatDate"].ToString() : set.formatDate;
            comboBoxFilter.Text = set.filters == "" ? lang["fieldFilterAll"].ToString() : set.filters;
            radioInclude.Checked = set.extInc;
            radioExclude.Checked = !set.extInc;
            // dir means folders only and files means files only, so each box is ticked unless the
            // other kind alone was chosen. Example: dir true and files false ticks folders and
            // unticks files; both false ticks both.
            checkboxListFolders.Checked = !set.files;
            checkboxListFiles.Checked = !set.dir;
            checkboxHiddenFilesFolders.Checked = set.filesDirHidden;
            checkboxContentSubdir.Checked = set.subDir;
            comboBoxSortBy.SelectedIndex = set.sortBy;
            comboBoxOrderBy.SelectedIndex = set.orderBy;
            radioOnLine.Checked = set.sourceOnline;
            radioInFolder.Checked = !set.sourceOnline;
            checkboxHideFolder.Checked = set.sourceHiddenFolder;
            checkboxZipList.Checked = set.zipList;
            // Only the extension is remembered. The path always restarts on the desktop: for ext
            // txt it is the desktop folder plus the default name plus .txt.
            textBoxOutput.Text = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), lang["defaultFileName"] + "." + set.ext);
        }

        /// <summary>
        /// Copies the controls into the settings.
        /// </summary>
        private void settingsSet()
        {
            set.filesSize = checkboxFileSize.Checked;
            set.nbElms = checkboxNumberItems.Checked;
            set.dirDate = checkboxDateFolders.Checked;
            set.filesDate = checkboxDateFiles.Checked;
            set.formatDate = textBoxFormatDate.Text;
            // The language's default text is stored as "", which means an empty filter.
            set.filters = comboBoxFilter.Text == lang["fieldFilterAll"].ToString() ? "" : comboBoxFilter.Text;
            set.extInc = radioInclude.Checked;
            // Example: ticking both boxes gives dir false and files false, the same as ticking
            // neither. settingsLoad turns either case back into both boxes ticked.
            set.dir = checkboxListFolders.Checked && !checkboxListFiles.Checked;
            set.files = checkboxListFiles.Checked && !checkboxListFolders.Checked;
            set.filesDirHidden = checkboxHiddenFilesFolders.Checked;
            set.subDir = checkboxContentSubdir.Checked;
            set.sortBy = comboBoxSortBy.SelectedIndex;
            set.orderBy = comboBoxOrderBy.SelectedIndex;
            set.sourceOnline = radioOnLine.Checked;
            set.sourceHiddenFolder = checkboxHideFolder.Checked;
            set.zipList = checkboxZipList.Checked;
            // The extension is taken from the typed path and lowered, without its dot.
            // C:\list.HTML gives html, and a path with no extension gives "".
            set.ext = Path.GetExtension(textBoxOutput.Text).TrimStart('.').ToLower();
        }

        private void browse(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = lang["filter"].ToString();
                dialog.FileName = lang["defaultFileName"].ToString();
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The chosen path, extension included, replaces the output box, and through it
                    // the ext that the next settingsSet saves.
                    textBoxOutput.Text = dialog.FileName;
                }
            }
        }

        private void generateList(object sender, EventArgs e)
        {
            // Settings are copied first because the writers read the options through set, and
            // set.ext picks the writer below.
            settingsSet();
            // Cleared so that folders ticked in an earlier run don't stay in the list.
            checkList.Clear();
            checkedFolders(treeViewDir.Nodes);
            pathFileOut = textBoxOutput.Text;
            zipPass = textBoxPass.Text;

            bool writable;
            try
            {
                // The output path's folder is tested before anything is written. A refusal stops
                // here and leaves this window open.
                writable = methods.permissionTest(Path.GetDirectoryName(pathFileOut));
            }
            catch (PlatformNotSupportedException)
            {
                // Mono has no access rules to test.
                writable = true;
            }
            if (!writable)
            {
                MessageBox.Show(lang["errorProtectDir"].ToString(), lang["softName"].ToString(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // This window hides while the list is written. The writers run on a new thread so that
            // the generate window keeps painting.
            Hide();
            generate window = new generate();
            window.Show();
            // Closing the generate window closes this one, which ends the program.
            new Thread(() => {
                if (set.ext == "txt")
                    TextListWriter.writeTXT();
                else
                    html.writeHTML();
                // Close has to run on the generate window's own thread, so Invoke passes it there.
                window.Invoke(new MethodInvoker(window.Close));
            }).Start();
        }

        private void textLoad()
        {
            Text = lang["softName"] + " " + version;
            menuUpdate.Text = lang["menuUpdate"].ToString();
            menuLangue.Text = lang["menuLangue"].ToString();
            menuLangueFrench.Text = lang["menuLangueFrench"].ToString();
            // Any language value other than 2 ticks French, matching what languageChange stores.
            menuLangueFrench.Checked = set.language != 2;
            menuLangueEnglish.Text = lang["menuLangueEnglish"].ToString();
            menuLangueEnglish.Checked = set.language == 2;
            menuAbout.Text = lang["menuAbout"].ToString();
            menuOther.Text = lang["menuOther"].ToString();
            menuOther.ToolTipText = lang["toolTipParam"].ToString();
            menuAddRightClick.Text = lang["menuAddRightClick"].ToString();
            // This tick comes from the registry, not from a setting.
            menuAddRightClick.Checked = rightClickExists();
            menuRememberSettings.Text = lang["menuRememberSettings"].ToString();
            menuRememberSettings.Checked = set.rememberSettings;
            menuResetSettings.Text = lang["menuResetSettings"].ToString();
            groupBoxDirToList.Text = lang["groupBoxDirToList"].ToString();
            treeNodeDesktop.Text = lang["specialFolderDesktop"].ToString();
            treeNodeDocuments.Text = lang["specialFolderDocuments"].ToString();
            groupBoxOutputFolder.Text = lang["groupBoxOutputFolder"].ToString();
            groupBoxDisplayOption.Text = lang["groupBoxDisplayOption"].ToString();
            checkboxFileSize.Text = lang["checkboxFileSize"].ToString();
            checkboxNumberItems.Text = lang["checkboxNumberItems"].ToString();
            labelCreationDate.Text = lang["labelCreationDate"].ToString();
            checkboxDateFolders.Text = lang["checkboxDateFolders"].ToString();
            checkboxDateFiles.Text = lang["checkboxDateFiles"].ToString();
            labelDateFormat.Text = lang["labelDateFormat"].ToString();
            toolTip.SetToolTip(textBoxFormatDate, lang["toolTipFormatDate"].ToString());
            groupBoxFilter.Text = lang["groupBoxFilter"].ToString();
            labelExtensions.Text = lang["labelExtensions"].ToString();
            // The filter list holds only the default text. The callers set its Text again after
            // this.
            comboBoxFilter.Items.Clear();
            comboBoxFilter.Items.Add(lang["fieldFilterAll"]);
            radioInclude.Text = lang["radioInclude"].ToString();
            radioExclude.Text = lang["radioExclude"].ToString();
            labelList.Text = lang["labelList"].ToString();
            checkboxListFolders.Text = lang["checkboxListFolders"].ToString();
            checkboxListFiles.Text = lang["checkboxListFiles"].ToString();
            checkboxHiddenFilesFolders.Text = lang["checkboxHiddenFilesFolders"].ToString();
            checkboxContentSubdir.Text = lang["checkboxContentSubdir"].ToString();
            groupBoxSort.Text = lang["groupBoxSort"].ToString();
            labelSortingBy.Text = lang["labelSortingBy"].ToString();
            // Clearing the items resets the selection, so the index is kept and put back. On the
            // first call it is -1 and stays so until settingsLoad sets it.
            int sortBy = comboBoxSortBy.SelectedIndex;
            comboBoxSortBy.Items.Clear();
            comboBoxSortBy.Items.AddRange(new object[] { lang["fieldSelectName"], lang["fieldSelectType"], lang["fieldSelectSize"], lang["fieldSelectDate"] });
            comboBoxSortBy.SelectedIndex = sortBy;
            labelOrderBy.Text = lang["labelOrderBy"].ToString();
            int orderBy = comboBoxOrderBy.SelectedIndex;
            comboBoxOrderBy.Items.Clear();
            comboBoxOrderBy.Items.AddRange(new object[] { lang["fieldSelectAsc"], lang["fieldSelectDesc"] });
            comboBoxOrderBy.SelectedIndex = orderBy;
            groupBoxOut.Text = lang["groupBoxOut"].ToString();
            labelHtmlSource.Text = lang["labelHtmlSource"].ToString();
            radioOnLine.Text = lang["radioOnLine"].ToString();
            toolTip.SetToolTip(radioOnLine, lang["toolTipOnLine"].ToString());
            radioInFolder.Text = lang["radioInFolder"].ToString();
            toolTip.SetToolTip(radioInFolder, lang["toolTipHtmlInDir"].ToString());
            checkboxHideFolder.Text = lang["checkboxHideFolder"].ToString();
            checkboxZipList.Text = lang["checkboxZipList"].ToString();
            toolTip.SetToolTip(checkboxZipList, lang["toolTipZip"].ToString());
            labelPassArchive.Text = lang["labelPassArchive"].ToString();
            buttonGenerate.Text = lang["buttonGenerate"].ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip. The controls themselves are disposed through the form
            // by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the name, position and size in pixels of a single control.
        /// </summary>
        private static void place(Control control, string name, int x, int y, int width, int height)
        {
            control.Name = name;
            control.Location = new Point(x, y);
            control.Size = new Size(width, height);
        }

        /// <summary>
        /// Creates every control, lays them out with place, wires each menu item and button to its
        /// handler, and hooks Load and FormClosing. It runs before treeLoad, textLoad and
        /// settingsLoad, which all use these controls.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            toolTip = new ToolTip(components);
            menuStrip = new MenuStrip();
            menuUpdate = new ToolStripMenuItem();
            menuLangue = new ToolStripMenuItem();
            menuLangueFrench = new ToolStripMenuItem();
            menuLangueEnglish = new ToolStripMenuItem();
            menuAbout = new ToolStripMenuItem();
            menuOther = new ToolStripMenuItem();
            menuAddRightClick = new ToolStripMenuItem();
            menuRememberSettings = new ToolStripMenuItem();
            menuResetSettings = new ToolStripMenuItem();
            groupBoxDirToList = new GroupBox();
            treeViewDir = new TreeView();
            groupBoxOutputFolder = new GroupBox();
            textBoxOutput = new TextBox();
            buttonBrowse = new Button();
            groupBoxDisplayOption = new GroupBox();
            checkboxFileSize = new CheckBox();
            checkboxNumberItems = new CheckBox();
            labelCreationDate = new Label();
            checkboxDateFolders = new CheckBox();
            checkboxDateFiles = new CheckBox();
            labelDateFormat = new Label();
            textBoxFormatDate = new TextBox();
            groupBoxFilter = new GroupBox();
            labelExtensions = new Label();
            comboBoxFilter = new ComboBox();
            radioInclude = new RadioButton();
            radioExclude = new RadioButton();
            labelList = new Label();
            checkboxListFolders = new CheckBox();
            checkboxListFiles = new CheckBox();
            checkboxHiddenFilesFolders = new CheckBox();
            checkboxContentSubdir = new CheckBox();
            groupBoxSort = new GroupBox();
            labelSortingBy = new Label();
            comboBoxSortBy = new ComboBox();
            labelOrderBy = new Label();
            comboBoxOrderBy = new ComboBox();
            groupBoxOut = new GroupBox();
            labelHtmlSource = new Label();
            radioOnLine = new RadioButton();
            radioInFolder = new RadioButton();
            checkboxHideFolder = new CheckBox();
            checkboxZipList = new CheckBox();
            labelPassArchive = new Label();
            textBoxPass = new TextBox();
            buttonGenerate = new Button();
            SuspendLayout();
            // menuStrip
            menuStrip.Name = "menuStrip";
            menuStrip.ShowItemToolTips = true;
            menuStrip.Items.AddRange(new ToolStripItem[] { menuUpdate, menuLangue, menuAbout, menuOther });
            menuUpdate.Name = "menuUpdate";
            menuUpdate.Click += new EventHandler(updateShow);
            menuLangue.Name = "menuLangue";
            menuLangue.DropDownItems.AddRange(new ToolStripItem[] { menuLangueFrench, menuLangueEnglish });
            menuLangueFrench.Name = "menuLangueFrench";
            menuLangueFrench.Click += new EventHandler(languageChange);
            menuLangueEnglish.Name = "menuLangueEnglish";
            menuLangueEnglish.Click += new EventHandler(languageChange);
            menuAbout.Name = "menuAbout";
            menuAbout.Click += new EventHandler(about);
            menuOther.Name = "menuOther";
            menuOther.DropDownItems.AddRange(new ToolStripItem[] { menuAddRightClick, menuRememberSettings, menuResetSettings });
            menuAddRightClick.Name = "menuAddRightClick";
            menuAddRightClick.Click += new EventHandler(rightClick);
            menuRememberSettings.Name = "menuRememberSettings";
            menuRememberSettings.Click += new EventHandler(rememberSettings);
            menuResetSettings.Name = "menuResetSettings";
            menuResetSettings.Click += new EventHandler(resetSettings);
            // groupBoxDirToList
            place(groupBoxDirToList, "groupBoxDirToList", 12, 32, 300, 440);
            place(treeViewDir, "treeViewDir", 10, 22, 280, 408);
            treeViewDir.CheckBoxes = true;
            treeViewDir.BeforeExpand += new TreeViewCancelEventHandler(treeViewDir_BeforeExpand);
            groupBoxDirToList.Controls.Add(treeViewDir);
            // groupBoxDisplayOption
            place(groupBoxDisplayOption, "groupBoxDisplayOption", 324, 32, 444, 104);
            place(checkboxFileSize, "checkboxFileSize", 10, 20, 170, 22);
            place(checkboxNumberItems, "checkboxNumberItems", 185, 20, 250, 22);
            place(labelCreationDate, "labelCreationDate", 10, 48, 140, 20);
            place(checkboxDateFolders, "checkboxDateFolders", 155, 46, 130, 22);
            place(checkboxDateFiles, "checkboxDateFiles", 290, 46, 140, 22);
            place(labelDateFormat, "labelDateFormat", 10, 76, 140, 20);
            place(textBoxFormatDate, "textBoxFormatDate", 155, 73, 275, 22);
            groupBoxDisplayOption.Controls.AddRange(new Control[] { checkboxFileSize, checkboxNumberItems, labelCreationDate, checkboxDateFolders, checkboxDateFiles, labelDateFormat, textBoxFormatDate });
            // groupBoxFilter
            place(groupBoxFilter, "groupBoxFilter", 324, 140, 444, 128);
            place(labelExtensions, "labelExtensions", 10, 24, 100, 20);
            place(comboBoxFilter, "comboBoxFilter", 115, 20, 140, 24);
            place(radioInclude, "radioInclude", 265, 20, 80, 22);
            place(radioExclude, "radioExclude", 350, 20, 85, 22);
            place(labelList, "labelList", 10, 52, 100, 20);
            place(checkboxListFolders, "checkboxListFolders", 115, 50, 145, 22);
            place(checkboxListFiles, "checkboxListFiles", 265, 50, 170, 22);
            place(checkboxHiddenFilesFolders, "checkboxHiddenFilesFolders", 10, 76, 420, 22);
            place(checkboxContentSubdir, "checkboxContentSubdir", 10, 100, 420, 22);
            groupBoxFilter.Controls.AddRange(new Control[] { labelExtensions, comboBoxFilter, radioInclude, radioExclude, labelList, checkboxListFolders, checkboxListFiles, checkboxHiddenFilesFolders, checkboxContentSubdir });
            // groupBoxSort
            place(groupBoxSort, "groupBoxSort", 324, 272, 444, 56);
            place(labelSortingBy, "labelSortingBy", 10, 24, 80, 20);
            place(comboBoxSortBy, "comboBoxSortBy", 95, 20, 120, 24);
            comboBoxSortBy.DropDownStyle = ComboBoxStyle.DropDownList;
            place(labelOrderBy, "labelOrderBy", 225, 24, 80, 20);
            place(comboBoxOrderBy, "comboBoxOrderBy", 310, 20, 125, 24);
            comboBoxOrderBy.DropDownStyle = ComboBoxStyle.DropDownList;
            groupBoxSort.Controls.AddRange(new Control[] { labelSortingBy, comboBoxSortBy, labelOrderBy, comboBoxOrderBy });
            // groupBoxOut
            place(groupBoxOut, "groupBoxOut", 324, 332, 444, 140);
            place(labelHtmlSource, "labelHtmlSource", 10, 24, 120, 20);
            place(radioOnLine, "radioOnLine", 135, 20, 120, 22);
            place(radioInFolder, "radioInFolder", 260, 20, 175, 22);
            place(checkboxHideFolder, "checkboxHideFolder", 260, 46, 175, 22);
            place(checkboxZipList, "checkboxZipList", 10, 76, 250, 22);
            place(labelPassArchive, "labelPassArchive", 10, 108, 200, 20);
            place(textBoxPass, "textBoxPass", 215, 105, 220, 22);
            textBoxPass.UseSystemPasswordChar = true;
            groupBoxOut.Controls.AddRange(new Control[] { labelHtmlSource, radioOnLine, radioInFolder, checkboxHideFolder, checkboxZipList, labelPassArchive, textBoxPass });
            // groupBoxOutputFolder
            place(groupBoxOutputFolder, "groupBoxOutputFolder", 12, 478, 756, 56);
            place(textBoxOutput, "textBoxOutput", 10, 22, 690, 22);
            place(buttonBrowse, "buttonBrowse", 706, 20, 40, 26);
            buttonBrowse.Text = "...";
            buttonBrowse.Click += new EventHandler(browse);
            groupBoxOutputFolder.Controls.AddRange(new Control[] { textBoxOutput, buttonBrowse });
            // buttonGenerate
            place(buttonGenerate, "buttonGenerate", 12, 542, 756, 36);
            buttonGenerate.Click += new EventHandler(generateList);
            // main
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(780, 590);
            Controls.AddRange(new Control[] { menuStrip, groupBoxDirToList, groupBoxDisplayOption, groupBoxFilter, groupBoxSort, groupBoxOut, groupBoxOutputFolder, buttonGenerate });
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MainMenuStrip = menuStrip;
            MaximizeBox = false;
            Name = "main";
            Text = "LUD";
            FormClosing += new FormClosingEventHandler(MainForm_FormClosing);
            Load += new EventHandler(MainForm_Load);
            ResumeLayout(false);
        }
    }
}
