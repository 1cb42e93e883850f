/*
 * Produces the plain-text tree listing of one or more folders and saves it as a UTF-8 file or
 * hands it to methods.createZip. writeTXT resets a static StringBuilder and the counters, then
 * calls txtList. txtList walks each chosen root and calls txtListing, which recurses into
 * subfolders while indent tracks the depth. Because counts are only known after the walk,
 * txtStart's header is inserted at the front afterward. All options are read live from
 * MainForm.set and MainForm.checkList, and the buffer, counters and indent are static, so one
 * listing must finish before the next one starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace ListerUnDossier 
{
    /// <summary>
    /// Builds the plain-text tree listing in a static buffer and writes it to a file or an archive.
    /// The flags are read from MainForm state each time they are used; writeTXT empties the buffer
    /// and the counts before each listing.
    /// </summary>
    class TextListWriter
    {
        /// <summary>
        /// Looked up from MainForm on every access, so a table swapped in MainForm takes effect
        /// without any copy here.
        /// </summary>
        private static Hashtable lang => MainForm.lang;
        private static StringBuilder buildTXT = new StringBuilder();

            // Condition list :
            // multiSelect = liste de plusieurs dossiers
            // dirOnly = n'affiche que les dossiers
            // filesOnly = n'affiche que les fichiers
            // deployment = si déploiement nécessaire ou non
            private static bool multiSelect => (MainForm.checkList.Count() == 1 ? false : true);
            private static bool dirOnly => (MainForm.set.dir && !MainForm.set.files ? true : false);
            private static bool filesOnly => (!MainForm.set.dir && MainForm.set.files ? true : false);
            private static bool deployment => (filesOnly || (!MainForm.set.subDir || (dirOnly && !MainForm.set.subDir)) ? false : true);

            // Variables d'itération
            private static int nbDir = 0;
            /// <summary>
            /// These totals are filled during the walk and read by txtStart after it. nbDir counts
            /// every folder line, including multi-list roots. nbFiles counts file lines except the
            /// program's own executable.
            /// </summary>
            private static int nbFiles = 0;
            private static long sizeTotal = 0;
            /// <summary>
            /// Current depth. It is 1 for entries directly under a single root, and each recursive
            /// call raises it before the call and lowers it after.
            /// </summary>
            private static int indent = 1;

        #region txtStart
            /// <summary>
            /// Uses the folder's own name when checkList holds exactly one path, and the
            /// multiple-list caption otherwise, including when the list is empty.
            /// </summary>
            private static string txtStart()
            {
                // The total size line appears only when file sizes are on and files are not
                // hidden. sizeTotal only grows while sizes or dates are being read, so the total
                // covers just those files.
                return lang["softName"] + " " + MainForm.version + " - Programmé par Zenbevan\r\n" +
                    lang["listHome2"] + " http://www.folderlist.example\r\n" +
                    "\r\n" +
                    "#############################################\r\n" +
                    "# " + (!multiSelect ? lang["listDirInfoName"] + methods.dirName(MainForm.checkList[0]) : lang["listDirInfoName2"]) + "\r\n" +
                    (MainForm.set.filesSize && !MainForm.set.dir ? "# " + methods.fileSize(sizeTotal) + "\r\n" : "") +
                    "# " + nbDir + (nbDir > 1 ? " " + lang["listNbFolders"] : " " + lang["listNbFolder"]) + "\r\n" +
                    "# " + nbFiles + (nbFiles > 1 ? " " + lang["listNbFiles"] : " " + lang["listNbFile"]) + "\r\n" +
                    "#############################################\r\n";
            }
        #endregion

        /// <summary>
        /// Appends the entries of one folder, starting each on a new line. All subfolders come
        /// first, each followed immediately by its own contents when subfolders are included, and
        /// then the folder's files. firstPath marks a root whose header line is already written, so
        /// no suffix is added for it.
        /// </summary>
        private static void txtListing(string path, bool firstPath)
        {
            List<string> dirList = methods.filesDirList(path, true);
            List<string> fileList;

            // Cas particulier !
            if (MainForm.set.files && MainForm.set.subDir)
            {
                // With files and subfolders both on, the files are gathered recursively into the
                // shared methods.listFilesOnly. It is cleared first so that files from an earlier
                // folder are not listed again.
                methods.listFilesOnly.Clear();
                methods.filesOnlyAll(path);
                fileList = methods.listFilesOnly;
            }
            else
            {
                fileList = methods.filesDirList(path, false);
            }

            // Both strings hold the same " - date" suffix. They stay empty when folder dates are
            // off.
            string sizeDate = "";
            string sizeDate2 = "";
            if (MainForm.set.dirDate)
            {
                DirectoryInfo dirInfo = new DirectoryInfo(path);
                DateTime dateCreation = dirInfo.CreationTime;
                sizeDate = " - " + String.Format("{0:" + MainForm.set.formatDate + "}", dateCreation);
                sizeDate2 = " - " + String.Format("{0:" + MainForm.set.formatDate + "}", dateCreation);
            }

            // An empty subfolder gets " - Empty" plus its date instead of counts. An empty root
            // gets nothing.
            if ((dirList.Count + fileList.Count) == 0 && !firstPath)
            {
                buildTXT.Append(" - " + lang["listEmpty"] + sizeDate);
            }
            else
            {
                // The count suffix is skipped silently if counting throws. When files are hidden,
                // or both counts are zero, only a non-zero folder count is shown.
                if (MainForm.set.nbElms && !firstPath)
                {
                    try
                    {
                        int nbDirDir = methods.nbFilesDir(path, true);
                        int nbFilesDir = methods.nbFilesDir(path, false);

                        if (!MainForm.set.dir && (nbDirDir + nbFilesDir) != 0)
                            buildTXT.Append(" - " + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] + ", " : " " + lang["listNbFolder"] + ", ") + nbFilesDir + (nbFilesDir > 1 ? " " + lang["listNbFiles"] : " " + lang["listNbFile"]) + sizeDate);
                        else if (nbDirDir != 0)
                            buildTXT.Append(" - " + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] : " " + lang["listNbFolder"]) + sizeDate);
                    }
                    catch (Exception) { }
                }
                else if (!firstPath)
                    buildTXT.Append(sizeDate2);

                // MainForm.set.files suppresses folder lines here, and MainForm.set.dir suppresses
                // file lines below.
                if (!MainForm.set.files)
                {
                    // Dossier
                    foreach (string d in methods.orderBy(dirList, true))
                    {
                        nbDir++;
                        buildTXT.Append("\r\n");
                        // Keeps the text after the last separator. For "C:\a\b" this gives "b".
                        string dirName = d.Substring(d.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                        string subDirPath = Path.Combine(path, dirName);

                        // Depth 1 needs its own branch because (1-1)*5-1 is -1, and
                        // Enumerable.Repeat throws for a negative count. At depth 2 the padding is
                        // 4 spaces ("|    |----"), and at depth 3 it is 9.
                        if (indent == 1)
                            buildTXT.Append("|----[" + dirName + "]"); // dossier racine

                        else
                            buildTXT.Append("|" + string.Concat(Enumerable.Repeat(" ", ((indent - 1) * 5) - 1)) + "|----[" + dirName + "]"); // dossier enfants

                        // Without recursion the date is added here. With recursion, the recursive
                        // call appends it through sizeDate or sizeDate2.
                        if (MainForm.set.dirDate && !MainForm.set.subDir)
                        {
                            DirectoryInfo dirInfo = new DirectoryInfo(subDirPath);
                            DateTime dateCreation = dirInfo.CreationTime;
                            buildTXT.Append(" - " + String.Format("{0:" + MainForm.set.formatDate + "}", dateCreation));
                        }

                        if (MainForm.set.subDir)
                        {
                            // The parent's line is already written, so the child's suffix and
                            // entries land after it at one level deeper.
                            indent++;
                            txtListing(subDirPath, false); // iteration
                            indent--;
                        }
                    }
                }

                if (!MainForm.set.dir)
                {
                    foreach (string l in methods.orderBy(fileList, false))
                    {
                        string fileName = l.Substring(l.LastIndexOf(Path.DirectorySeparatorChar) + 1);

                        // The program's own executable is left out and not counted.
                        if (fileName != MainForm.exeName)
                        {
                            nbFiles++;
                            buildTXT.Append("\r\n");

                            if (MainForm.set.filesSize || MainForm.set.filesDate)
                            {
                                try
                                {
                                    FileInfo f;
                                    // In the recursive files-only case the list holds full paths
                                    // from deeper folders, so combining it with path would point
                                    // to the wrong place.
                                    if (MainForm.set.files && MainForm.set.subDir) f = new FileInfo(l);
                                    else f = new FileInfo(Path.Combine(path, fileName));

                                    sizeTotal += f.Length;
                                    DateTime dateCreation = f.CreationTime;

                                    if (indent == 1)
                                        buildTXT.Append("|----" + fileName + " - "); // racine

                                    else
                                        buildTXT.Append("|" + string.Concat(Enumerable.Repeat(" ", ((indent - 1) * 5) - 1)) + "|----" + fileName + " - "); // enfants

                                    if (MainForm.set.filesSize) buildTXT.Append(methods.fileSize(f.Length));
                                    if (MainForm.set.filesSize && MainForm.set.filesDate) buildTXT.Append(" - ");
                                    if (MainForm.set.filesDate) buildTXT.Append(String.Format("{0:" + MainForm.set.formatDate + "}", dateCreation));
                                }
                                catch (Exception)
                                {
                                    // If the file's details cannot be read, the line falls back to
                                    // the bare name without a size or date.
                                    if (indent == 1)
                                        buildTXT.Append("|----" + fileName); // racine

                                    else
                                        buildTXT.Append("|" + string.Concat(Enumerable.Repeat(" ", ((indent - 1) * 5) - 1)) + "|----" + fileName); // enfants
                                }
                            }

                            else
                            {
                                if (indent == 1)
                                    buildTXT.Append("|----" + fileName); // racine

                                else
                                    buildTXT.Append("|" + string.Concat(Enumerable.Repeat(" ", ((indent - 1) * 5) - 1)) + "|----" + fileName); // enfants
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Roots are sorted first. A single root is listed flat with firstPath true. With several
        /// roots, each gets its own bracketed line with an empty marker, counts or date, and then
        /// its contents one level deeper.
        /// </summary>
        private static void txtList(List<string> path)
        {
            int pathTotal = path.Count();
            int currentPath = 0; 

            foreach (string dirPath in methods.orderBy(path, true))
            {
                buildTXT.Append("\r\n");

                if (pathTotal == 1)
                {
                    // Dossier racine
                    txtListing(dirPath, true);
                }
                else
                {
                    List<string> listDirInit = methods.filesDirList(dirPath, true);
                    List<string> listFileInit = methods.filesDirList(dirPath, false);

                        // Date creation dossier
                    string sizeDate = "";
                    string sizeDate2 = "";
                    if (MainForm.set.dirDate)
                    {
                        DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
                        DateTime dateCreation = dirInfo.CreationTime;
                        sizeDate = " - " + String.Format("{0:" + MainForm.set.formatDate + "}", dateCreation);
                        sizeDate2 = " - " + String.Format("{0:" + MainForm.set.formatDate + "}", dateCreation);
                    }

                    // Dossier
                    nbDir++;
                    currentPath++;
                    // Multi-list roots use methods.dirName, and each one adds 1 to nbDir.
                    buildTXT.Append("|----[" + methods.dirName(dirPath) + "]");

                    // Vide ?
                    if ((listDirInit.Count + listFileInit.Count) == 0) buildTXT.Append(" - " + lang["listEmpty"]); // vide
                    
                    
                    // The empty marker above does not stop this step, so an empty root can also
                    // get its date or a count suffix.
                    if (MainForm.set.nbElms)
                    {
                        try
                        {
                            int nbDirDir = methods.nbFilesDir(dirPath, true);
                            int nbFilesDir = methods.nbFilesDir(dirPath, false);

                            if (!MainForm.set.dir && (nbDirDir + nbFilesDir) != 0)
                                buildTXT.Append(" - " + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] + ", " : " " + lang["listNbFolder"] + ", ") + nbFilesDir + (nbFilesDir > 1 ? " " + lang["listNbFiles"] : " " + lang["listNbFile"]) + sizeDate);
                            else if (nbDirDir != 0)
                                buildTXT.Append(" - " + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] : " " + lang["listNbFolder"]) + sizeDate);
                        }
                        catch (Exception) { }
                    }
                    else buildTXT.Append(sizeDate2);
                    

                    // autres iterations
                    indent++;
                    // firstPath is true because this root's suffix was already written above. With
                    // indent at 2, its entries are padded under the root's line.
                    txtListing(dirPath, true);
                    indent--;
                }
            }
        }

        /// <summary>
        /// Order matters: the clear and counter reset must come before the walk, and the header is
        /// inserted at position 0 only after the walk has filled nbDir, nbFiles and sizeTotal.
        /// </summary>
        public static void writeTXT()
        {
            buildTXT.Clear();
            nbDir = nbFiles = 0;
            sizeTotal = 0;
            txtList(MainForm.checkList);

            // txt Start
            buildTXT.Insert(0, txtStart());

            if (MainForm.set.zipList)
            {
                // Strips a trailing ".txt" (case-sensitive). For "C:\out\List.txt", localFile
                // becomes "C:\out\List", fileOut "List" and txtName "List.txt".
                string localFile = Regex.Replace(MainForm.pathFileOut, @"\.(?:txt)$", "");

                string fileOut = localFile.Substring(localFile.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                string txtName = MainForm.pathFileOut.Substring(MainForm.pathFileOut.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                // Removes the file name from the end of the full path to leave its folder, e.g.
                // "C:\\out\\".
                string pathName = Regex.Replace(MainForm.pathFileOut, Regex.Escape(txtName) + "$", "");
                
                // Without archiving, the else branch overwrites MainForm.pathFileOut with the
                // buffer in UTF-8.
                methods.createZip(fileOut, txtName, pathName, buildTXT.ToString());
            }
            else
            {
                // Write file
                using (StreamWriter outfile = new StreamWriter(MainForm.pathFileOut, false, Encoding.UTF8))
                    outfile.Write(buildTXT);
            }
        }
    }
}
