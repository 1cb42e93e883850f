/*
 * Static helpers behind the folder listing. They pick a string table by language number, list and
 * count a path's files and folders under the filters in MainForm.set, and sort paths by name,
 * extension, size or creation time through the alphaNum comparer. They also format byte sizes and
 * write the listing's stylesheets, script and GIF images either to disk or into a zip beside the
 * listing. filesOnlyAll fills the shared listFilesOnly by recursing through filesDirList. The
 * listing, counting and sorting methods read MainForm.set at call time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Security.Principal;
using Ionic.Zip;
using ListerUnDossier.Properties;
using System.Security.AccessControl;

namespace ListerUnDossier
{
    class methods
    {
        /**
         * @brief langSelect
         * language loading
         */
        public static Hashtable langSelect(int langSelect)
        {
            // Maps 1 to the French table and 2 to the English one; any other number, including 0
            // or a negative, falls back to French.
            switch(langSelect)
            {
                case 1:
                    return FrenchLanguage.array();
                case 2:
                    return EnglishStrings.array();
                default:
                    return FrenchLanguage.array();
            }
        }
        
        /**
         * @brief permissionTest
         * permission to edit a folder
         */
        public static bool permissionTest(string path)
        {
            // Returns false only when the folder's access rules are protected from inheritance and
            // the current user is not in the Administrators role; every other combination gives
            // true. A missing or unreadable folder makes GetAccessControl throw.
            DirectoryInfo info = new DirectoryInfo(path);
            DirectorySecurity ds = info.GetAccessControl();
            WindowsIdentity wi = WindowsIdentity.GetCurrent();
            WindowsPrincipal wp = new WindowsPrincipal(wi);
            return (ds.AreAccessRulesProtected && !(wp.IsInRole(WindowsBuiltInRole.Administrator))) ? false : true;
        }
        
        /**
         * @brief removeAccent
         * delete accent
         */
        public static String removeAccent(String text)
        {
            // Encodes the text with the code page given to GetEncoding, then decodes those bytes
            // as ASCII, so any byte above 127 comes back as '?' while plain ASCII characters pass
            // through unchanged.
            byte[] bytes = Encoding.GetEncoding(1251).GetBytes(text);
            return Encoding.ASCII.GetString(bytes);
        }
        
        /**
         * @brief dirName
         * saving file name ex: c: => c
         */
        public static string dirName(string path)
        {
            // For a root such as "c:\" the part after the last separator is empty, so the trailing
            // separator is stripped instead, giving "c:".
            string dirNames = path.Substring(path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            if (dirNames == "")
            {
                return Regex.Replace(path, Regex.Escape(Path.DirectorySeparatorChar.ToString()) + "$", "");
            }
            else
            {
                return dirNames;
            }
        }
        
        /**
         * @brief openLink
         * opens a link
         */
        public static void openLink(string link)
        {
            // The link is handed to the process as the file to start, so the system's handler for
            // that string opens it; nothing waits for the process.
            Process nav = new Process();
            nav.StartInfo.FileName = link;
            nav.Start();
        }
        
        /**
         * @brief fileSize
         * method size conversion
         */
        public static string fileSize(long size)
        {
            // Units step by 1024: 1536 bytes gives "1,5 Ko", 1048576 gives "1 Mo"; 0 gives "0 octet"
            // and 1 gives "1 octet".
            return (size >= (1024)) ? (size >= (1024 * 1024)) ? (size >= (1024 * 1024 * 1024)) ? (size >= 1099511627776) ? (size >= 1125899906842624) ? convert(size, 1125899906842624, "Po") : convert(size, 1099511627776, "To") : convert(size, 1024 * 1024 * 1024, "Go") : convert(size, (1024 * 1024), "Mo") : convert(size, (1024), "Ko") : (size > 1) ? size + " octets" : size + " octet";
        }
        
        /**
         * @brief convert
         * conversion for the method size
         */
        private static string convert(long size, long unitNum, string unitText)
        {
            // Keeps one decimal place: 1045 bytes with unit 1024 gives 1.0205…, rounded to 1.0.
            // When the culture prints that as "1,0", rounding again to a whole number drops the
            // ",0" and the result reads "1 Ko". With a culture that prints "1.0", the pattern does
            // not match.
            decimal newSize = decimal.Round((decimal) size / unitNum, 1);
            decimal newSizeVal = Regex.Match(newSize.ToString(), @",0$").Success ? decimal.Round(newSize) : newSize;
            return newSizeVal + " " + unitText;
        }
        
        /**
         * @brief copieDosHtml
         * copying images and personalized
         */
        public static void copieDosHtml(string path)
        {
            // Writes the seven GIF images into an img subfolder of path and the two stylesheets
            // and the script beside it. Nothing here creates path or img, so both must exist
            // first.
            Resources.currentDir.Save(Path.Combine(path, "img", "currentDir.gif"));
            Resources.depOn.Save(Path.Combine(path, "img", "depOn.gif"));
            Resources.depOff.Save(Path.Combine(path, "img", "depOff.gif"));
            Resources.dir.Save(Path.Combine(path, "img", "dir.gif"));
            Resources.dirOpen.Save(Path.Combine(path, "img", "dirOpen.gif"));
            Resources.file.Save(Path.Combine(path, "img", "file.gif"));
            Resources.top.Save(Path.Combine(path, "img", "top.gif"));
            
            File.WriteAllText(Path.Combine(path, "style.css"), Resources.style);
            File.WriteAllText(Path.Combine(path, "print.css"), Resources.print);
            File.WriteAllText(Path.Combine(path, "javascript.js"), Resources.javascript);
        }
        
        /**
         * @brief orderBy
         * sorting by name, size ...
         */
        public static IEnumerable<string> orderBy(List<string> path, bool type)
        {
            // sortBy 3 is tested first, so creation time applies even when type is true.
            // Otherwise, type true or sortBy 0 sorts by last path segment, 1 by extension, and any
            // other value by file size. orderBy 0 keeps ascending order and any other value
            // reverses it. The extension sort runs on the name-sorted result of the recursive
            // call, and OrderBy is stable, so names stay ascending within each extension even when
            // extensions descend. The regex keeps the text after the last dot; a path without a
            // dot keeps the whole path as its key.
            return (MainForm.set.sortBy == 3) ? (MainForm.set.orderBy == 0) ? path.OrderBy(s => unixTime(s), new alphaNum()) : path.OrderBy(s => unixTime(s), new alphaNum()).Reverse() : (type || MainForm.set.sortBy == 0) ? (MainForm.set.orderBy == 0) ? path.OrderBy(s => dirName(s), new alphaNum()) : path.OrderBy(s => dirName(s), new alphaNum()).Reverse() : (MainForm.set.sortBy == 1) ? (MainForm.set.orderBy == 0) ? orderBy(path, true).OrderBy(s => Regex.Replace(s, @".+\.([^.]+)$", "$1")) : orderBy(path, true).OrderByDescending(s => Regex.Replace(s, @".+\.([^.]+)$", "$1")) : (MainForm.set.orderBy == 0) ? path.OrderBy(s => fileOctet(s), new alphaNum()) : path.OrderBy(s => fileOctet(s), new alphaNum()).Reverse();
        }
        
        /**
         * @brief fileOctet
         * sorting by octet
         */
        public static string fileOctet(string path)
        {
            // The length is returned as text so alphaNum compares it by its digits. A path that
            // cannot be read as a file, such as a folder, gives "0".
            long fileOctetNum = 0;
            try
            {
                FileInfo file = new FileInfo(path);
                fileOctetNum = file.Length;
            }
            catch (Exception) { }
            return fileOctetNum.ToString();
        }
        
        /**
         * @brief unixTime
         * sorting by date
         */
        public static string unixTime(string path)
        {
            DateTime creationTime;
            try
            {
                creationTime = new FileInfo(path).CreationTime;
            }
            catch(Exception)
            {
                return "0";
            }
            // Seconds from the Unix epoch to the local creation time, as text for alphaNum. A
            // failing lookup gives "0", which sorts before real times in ascending order.
            return (creationTime - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds.ToString();
        }
        
        /**
         * @brief filesDirHidden
         * removing hidden folders from a list
         */
        public static List<string> filesDirHidden(List<string> list, bool filesDir)
        {
            int i = 0;
            // When filesDir is false, the list comes back untouched. Otherwise, hidden folders are
            // removed from the very list passed in, which is also the one returned.
            if (filesDir)
            {
               // A copy is walked so that removing from the list does not break the loop; i follows
               // the entry's index in the list as it shrinks.
               foreach(string path in list.ToList())
                {
                    var dirInfo = new DirectoryInfo(path);
                    if ((dirInfo.Attributes & FileAttributes.Hidden) != 0)
                    {
                        // With [a, h, b] and h hidden, h is removed at i = 1, i drops to 0, and
                        // the increment brings it back to 1, which is now b's index.
                        list.RemoveAt(i);
                        i--;
                    }
                    i++;
                } 
            }
            return list;
        }

        /**
         * @brief filesDirList
         * listing of files or folders
         */
        public static List<string> filesDirList(string path, bool filesDir)
        {
            List<string> list;
            try
            {
                // Folders skip hidden entries unless MainForm.set.filesDirHidden is set. Files are
                // narrowed by set.dir and the extension filter here, and their hidden entries are
                // dropped after the try block.
                if (filesDir)
                {
                    if (!MainForm.set.filesDirHidden)
                    {
                        var folders = from dir in Directory.EnumerateDirectories(path)
                        let info = new DirectoryInfo(dir)
                        where (info.Attributes & FileAttributes.Hidden) == 0
                        select dir;

                        list = folders.ToList();
                    }
                    else
                    {
                        list = Directory.EnumerateDirectories(path).ToList();
                    }
                }
                else
                {
                    // The filter text becomes an alternation checked just before the end of the
                    // path: with filters "jpg|png", paths ending ".jpg" or ".PNG" match, case
                    // ignored. extInc keeps the matches; otherwise they are left out. The pattern
                    // is only used when filters is non-empty.
                    Regex search = new Regex(@"$(?<=\.(" + MainForm.set.filters + "))", RegexOptions.IgnoreCase);
                    if (!MainForm.set.dir)
                    {
                        if (MainForm.set.filters != "")
                        {
                            if (MainForm.set.extInc)
                            {
                                list = Directory.GetFiles(path).Where(file => search.IsMatch(file)).ToList();
                            }
                            else
                            {
                                list = Directory.GetFiles(path).Where(file => !search.IsMatch(file)).ToList();
                            }
                        }
                        else
                        {
                            list = Directory.EnumerateFiles(path).ToList();
                        }
                    }
                    else
                    {
                        list = new List<string>();
                    }
                }
            }
            catch (Exception)
            {
                // Any failure, such as a missing or unreadable folder, yields an empty list
                // instead of an exception.
                list = new List<string>();
            }
            
            // Because this runs after the try block, it also runs on the empty list set in the
            // catch.
            if (!MainForm.set.filesDirHidden && filesDir == false)
            {
                var files = from file in list
                let info = new FileInfo(file)
                where (info.Attributes & FileAttributes.Hidden) == 0
                select file;
                
                list = files.ToList();
            }
            
            return list;
        }

        /**
         * @brief nbFilesDir
         * listing of the number of folders or files
         */
        public static int nbFilesDir(string path, bool filesDir)
        {
            // Counts recursively with the same set.dir and extension rules as filesDirList, but
            // without hidden-entry filtering or exception handling, so an unreadable subfolder
            // makes the call throw. With set.dir true, the file count stays 0.
            int i = 0;
            
            if (filesDir)
            {
                i = Directory.EnumerateDirectories(path, "*", SearchOption.AllDirectories).ToList().Count;
            }
            else
            {
                if (!MainForm.set.dir)
                {
                    if (MainForm.set.filters != "")
                    {
                        Regex search = new Regex(@"$(?<=\.(" + MainForm.set.filters + "))", RegexOptions.IgnoreCase);
                        if (MainForm.set.extInc)
                        {
                            i = Directory.GetFiles(path, "*", SearchOption.AllDirectories).Where(file => search.IsMatch(file)).ToList().Count;
                        }
                        else
                        {
                            i = Directory.GetFiles(path, "*", SearchOption.AllDirectories).Where(file => !search.IsMatch(file)).ToList().Count;
                        }
                        
                    }
                    else
                    {
                        i = Directory.EnumerateFiles(path, "*", SearchOption.AllDirectories).ToList().Count;
                    }
                }
            }
            
            return i;
        }
        
        /**
         * @brief listFilesOnly
         * for the dependencies linking
         */
        public static List<string> listFilesOnly = new List<string>();
        
        /**
         * @brief filesOnlyAll
         * method to list the files in the folder
         */
        public static void filesOnlyAll(string path)
        {
            // Appends this folder's files to the shared listFilesOnly and then recurses into each
            // subfolder. Nothing here clears the list, so a new walk adds to whatever earlier
            // walks left. A subfolder whose walk throws is skipped while its siblings continue.
            List<string> list = filesDirList(path, true);
            listFilesOnly.AddRange(filesDirList(path, false));

            foreach (string folder in list)
            {
                string folderName = folder.Substring(folder.LastIndexOf(Path.DirectorySeparatorChar) + 1);
                string newPath = Path.Combine(path, folderName);
                try
                {
                    filesOnlyAll(newPath);
                }
                catch(Exception)
                {
                    continue;
                }
            }
        }

        /**
         * @brief createZip
         * creation of the zip file
         */
        public static void createZip(string listName, string listFullName, string pathOut, string list)
        {
            // The text is encoded as UTF-8 and those bytes are decoded with the system's default
            // encoding, so non-ASCII characters change form before being stored.
            Byte[] bytes = Encoding.UTF8.GetBytes(list);
            list = Encoding.Default.GetString(bytes);

            using (var zip = new ZipFile())
            {
                // An empty MainForm.zipPass leaves the archive without a password.
                if(MainForm.zipPass != "")
                {
                    zip.Password = MainForm.zipPass;
                }
                zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;

                zip.AddEntry(listFullName, list);

                // The listing sits at the archive root under listFullName; the support files go
                // under listName + "_files/" only for non-text output without online sources.
                if (!MainForm.set.sourceOnline && MainForm.set.ext != "txt")
                {
                    zip.AddEntry(listName + "_files/style.css", Resources.style);
                    zip.AddEntry(listName + "_files/print.css", Resources.print);
                    zip.AddEntry(listName + "_files/javascript.js", Resources.javascript);
                    zip.AddEntry(listName + "_files/img/currentDir.gif", toByte(Resources.currentDir));
                    zip.AddEntry(listName + "_files/img/depOn.gif", toByte(Resources.depOn));
                    zip.AddEntry(listName + "_files/img/depOff.gif", toByte(Resources.depOff));
                    zip.AddEntry(listName + "_files/img/dir.gif", toByte(Resources.dir));
                    zip.AddEntry(listName + "_files/img/dirOpen.gif", toByte(Resources.dirOpen));
                    zip.AddEntry(listName + "_files/img/file.gif", toByte(Resources.file));
                    zip.AddEntry(listName + "_files/img/top.gif", toByte(Resources.top));
                }

                // pathOut is joined by plain concatenation, so it must already end with a
                // separator: "C:\out\" and "list" give "C:\out\list.zip".
                zip.Save(pathOut + listName + ".zip");
            }
        }
        
        /**
         * @brief toByte
         * converting the image to a byte
         */
        public static byte[] toByte(Bitmap bitmap)
        {
            MemoryStream ms = new MemoryStream();
            bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Gif);
            return ms.ToArray();
        }
        
        /**
         * @brief alphaNum
         * sorting name + number
         */
        public class alphaNum : IComparer<string>
        {
            /// <summary>
            /// Compares run by run: each step takes the next run of digits or of non-digits from
            /// both strings. Two digit runs are compared as numbers, anything else as strings, and
            /// the first difference decides. Comparing "2" with "10" gives 2 against 10, so "2"
            /// comes first, although it would follow "10" as plain text.
            /// </summary>
            public int Compare(string s1, string s2)
            {
                // A null on either side counts as equal to anything.
                if (s1 == null)
                {
                    return 0;
                }
                else if (s2 == null)
                {
                    return 0;
                }
                
                int len1 = s1.Length;
                int len2 = s2.Length;
                int cmp;
                int marker1 = 0;
                int marker2 = 0;

                while (marker1 < len1 && marker2 < len2)
                {
                    char ch1 = s1[marker1];
                    char ch2 = s2[marker2];

                    char[] space1 = new char[len1];
                    int loc1 = 0;
                    char[] space2 = new char[len2];
                    int loc2 = 0;

                    // Collects characters while they stay the same kind (digit or not) as the
                    // run's first one; marker1 ends on the first character of the next run.
                    do
                    {
                        space1[loc1++] = ch1;
                        marker1++;

                        if (marker1 < len1)
                        {
                            ch1 = s1[marker1];
                        }
                        else
                        {
                            break;
                        }
                    }
                    while (char.IsDigit(ch1) == char.IsDigit(space1[0]));

                    do
                    {
                        space2[loc2++] = ch2;
                        marker2++;

                        if (marker2 < len2)
                        {
                            ch2 = s2[marker2];
                        }
                        else
                        {
                            break;
                        }
                    }
                    while (char.IsDigit(ch2) == char.IsDigit(space2[0]));

                    string str1 = new string(space1);
                    string str2 = new string(space2);

                    if (char.IsDigit(space1[0]) && char.IsDigit(space2[0]))
                    {
                        long result1, result2;
                        try
                        {
                            result1 = Int64.Parse(str1);
                        }
                        catch (Exception)
                        {
                            // A digit run too long for a long counts as 0.
                            result1 = 0;
                        }
                        try
                        {
                            result2 = Int64.Parse(str2);
                        }
                        catch (Exception)
                        {
                            result2 = 0;
                        }
                        cmp = result1.CompareTo(result2);
                    }
                    else
                    {
                        cmp = str1.CompareTo(str2);
                    }

                    if (cmp != 0)
                    {
                        return cmp;
                    }
                }
                // When every compared run matched, the shorter string sorts first; equal lengths
                // give 0.
                return len1 - len2;
            }
        }
    }
}
