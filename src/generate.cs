/*
 * Shows a small fixed-size window with a marquee bar while a list is generated; the bar moves
 * without showing any progress value. On Load, textLoad replaces the English designer captions
 * with strings from the shared language table. Closing this window also closes the open form named
 * "main".
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace ListerUnDossier {
    public class generate : Form {
        // Textes
        private static Hashtable lang = MainForm.lang;
        private IContainer components = null;
        private Label label1;
        private ProgressBar progressBar1;
        private Label label2;
        
		// Constructeur
        public generate() {
            InitializeComponent();
        }
		
		// Chargement
		private void generate_Load(object sender, EventArgs e) {
            textLoad();
        }

		// Fermeture
        private void stop(object sender, FormClosedEventArgs e) {
            // This runs however the window is closed, so closing it always takes the "main" form
            // down with it.
            Application.OpenForms["main"].Close();
		}

        // Texte
        private void textLoad() {
            // Each key read here must exist in the table, because a missing key gives null.
            Text = lang["titleGenerate"].ToString();
            label1.Text = lang["labelGenerateBeing"].ToString();
            label2.Text = lang["labelGenerateInfos"].ToString();
        }
		
		// Dispose
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code
		/// </summary>
		private void InitializeComponent(){ 
            label1 = new Label();
            progressBar1 = new ProgressBar();
            label2 = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Font = new Font("Microsoft Sans Serif", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ImageAlign = ContentAlignment.TopLeft;
            label1.Location = new Point(2, 9);
            label1.Name = "label1";
            label1.RightToLeft = RightToLeft.No;
            label1.Size = new Size(364, 26);
            label1.TabIndex = 0;
            label1.Text = "The file is being generated...";
            label1.TextAlign = ContentAlignment.TopCenter;
            label1.Click += new EventHandler(label1_Click);
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(12, 36);
            progressBar1.MarqueeAnimationSpeed = 30;
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(345, 30);
            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.TabIndex = 1;
            // 
            // label2
            // 
            label2.BackColor = SystemColors.Info;
            label2.BorderStyle = BorderStyle.FixedSingle;
            label2.Location = new Point(-9, 77);
            label2.Name = "label2";
            label2.Padding = new Padding(0, 3, 0, 0);
            label2.Size = new Size(386, 35);
            label2.TabIndex = 2;
            label2.Text = "This process may take several minutes !";
            label2.TextAlign = ContentAlignment.TopCenter;
            // 
            // generate
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(368, 103);
            this.Controls.Add(label2);
            this.Controls.Add(progressBar1);
            this.Controls.Add(label1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "generate";
            this.ShowIcon = false;
            this.Text = "File generation";
            this.FormClosed += new FormClosedEventHandler(stop);
            this.Load += new EventHandler(generate_Load);
            ResumeLayout(false);
        }

        private void label1_Click(object sender, EventArgs e) {

        }
        #endregion
    }
}
