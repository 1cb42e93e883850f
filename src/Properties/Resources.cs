/*
 * Reads the list page's embedded images and texts by name. Each property opens the assembly's
 * manifest stream named ListerUnDossier.Resources plus the file name. It builds a new Bitmap or
 * string on every access, so each caller gets a fresh object.
 */
using System.Drawing;
using System.IO;

namespace ListerUnDossier.Properties
{
    /// <summary>
    /// The list page's images, styles and script, embedded from the Resources folder.
    /// </summary>
    internal class Resources
    {
        private static Stream resource(string name)
        {
            // The name must match the embedded file exactly, case included. For example,
            // image("top") asks for top.gif.
            return typeof(Resources).Assembly.GetManifestResourceStream("ListerUnDossier.Resources." + name);
        }

        private static Bitmap image(string name)
        {
            return new Bitmap(resource(name + ".gif"));
        }

        private static string text(string name)
        {
            // The reader closes the stream once the whole text has been read.
            using (StreamReader reader = new StreamReader(resource(name)))
            {
                return reader.ReadToEnd();
            }
        }

        internal static Bitmap currentDir { get { return image("currentDir"); } }
        internal static Bitmap depOn { get { return image("depOn"); } }
        internal static Bitmap depOff { get { return image("depOff"); } }
        internal static Bitmap dir { get { return image("dir"); } }
        internal static Bitmap dirOpen { get { return image("dirOpen"); } }
        internal static Bitmap file { get { return image("file"); } }
        internal static Bitmap top { get { return image("top"); } }

        internal static string style { get { return text("style.css"); } }
        internal static string print { get { return text("print.css"); } }
        internal static string javascript { get { return text("javascript.js"); } }
    }
}
