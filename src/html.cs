/*
 * Builds an HTML page listing the folders selected in MainForm and writes it to disk or hands it
 * to a zip routine. writeHTML resets the shared StringBuilder and counters, then calls htmlList.
 * htmlList walks each selected root and calls htmlListing, which recurses through subfolders to
 * append nested ul/li markup. The header from htmlStart is prepended only afterwards, because it
 * shows the folder count, file count and total size gathered during the walk. Flags in
 * MainForm.set decide which details appear and whether the stylesheet, script and images load from
 * the online source or from a "_files" folder beside the output.
 */
namespace ListerUnDossier
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Text;
	using System.Runtime.InteropServices;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using ListerUnDossier.Properties;
	
	/// <summary>
	/// File information that the shell's SHGetFileInfo fills.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
	struct SHFILEINFO {
		public IntPtr hIcon;
		public int iIcon;
		public uint dwAttributes;
		/// <summary>
		/// Marshalled inline as a fixed 260-character buffer, so the struct has a fixed size when
		/// passed by reference.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
		public string szDisplayName;
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
		public string szTypeName;
	}

	class Win32 {
		public const uint SHGFI_ICON = 0x100;
		/// <summary>
		/// Zero, so "large" simply means the small-icon bit is absent from uFlags.
		/// </summary>
		public const uint SHGFI_LARGEICON = 0x000000000;
		public const uint SHGFI_SMALLICON = 0x000000001;
		
		[DllImport ("shell32.dll")]
		public static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);
		
	}



	/// <summary>
	/// Generates the listing markup; all state is static and shared across its methods.
	/// </summary>
	class html {
		
		/// <summary>
		/// The language, paths and flags below are read from MainForm state each time they are
		/// used; writeHTML empties buildHTML and the counters before each listing.
		/// </summary>
		static Hashtable lang => MainForm.lang;
		/// <summary>
		/// Receives the body during the walk; the header is inserted at its front at the end.
		/// </summary>
		static StringBuilder buildHTML = new StringBuilder();
		
		/// <summary>
		/// A language setting of 1 gives "fr"; any other value gives "en".
		/// </summary>
		static string htmlLang => Settings.Default.language == 1 ? "fr" : "en" ;
		/// <summary>
		/// Strips a trailing .htm or .html, e.g. C:\out\list.html becomes C:\out\list; the match is
		/// case-sensitive, so ".HTML" stays.
		/// </summary>
		static string listPathName => Regex.Replace(MainForm.pathFileOut, @"\.(?:htm|html)$", "");
		
		/// <summary>
		/// For the example above this gives C:\out\list_files.
		/// </summary>
		static string hiddenPath => listPathName + "_files";
		
		/// <summary>
		/// Built once when the class is first used, from MainForm.version at that moment.
		/// </summary>
		static string webSourceOnLine = "http://resources.example/LUD/" + MainForm.version;
		/// <summary>
		/// Offline, only the folder name (e.g. "list_files") is used, so the page finds its
		/// resources relative to its own location.
		/// </summary>
		static string webSource => MainForm.set.sourceOnline ? webSourceOnLine : hiddenPath.Substring(hiddenPath.LastIndexOf(Path.DirectorySeparatorChar) + 1);
		
		/// <summary>
		/// True for zero or for more than one selected entry.
		/// </summary>
		static bool multiSelect => MainForm.checkList.Count() == 1 ? false : true ;
		static bool dirOnly => MainForm.set.dir && !MainForm.set.files ? true : false ;
		static bool filesOnly => !MainForm.set.dir && MainForm.set.files ? true : false ;
		/// <summary>
		/// When true, folder lines get ids and onclick handlers so the page script can collapse and
		/// expand them.
		/// </summary>
		static bool deployment => !filesOnly && MainForm.set.subDir && !(dirOnly && !MainForm.set.subDir) ? true : false ;
			
		/// <summary>
		/// nbDir doubles as the id source for folder lines and their child lists.
		/// </summary>
		static int nbDir = 0;
		static int nbFiles = 0;
		static long sizeTotal = 0;
		
		static string htmlToolTip = @"<script type=""text/javascript"">toolTip.mouseOO();</script><div id=""toolTip""></div>";
		static string htmlEnd = htmlToolTip + "</body></html>";
		
		/// <summary>
		/// Reads nbDir, nbFiles and sizeTotal, so it gives correct totals only after the listing
		/// has been built.
		/// </summary>
		static string htmlStart() {
			
			// With a single selection the header names checkList[0]; otherwise it shows a generic
			// label.
			string dirDispInfoPath = multiSelect ? "<u>" + lang["listDirInfoName2"] + "</u>" : lang["listDirInfoName"] + "<u>" + WebUtility.HtmlEncode(methods.dirName(MainForm.checkList[0])) + "</u>";
			string dirToolTip = multiSelect ? "" : "[" + WebUtility.HtmlEncode(methods.dirName(MainForm.checkList[0])) + "] /";
		
			// The dirImg block splits fileSize output on a space into a number line and a unit
			// line.
			string html = @"<!DOCTYPE html>
            <html lang=""" + htmlLang + @""">
                <head>
                    <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
                    <meta name=""google"" value=""notranslate"" />
                    <title>LUD " + MainForm.version + @"</title>
                    <link rel=""stylesheet"" href=""" + webSource + @"/style.css"" type=""text/css"" title=""Graphic"" />
                    <link rel=""stylesheet"" href=""" + webSource + @"/print.css"" type=""text/css"" media=""print"" />
                    <script type=""text/javascript"" src=""" + webSource + @"/javascript.js""></script>
			        <script type=""text/javascript"">
				        var textToolTip = """ + lang["listToolTipPath"] + @""";
				        var dirToolTip = """ + dirToolTip + @""";
                        var filesOnly = " + filesOnly.ToString().ToLower() + @";
			        </script>
                </head>
                <body id=""list"">
                    <div id=""frame"">
                        <h1 id=""title"">
                            " + lang["softName"] + " " + MainForm.version + @" - Programmé par Jean Exemple<br />
                            <a id=""site"" href=""http://lud.example"" onclick=""this.target='_blank'"">
                                " + lang["listHome"] + @"
                            </a>
                            <span id=""sitePrint"">
                                " + lang["listHome2"] + @" http://lud.example
                            </span>
                        </h1>
                        <div id=""option"">
                            <a href=""#top"" title=""" + lang["listTitleTop"] + @"""><img src=""" + webSource + @"/img/top.gif"" alt="""" /></a><br />" +
                            (deployment || multiSelect ? @"<a href=""javascript:display.all();"" title=""" + lang["listTitleExpandAll"] + @"""><img src=""" + webSource + @"/img/depOn.gif"" alt="""" /></a>" : @"<img src=""" + webSource + @"/img/depOff.gif"" alt="""" />") + @"
                        </div>
                        <div id=""stat"">
                            <div id=""dirName"">" + dirDispInfoPath + @"</div>
                            <div id=""dirImg"">" + (MainForm.set.filesSize && !MainForm.set.dir ? methods.fileSize(sizeTotal).Split(' ')[0] + "<br />" + methods.fileSize(sizeTotal).Split(' ')[1] : "") + @"</div>
                            <span id=""nbDir"">" + nbDir + @" " + (nbDir > 1 ? lang["listNbFolders"] : lang["listNbFolder"]) + @"</span>
                            <span id=""nbFiles"">" + nbFiles + @" " + (nbFiles > 1 ? lang["listNbFiles"] : lang["listNbFile"]) + @"</span>
                        </div>
                    </div>";
					
			// Removes each line break and the indentation after it, collapsing the template into
			// one line; spaces inside lines are kept.
			return Regex.Replace(html, @"\r\n\s*", "");
		}

		/// <summary>
		/// Appends the contents of one folder. When firstPath is true the caller has already
		/// written the folder's line and list wrapper, so no summary, ul or closing tag is added
		/// here.
		/// </summary>
		static void htmlListing(string path, bool firstPath) {
			
			List<string> dirC = methods.filesDirList(path, true);
			
			List<string> fileC;
			// In recursive files-only mode every file below path is gathered into the shared
			// listFilesOnly, which is cleared first; fileC refers to that same list.
			if ( MainForm.set.files && MainForm.set.subDir ) {
				methods.listFilesOnly.Clear();
				methods.filesOnlyAll(path);
				fileC = methods.listFilesOnly;
			} else
				fileC = methods.filesDirList(path, false);
			
			string collapseDir = "";
			string collapseDir2 = "";
			
			// Two variants of the creation date: collapseDir sits inside an existing em,
			// collapseDir2 stands alone in a double em.
			if ( MainForm.set.dirDate ) {
				DirectoryInfo dirInfo = new DirectoryInfo(path);
				DateTime dirDate = dirInfo.CreationTime;
				collapseDir = " - <em>" + String.Format("{0:" + MainForm.set.formatDate + "}", dirDate) + "</em>";
				collapseDir2 = " - <em><em>" + String.Format("{0:" + MainForm.set.formatDate + "}", dirDate) + "</em></em>";
			}
			// An empty subfolder gets only an "empty" note (plus date) and no child list.
			if (dirC.Count + fileC.Count() == 0 && !firstPath)
				buildHTML.Append(" - <em>" + lang["listEmpty"] + collapseDir + "</em>");
			else {
				
				if ( MainForm.set.nbElms && !firstPath) {
					try {
						int nbDirDir = methods.nbFilesDir(path, true);
						int nbFilesDir = methods.nbFilesDir(path, false);
						
						// Example: 1 folder and 3 files give " - <em>1 " + listNbFolder + ", 3 " +
						// listNbFiles + "</em>"; counts of 0 or 1 use the singular key.
						if ( !MainForm.set.dir && nbDirDir + nbFilesDir != 0)
							buildHTML.Append(" - <em>" + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] + ", " : " " + lang["listNbFolder"] + ", ") + nbFilesDir + (nbFilesDir > 1 ? " " + lang["listNbFiles"] : " " + lang["listNbFile"]) + collapseDir + "</em>");
						else if ( nbDirDir != 0 )
							buildHTML.Append(" - <em>" + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] : " " + lang["listNbFolder"]) + collapseDir + "</em>");
					} catch (Exception) {} // Erreur sur le dossier qui nous empêche de compter le nb de dossier/fichiers qu'il contient... (ERREUR : Accès refusé)
				}
				else if ( !firstPath )
					buildHTML.Append(collapseDir2);

				// The id uses the current nbDir, which matches the line the caller opened just
				// before recursing, so display.that(n) toggles list n.
				if (!firstPath)
					buildHTML.Append("<ul id=\"list" + nbDir + "\">");

				if ( !MainForm.set.files ) {
					foreach ( string dirCOrder in methods.orderBy(dirC, true) ) {

						// Incremented before use, so ids start at 1 and stay unique across the
						// whole page.
						nbDir += 1;
						string dirCName = dirCOrder.Substring(dirCOrder.LastIndexOf(Path.DirectorySeparatorChar) + 1);
						if ( deployment )
							buildHTML.Append("<li id=\"line" + nbDir + "\" class=\"dir\"><i></i><div onclick=\"display.that(" + nbDir + ")\">" + WebUtility.HtmlEncode(dirCName) + "</div>");
						else
							buildHTML.Append("<li class=\"dir\"><i></i>" + WebUtility.HtmlEncode(dirCName) + "");
						
						// Without subDir no recursive call writes a date, so the child folder's
						// date is added here.
						if (( MainForm.set.dirDate )  && !MainForm.set.subDir) {
							DirectoryInfo dirInfo = new DirectoryInfo(Path.Combine(path, dirCName));
							DateTime dirDate = dirInfo.CreationTime;
							buildHTML.Append(" - <em><em>" + String.Format("{0:" + MainForm.set.formatDate + "}", dirDate) + "</em></em>");
						}
						if ( MainForm.set.subDir ) {
							htmlListing(Path.Combine(path, dirCName), false);
						}
						buildHTML.Append("</li>");
					}
				}
				if ( !MainForm.set.dir ) {
					foreach ( string fileCOrder in methods.orderBy(fileC, false) ) {

						string fileCName = fileCOrder.Substring(fileCOrder.LastIndexOf(Path.DirectorySeparatorChar) + 1);
						// The program's own executable is skipped and not counted.
						if ( fileCName == MainForm.exeName )
							continue;
						nbFiles += 1;

						if ( MainForm.set.filesSize || MainForm.set.filesDate ) {
							try {
								// In recursive files-only mode fileCOrder already holds a full
								// path; otherwise the name is joined to the current folder.
								FileInfo fileInfo = MainForm.set.files && MainForm.set.subDir ? new FileInfo(fileCOrder) : new FileInfo(Path.Combine(path, fileCName));
								// sizeTotal grows only when size or date display is on.
								sizeTotal += fileInfo.Length;
								DateTime dateFile = fileInfo.CreationTime;
								buildHTML.Append("<li><i></i>" + WebUtility.HtmlEncode(fileCName) + " - <em>");
								if ( MainForm.set.filesSize )
									buildHTML.Append(methods.fileSize(fileInfo.Length));
								if ( MainForm.set.filesSize && MainForm.set.filesDate )
									buildHTML.Append(" - ");
								if ( MainForm.set.filesDate )
									buildHTML.Append("<em>" + String.Format("{0:" + MainForm.set.formatDate + "}", dateFile) + "</em>");
								buildHTML.Append("</em></li>");
							} catch (Exception) {
								// The file is still listed and was already counted in nbFiles.
								buildHTML.Append("<li><i></i>" + WebUtility.HtmlEncode(fileCName) + "</li>"); // ERREUR : pour les dossiers accès refusé...
							}

						} else {
							buildHTML.Append("<li><i></i>" + WebUtility.HtmlEncode(fileCName) + "</li>");
						}
					}
				}
				if ( !firstPath )
					buildHTML.Append("</ul>");
			}
		}
		
		/// <summary>
		/// A single selection is listed directly inside one ul; several selections each get a
		/// collapsible root line inside a shared outer ul.
		/// </summary>
		static void htmlList(List<String> path) {
			
			int checkListValue = path.Count();
			int counterDirMulti = 0;
			
			foreach ( string dirPath in  methods.orderBy(path, true) ) {
				if ( checkListValue == 1 ) {
					buildHTML.Append("<ul>");
					htmlListing(dirPath, true);
					buildHTML.Append("</ul>");
				} else {

					// Unlike htmlListing, files here are always read non-recursively.
					List<String> dirC = methods.filesDirList(dirPath, true);
	
					List<String> fileC = methods.filesDirList(dirPath, false);
					
					string collapseDir = "";
					string collapseDir2 = "";
					
					if ( MainForm.set.dirDate ) {
						DirectoryInfo dirInfo = new DirectoryInfo(dirPath);
						DateTime dirDate = dirInfo.CreationTime;
						collapseDir = " - <em>" + String.Format("{0:" + MainForm.set.formatDate + "}", dirDate) + "</em>";
						collapseDir2 = " - <em><em>" + String.Format("{0:" + MainForm.set.formatDate + "}", dirDate) + "</em></em>";
					}
						
					nbDir += 1;
					counterDirMulti += 1;
					
					// counterDirMulti opens the outer ul before the first root and closes it after
					// the last.
					if ( counterDirMulti == 1 )
						buildHTML.Append("<ul>");
						
					buildHTML.Append("<li id=\"line" + nbDir + "\" class=\"dir\"><i></i><div onclick=\"display.that(" + nbDir + ")\">" + WebUtility.HtmlEncode(methods.dirName(dirPath)) + "</div>");
					
					// Here the empty note and the count summary can both be appended.
					if ( dirC.Count() + fileC.Count() == 0 )
						buildHTML.Append(" - <em>" + lang["listEmpty"] + "</em>");
					
					if ( MainForm.set.nbElms ) {
						try {
							int nbDirDir = methods.nbFilesDir(dirPath, true);
							int nbFilesDir = methods.nbFilesDir(dirPath, false);
							
							if ( !MainForm.set.dir && nbDirDir + nbFilesDir != 0)
								buildHTML.Append(" - <em>" + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] + ", " : " " + lang["listNbFolder"] + ", ") + nbFilesDir + (nbFilesDir > 1 ? " " + lang["listNbFiles"] : " " + lang["listNbFile"]) + collapseDir + "</em>");
							else if ( nbDirDir != 0 )
								buildHTML.Append(" - <em>" + nbDirDir + (nbDirDir > 1 ? " " + lang["listNbFolders"] : " " + lang["listNbFolder"]) + collapseDir + "</em>");
						} catch (Exception) {}
					}
					else
						buildHTML.Append(collapseDir2);
					
					buildHTML.Append("<ul id=\"list" + nbDir + "\">");
					// firstPath is true so htmlListing adds no wrapper of its own; this method
					// supplies it.
					htmlListing(dirPath, true);

					buildHTML.Append("</ul></li>");
					if ( counterDirMulti == checkListValue )
						buildHTML.Append("</ul>");
				}
			}
		}
		
		public static void writeHTML() {
			
			// The fields are static and persist between runs, so they are cleared before every
			// listing.
			buildHTML.Clear();
			nbDir = nbFiles = 0;
			sizeTotal = 0;
			htmlList(MainForm.checkList);

			// The header goes in last because it needs the totals collected above.
			buildHTML.Insert(0, htmlStart());
			
			buildHTML.Append(htmlEnd);
			
			// The local resource folder is created only when resources are neither online nor
			// zipped, and its attribute follows the hidden-folder setting.
			if ( !MainForm.set.sourceOnline && !MainForm.set.zipList ) {
				Directory.CreateDirectory(Path.Combine(hiddenPath, "img"));
				File.SetAttributes(hiddenPath, MainForm.set.sourceHiddenFolder ? FileAttributes.Hidden : FileAttributes.Normal);
				methods.copieDosHtml(hiddenPath);
			}

			if ( MainForm.set.zipList ) {
				
				// Example: C:\out\list.html gives listFileName "list", htmlOutFileName "list.html"
				// and pathOut "C:\out\".
				string listFileName = listPathName.Substring(listPathName.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				string htmlOutFileName = MainForm.pathFileOut.Substring(MainForm.pathFileOut.LastIndexOf(Path.DirectorySeparatorChar) + 1);
				string pathOut = Regex.Replace(MainForm.pathFileOut, Regex.Escape(htmlOutFileName) + "$", "");
				
				methods.createZip(listFileName, htmlOutFileName, pathOut, buildHTML.ToString());
				
			} else {
				// Overwrites any existing file and writes UTF-8, matching the charset declared in
				// the page header.
				using ( StreamWriter outfile = new StreamWriter(MainForm.pathFileOut, false, Encoding.UTF8)) {
					outfile.Write(buildHTML);
				}
			}
			
		}
	}
}
