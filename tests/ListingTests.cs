/*
 * Checks the text and HTML lists the program writes for a small made tree, without the window:
 * MainForm's static fields are set directly and then the text or HTML writer is called. Each call
 * runs inside a fresh AppDomain through Fresh.Run, so the static state starts clean every time.
 * Each test gets its own temporary folder holding the made tree, and Dispose deletes that folder.
 * Because the writers run in the other domain, the static write methods read their inputs from
 * Fresh.Args rather than from the test's fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Ionic.Zip;
using Xunit;

namespace ListerUnDossier.Tests
{
    public class ListingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own random folder under
        /// the temporary path, made here and deleted in Dispose.
        /// </summary>
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly string root;

        public ListingTests()
        {
            // Saved settings are forgotten before the tree is made, so options that another
            // class's runs remembered cannot change the listing.
            Fresh.ForgetSettings();
            root = Fresh.Tree(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // Args: folder, list file, "zip" or "", password
        private static void write()
        {
            // Fresh.Run needs a CrossAppDomainDelegate, which takes no parameters, so this
            // overload forwards the arguments stored in the domain's data.
            write(Fresh.Args);
        }

        private static void write(params string[] args)
        {
            // checkList is static, so it is cleared first; that keeps a second write in the same
            // domain from listing the previous folder again.
            MainForm.checkList.Clear();
            MainForm.checkList.Add(args[0]);
            MainForm.pathFileOut = args[1];
            // args[1] must have an extension. Substring(1) drops the dot, so "list.htm" becomes
            // "htm".
            MainForm.set.ext = Path.GetExtension(args[1]).Substring(1);
            MainForm.set.filesSize = true;
            MainForm.set.zipList = args[2] == "zip";
            MainForm.zipPass = args[3];
            // Any extension other than "txt", such as "htm" or "html", goes to the HTML writer.
            if (MainForm.set.ext == "txt")
                TextListWriter.writeTXT();
            else
                html.writeHTML();
        }

        [Fact]
        public void TextListNamesEachEntryAtItsDepthAndCountsThem()
        {
            string list = Path.Combine(dir, "list.txt");
            // An empty zip flag and an empty password give a plain list file with no archive.
            Fresh.Run(write, root, list, "", "");

            string[] lines = File.ReadAllLines(list);
            Assert.Contains("# Répertoire : root", lines);
            Assert.Contains("# 2 dossiers", lines);
            Assert.Contains("# 3 fichiers", lines);
            // At each level folders come before files, and each depth adds "|    ". A 0-byte file
            // is written as "0 octet", in the singular. SkipWhile drops the header lines above the
            // first tree line.
            Assert.Equal(new[] {
                "|----[a]",
                "|    |----[b]",
                "|         |----deep.txt - 3 octets",
                "|    |----a1.txt - 0 octet",
                "|----top.txt - 5 octets" }, lines.SkipWhile(l => !l.StartsWith("|")));
        }

        [Fact]
        public void HtmlListHasItsFilesFolderLinkedRelatively()
        {
            string list = Path.Combine(dir, "list.htm");
            Fresh.Run(write, root, list, "", "");

            string page = File.ReadAllText(list);
            // Folder a opens with display.that(1), and its subfolder b's list has the id list2.
            // The numbers follow the order in which the folders are written.
            Assert.Contains("<div onclick=\"display.that(1)\">a</div>", page);
            Assert.Contains("<ul id=\"list2\"><li><i></i>deep.txt - <em>3 octets</em></li></ul>", page);
            Assert.Contains("<li><i></i>a1.txt - <em>0 octet</em></li>", page);
            Assert.Contains("href=\"list_files/style.css\"", page);
            Assert.Contains("src=\"list_files/javascript.js\"", page);
            // The page's assets are copied beside it into a folder named after the list plus
            // "_files", and the page links to them relatively.
            foreach (string name in new[] { "style.css", "print.css", "javascript.js", "img/dir.gif", "img/top.gif" })
                Assert.True(File.Exists(Path.Combine(dir, "list_files", name)), name);
        }

        // Args: the made tree's root, the folder for the lists
        private static void writeTwiceInEnglish()
        {
            string root = Fresh.Args[0];
            string dir = Fresh.Args[1];
            // langSelect(2) gives the English texts that the asserts look for: "Directorie",
            // "folder" and "The … at".
            MainForm.lang = methods.langSelect(2);
            MainForm.set.formatDate = MainForm.lang["fieldFormatDate"].ToString();
            MainForm.set.filesDate = true;
            foreach (string ext in new[] { ".txt", ".htm" })
            {
                write(root, Path.Combine(dir, "first" + ext), "", "");
                // Both lists are written in one domain. This checks that counts and entries from
                // the first list do not carry into the second.
                write(Path.Combine(root, "a"), Path.Combine(dir, "second" + ext), "", "");
            }
        }

        [Fact]
        public void ASecondListInOneRunHoldsOnlyItsOwnFolderWithEnglishDates()
        {
            Fresh.Run(writeTwiceInEnglish, root, dir);

            string text = File.ReadAllText(Path.Combine(dir, "second.txt"));
            Assert.Single(Regex.Matches(text, "Directorie"));
            // For folder a the totals are 3 octets (deep.txt 3 + a1.txt 0), 1 folder (b) and 2
            // files.
            Assert.Contains("# Directorie : a\r\n# 3 octets\r\n# 1 folder\r\n# 2 files\r\n", text);
            Assert.DoesNotContain("top.txt", text);
            Assert.Matches(@"\|----a1\.txt - 0 octet - The \d\d/\d\d/\d{4} at \d\dh\d\d", text);

            string page = File.ReadAllText(Path.Combine(dir, "second.htm"));
            Assert.Single(Regex.Matches(page, "<!DOCTYPE"));
            Assert.Contains("<span id=\"nbFiles\">2 ", page);
            Assert.DoesNotContain("top.txt", page);
            Assert.Contains("href=\"second_files/style.css\"", page);
            Assert.True(File.Exists(Path.Combine(dir, "second_files", "style.css")));
        }

        [Fact]
        public void ZippedListsHoldTheSameNamesBehindThePassword()
        {
            // With the zip flag set, the list and its "_files" folder end up in a zip named after
            // the list. The loose copies are gone afterwards, as the last asserts check.
            Fresh.Run(write, root, Path.Combine(dir, "page.html"), "zip", "secret");
            Fresh.Run(write, root, Path.Combine(dir, "tree.txt"), "zip", "");

            using (ZipFile zip = ZipFile.Read(Path.Combine(dir, "page.zip")))
            {
                Assert.Contains("page_files/img/dirOpen.gif", zip.EntryFileNames);
                Assert.Contains("page_files/style.css", zip.EntryFileNames);
                // Extracting without the password throws, which shows that the entry is encrypted
                // with "secret".
                Assert.Throws<BadPasswordException>(() => zip["page.html"].Extract(Stream.Null));
                zip["page.html"].ExtractWithPassword(Stream.Null, "secret");
            }
            using (ZipFile zip = ZipFile.Read(Path.Combine(dir, "tree.zip")))
            {
                // A text list has no assets folder, so its zip holds only the list.
                Assert.Equal(new[] { "tree.txt" }, zip.EntryFileNames);
            }
            Assert.False(File.Exists(Path.Combine(dir, "page.html")));
            Assert.False(Directory.Exists(Path.Combine(dir, "page_files")));
        }
    }
}
