/*
 * Calls the static helpers in methods directly, in this domain, against files made in a temporary
 * folder for each test. MainForm.set is static, so the constructor forgets saved settings and
 * reloads set, and each test starts from the default options. The tests then change set fields to
 * switch filtering, hidden files and sorting, and check the names that come back.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ListerUnDossier.Tests
{
    public class MethodsTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public MethodsTests()
        {
            Fresh.ForgetSettings();
            // Without the reload, filters or sort choices changed by an earlier test in this
            // process would still apply.
            MainForm.set.Reload();
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string file(string name, int size)
        {
            string path = Path.Combine(dir, name);
            // Each 'x' is written as a single byte, so the file's length in bytes equals size.
            File.WriteAllText(path, new string('x', size));
            return path;
        }

        private static string[] names(System.Collections.Generic.IEnumerable<string> paths)
        {
            return paths.Select(Path.GetFileName).ToArray();
        }

        [Fact]
        public void FileSizeCountsOctetsThenStepsBy1024()
        {
            Assert.Equal("0 octet", methods.fileSize(0));
            Assert.Equal("1 octet", methods.fileSize(1));
            Assert.Equal("2 octets", methods.fileSize(2));
            // Units step by 1024: 1,048,576 gives "1 Mo". The L keeps 5 × 1024³ in a long, because
            // the product is larger than int can hold.
            Assert.Equal("1 Mo", methods.fileSize(1024 * 1024));
            Assert.Equal("5 Go", methods.fileSize(5L * 1024 * 1024 * 1024));
        }

        [Fact]
        public void FilesDirListFiltersExtensionsAndHiddenFiles()
        {
            file("a.txt", 1);
            file("b.JPG", 1);
            file(".hidden.txt", 1);

            MainForm.set.filters = "jpg|png";
            // Extensions match without regard to case ("JPG" against "jpg"). With extInc left at
            // its default, only listed types are kept; extInc false keeps the others instead.
            // ".hidden.txt" is dropped until filesDirHidden is set.
            Assert.Equal(new[] { "b.JPG" }, names(methods.filesDirList(dir, false)));
            MainForm.set.extInc = false;
            Assert.Equal(new[] { "a.txt" }, names(methods.filesDirList(dir, false)));
            MainForm.set.filters = "";
            MainForm.set.filesDirHidden = true;
            Assert.Equal(3, methods.filesDirList(dir, false).Count);
            MainForm.set.dir = true;
            // With set.dir on, none of the three files is returned.
            Assert.Empty(methods.filesDirList(dir, false));
        }

        [Fact]
        public void FilesDirHiddenDropsEveryHiddenFolder()
        {
            foreach (string name in new[] { ".x", ".y", "z" })
                Directory.CreateDirectory(Path.Combine(dir, name));

            var folders = Directory.GetDirectories(dir).OrderBy(n => n).ToList();
            // Both dot-named folders are dropped, not only the first one.
            Assert.Equal(new[] { "z" }, names(methods.filesDirHidden(folders, true)));
        }

        [Fact]
        public void OrderBySortsNamesNumericallyThenBySizeAndType()
        {
            var paths = new System.Collections.Generic.List<string> { file("file10.txt", 1), file("file9.zip", 3), file("big.txt", 9) };

            // Name order compares numbers by value, so file9 comes before file10.
            Assert.Equal(new[] { "big.txt", "file9.zip", "file10.txt" }, names(methods.orderBy(paths, false)));
            MainForm.set.sortBy = 2;
            MainForm.set.orderBy = 1;
            Assert.Equal(new[] { "big.txt", "file9.zip", "file10.txt" }, names(methods.orderBy(paths, false)));
            MainForm.set.orderBy = 0;
            Assert.Equal(new[] { "file10.txt", "file9.zip", "big.txt" }, names(methods.orderBy(paths, false)));
            MainForm.set.sortBy = 1;
            // Sorting by type puts the txt files before the zip file, and big.txt comes before
            // file10.txt within the txt files.
            Assert.Equal(new[] { "big.txt", "file10.txt", "file9.zip" }, names(methods.orderBy(paths, false)));
            // Folders always sort by name.
            Assert.Equal(new[] { "big.txt", "file9.zip", "file10.txt" }, names(methods.orderBy(paths, true)));
        }

        [Fact]
        public void FolderNamesAndFilesOfEveryDepth()
        {
            string root = Fresh.Tree(dir);
            Assert.Equal("root", methods.dirName(root));
            // With a trailing separator, dirName returns the given path itself.
            Assert.Equal(root, methods.dirName(root + Path.DirectorySeparatorChar));

            // listFilesOnly is static and grows with each call, so it is cleared before
            // filesOnlyAll gathers files from every depth.
            methods.listFilesOnly.Clear();
            methods.filesOnlyAll(root);
            Assert.Equal(new[] { "a1.txt", "deep.txt", "top.txt" }, names(methods.listFilesOnly).OrderBy(n => n));
        }
    }
}
