/*
 * Shows whether MainForm.version equals MainForm.latestVersion, using texts from the shared lang
 * table. If latestVersion is still empty on load, a timer polls it every five seconds; otherwise
 * the result appears at once. An outdated version turns the label red, shows a link to the site
 * and resizes the window to fit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ListerUnDossier;
using ListerUnDossier.Properties;

namespace ListerUnDossier
{
    public class update : Form
    {
        private Timer timer;
        private Label label1;
        private LinkLabel linkLabel1;
        private int i = 0;
        private IContainer components = null;
        
        /// <summary>
        /// Read once, when the class is first initialized, so later reassigning MainForm.lang does
        /// not reach this window.
        /// </summary>
        private static Hashtable lang = MainForm.lang;
        
        public update()
        {
            InitializeComponent();
            linkLabel1.LinkBehavior = LinkBehavior.HoverUnderline;
        }
        
        private void update_Load(object sender, System.EventArgs e)
        {
            this.Height = 0;
            this.Height += label1.Height;
            
            if (MainForm.latestVersion == "")
            {
                timer = new Timer();
                timer.Tick += new EventHandler( refreshCheck );
                timer.Interval = 5000;
                timer.Start();
            }
            else
            {
                check();
            }
            
            textLoad();
        }
        
        private void check()
        {
            if (MainForm.version != MainForm.latestVersion)
            {
                label1.Text = lang["labelUpdateNotOk1"] + MainForm.version + lang["labelUpdateNotOk2"] + MainForm.latestVersion + lang["labelUpdateNotOk3"];
                label1.ForeColor = Color.Red;
                linkLabel1.Visible = true;
                this.Height = 0;
                this.Height = this.Height + label1.Height + linkLabel1.Height;
            }
            else
            {
                label1.Text = lang["labelUpdateOk"].ToString();
                label1.ForeColor = Color.Green;
            }
        }
        
        private void refreshCheck(object sender, System.EventArgs e)
        {
            // After the sixth tick (about 30 seconds), the error text is shown, but the timer
            // keeps running, so a version that arrives later still replaces it. The timer stops
            // only once latestVersion is filled.
            i++;
            if (MainForm.latestVersion != "")
            {
                check();
                timer.Stop();
            }
            else if (i == 6)
            {
                label1.Text = lang["errorLine"].ToString();
                label1.ForeColor = Color.Red;
            }
        }
        
        private void home(object sender, System.EventArgs e)
        {
            methods.openLink("http://official-site.example");
        }
        
        private void textLoad()
        {
            this.Text = lang["titleUpdate"].ToString();
            // Only the placeholder is replaced, so a result already written by check during load
            // is kept.
            if (label1.Text == "...")
            {
                label1.Text = lang["labelUpdateCheck"].ToString();
            }
            linkLabel1.Text = lang["linkUpdateOfficialSite"].ToString();
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The timer is created in the load handler rather than added to components, so it is
            // disposed separately; it stays null when no polling was needed.
            if (disposing && (timer != null))
            {
                timer.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            label1 = new Label();
            linkLabel1 = new LinkLabel();
            SuspendLayout();
            label1.Dock = DockStyle.Top;
            label1.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(0, 0);
            label1.Name = "label1";
            label1.Padding = new Padding(0, 5, 0, 0);
            label1.Size = new Size(273, 60);
            label1.TabIndex = 0;
            label1.Text = "...";
            label1.TextAlign = ContentAlignment.MiddleCenter;
            linkLabel1.DisabledLinkColor = Color.FromArgb(204, 69, 0);
            linkLabel1.Dock = DockStyle.Top;
            linkLabel1.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            linkLabel1.LinkColor = Color.FromArgb(204, 69, 0);
            linkLabel1.Location = new Point(0, 60);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(273, 25);
            linkLabel1.TabIndex = 1;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "Official Site";
            linkLabel1.TextAlign = ContentAlignment.MiddleCenter;
            linkLabel1.Visible = false;
            linkLabel1.VisitedLinkColor = Color.FromArgb(204, 69, 0);
            linkLabel1.Click += new EventHandler(home);
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(273, 88);
            Controls.Add(linkLabel1);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "update";
            ShowIcon = false;
            Text = "Update";
            Load += new EventHandler(update_Load);
            ResumeLayout(false);
        }
    }
}
