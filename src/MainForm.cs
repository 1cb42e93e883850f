using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using ListerUnDossier.Properties;

namespace ListerUnDossier
{
    public class MainForm : Form
    {
        // State shared with html, TextListWriter, methods, update and generate
        public static Hashtable lang = methods.langSelect(Settings.Default.language);
        public static Settings set = Settings.Default;
        public static string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // Stays "" until the version check answers.
        public static string latestVersion = "";
        public static List<string> checkList = new List<string>();
        public static string pathFileOut = "";
        public static string exeName = Path.GetFileName(Assembly.GetExecutingAssembly().Location);
        // "" for an archive without a password.
        public static string zipPass = "";

        private IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
            textLoad();
        }

        private void textLoad()
        {
            Text = lang["softName"] + " " + version;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            SuspendLayout();
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(760, 560);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "main";
            Text = "LUD";
            ResumeLayout(false);
        }
    }
}
