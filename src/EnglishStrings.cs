/*
 * Builds the English text table for the program: a Hashtable that maps string keys to captions,
 * menu and group box labels, tooltips, messages and the words used inside generated lists. Each
 * call to array() creates and fills a new table and returns it. TextListWriter reads entries
 * through MainForm.lang, for example listNbFolders, listNbFile and listEmpty, so a key here must
 * be spelled exactly as its reader looks it up.
 */
using System;
using System.Collections;

namespace ListerUnDossier 
{
    class EnglishStrings
    {
        /// <summary>
        /// Hashtable.Add throws ArgumentException if the key is already present, so adding a
        /// duplicate key makes the whole call fail instead of overwriting the earlier text. Values
        /// come back typed as object, and readers concatenate them into strings.
        /// </summary>
        public static Hashtable array()
        {
            Hashtable lang = new Hashtable();

            #region Lang
                // Main
                lang.Add("softName", "LUD");
                lang.Add("defaultFileName", "List");

                // menu
                lang.Add("menuUpdate", "Update");
                lang.Add("menuLangue", "Langue");
                lang.Add("menuAbout", "About");
                lang.Add("menuOther", "Other");
                lang.Add("menuAddRightClick", "Add to right click");
                lang.Add("menuRememberSettings", "Remember settings");
                lang.Add("menuResetSettings", "Reset settings");
                lang.Add("menuLangueFrench", "French");
                lang.Add("menuLangueEnglish", "English");

                // groupBox
                lang.Add("groupBoxDirToList", "Folder(s) to list");
                lang.Add("groupBoxOutputFolder", "Folder will be created where the list");
                lang.Add("groupBoxDisplayOption", "Display options");
                lang.Add("groupBoxFilter", "Filter");
                lang.Add("groupBoxSort", "Sorting");
                lang.Add("groupBoxOut", "Output");

                // checkbox
                lang.Add("checkboxFileSize", "Files size");
                lang.Add("checkboxNumberItems", "Number of items in each folder");
                lang.Add("checkboxDateFolders", "Floders");
                lang.Add("checkboxDateFiles", "Files");
                lang.Add("checkboxListFolders", "Folders");
                lang.Add("checkboxListFiles", "Files");
                lang.Add("checkboxHiddenFilesFolders", "Include hidden files and folders");
                lang.Add("checkboxContentSubdir", "Include the contents of subdirectories");
                lang.Add("checkboxHideFolder", "Hide folder");
                lang.Add("checkboxZipList", "Archive list");


                // radio
                lang.Add("radioInclude", "Include");
                lang.Add("radioExclude", "Exclude");
                lang.Add("radioOnLine", "Online");
                lang.Add("radioInFolder", "In a folder");

                // label 
                lang.Add("labelCreationDate", "Creation date :");
                lang.Add("labelDateFormat", "Format date");
                lang.Add("labelExtensions", "Extensions :");
                lang.Add("labelList", "List :");
                lang.Add("labelSortingBy", "Sorting by");
                lang.Add("labelOrderBy", "Order by");
                lang.Add("labelHtmlSource", "HTML Source :");
                lang.Add("labelPassArchive", "Password archive");

                // field
                lang.Add("fieldFormatDate", "'The' MM/dd/yyyy 'at' HH\\hmm");
                lang.Add("fieldFilterAll", "ALL");
                lang.Add("fieldSelectName", "Name");
                lang.Add("fieldSelectType", "Type");
                lang.Add("fieldSelectSize", "Size");
                lang.Add("fieldSelectDate", "Date");
                lang.Add("fieldSelectAsc", "Ascending");
                lang.Add("fieldSelectDesc", "Descending");

                // errorArray
                lang.Add("errorProtectDir", "This folder is write protected ! Change this location or restart the application as administrator !");

                // toolTip 
                lang.Add("toolTipParam", "Settings");
                // The embedded \n splits each tooltip over two lines within the text itself.
                lang.Add("toolTipOnLine", "The list must require an internet\nconnection to be read correctly");
                lang.Add("toolTipHtmlInDir", "If the list is moved, the file will\nautomatically");
                lang.Add("toolTipZip", "Useful if you want to save space or\nattach a list in an email");
                // Lists the format letters that the date pattern accepts. The source's \\ shows as
                // a single backslash, which is the escape character that .NET custom date formats
                // use to print a format letter literally.
                lang.Add("toolTipFormatDate",
                    "dd = Day\n" +
                    "MM = Month\n" +
                    "yyyy = Year\n" +
                    "HH = Hour\n" +
                    "mm = Minute\n" +
                    "ss = Second\n\n" +
                    "To use one of these characters normally,\n" +
                    "escape it with a \\"
                );

                // special folder name
                lang.Add("specialFolderDesktop", "Desktop");
                lang.Add("specialFolderDocuments", "Documents");

                // filter
                lang.Add("filter", "Document HTM (.htm)|*.htm|Document HTML (.html)|*.html|Document TXT (.txt)|*.txt");

                // button
                lang.Add("buttonGenerate", "Generate the list");

                // about 
                lang.Add("titleAbout", "About");
                lang.Add("labelAboutInfos", "LUD © Freeware : Version");
                lang.Add("labelAboutAuthor", "Programmed by Zenbevan");
                lang.Add("toolTipFaceBook", "Follow the application on Facebook");
                lang.Add("toolTipGooglePlus", "Follow the application on Google +");
                lang.Add("toolTipRSS", "RSS application");
                lang.Add("toolTipHome", "Visit the official site of application");
                lang.Add("toolTipDon", "Donate to author application");
                lang.Add("toolTipCom", "Bugs, criticism, ideas or comments");
                
            // generate
                lang.Add("titleGenerate", "File generation");
                lang.Add("labelGenerateBeing", "The file is being generated...");
                lang.Add("labelGenerateInfos", "This process can take several minutes !");

            // update
                lang.Add("titleUpdate", "Update");
                lang.Add("labelUpdateCheck", "Checking update current...");
                lang.Add("labelUpdateOk", "The utility is fully up to date !");

                // These are fragments rather than whole sentences. The trailing space, the leading
                // newline and the leading space show they are meant to be joined with other text
                // between them.
                lang.Add("labelUpdateNotOk1", "You use version ");
                lang.Add("labelUpdateNotOk2", "\nThe latest version is ");
                lang.Add("labelUpdateNotOk3", " !");

                lang.Add("linkUpdateOfficialSite", "Official site");

                lang.Add("errorLine", "Failed to connect to server !");

            // list
            // info
                lang.Add("listDirInfoName", "Directorie : ");
                lang.Add("listDirInfoName2", "Multiple list");
                lang.Add("listToolTipPath", "Path :");
                lang.Add("listHome", "Visit the official site of application");
                lang.Add("listHome2", "Official site of application :");
                lang.Add("listTitleTop", "Top");
                lang.Add("listTitleExpandAll", "Expand / collapse list");
                // Plural and singular pairs. TextListWriter uses the plural only when a count is
                // greater than 1, so 0 and 1 both take the singular, for example "0 folder" or "2
                // files".
                lang.Add("listNbFolders", "folders");
                lang.Add("listNbFolder", "folder");
                lang.Add("listNbFiles", "files");
                lang.Add("listNbFile", "file");
                // Appended after " - " to a folder line that has no entries at all.
                lang.Add("listEmpty", "Empty");

                lang.Add("rightClick", "List this folder");
    #endregion

            return lang;
        }
    }
}
