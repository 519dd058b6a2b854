namespace SYVAFEN.UZAL.MP
{
    partial class oknoWybor
    {
        /// <summary>
        /// Wymagana metoda konstruktora.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">Prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(oknoWybor));
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonAnuluj = new System.Windows.Forms.Button();
            this.labelListaMetodPodpisu = new System.Windows.Forms.Label();
            this.panelMetodyPodpisu = new System.Windows.Forms.Panel();
            this.panelBrakMetodPodpisow = new System.Windows.Forms.Panel();
            this.pictureBoxBrakMetodPodpisu = new System.Windows.Forms.PictureBox();
            this.labelBarkMetodPodpisu = new System.Windows.Forms.Label();
            this.pictureBoxBlad = new System.Windows.Forms.PictureBox();
            this.pictureBoxFiltr = new System.Windows.Forms.PictureBox();
            this.panelMetodyPodpisuLista = new System.Windows.Forms.Panel();
            this.labelMetodyPodpisuLiczba = new System.Windows.Forms.Label();
            this.labelMetodyPodpisuLiczbaWartosc = new System.Windows.Forms.Label();
            this.backgroundWorkerWyszukaj = new System.ComponentModel.BackgroundWorker();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorkerUzupelnij = new System.ComponentModel.BackgroundWorker();
            this.panelMetodyPodpisu.SuspendLayout();
            this.panelBrakMetodPodpisow.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrakMetodPodpisu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlad)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFiltr)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(401, 347);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 0;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonAnuluj
            // 
            this.buttonAnuluj.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAnuluj.Location = new System.Drawing.Point(479, 347);
            this.buttonAnuluj.Name = "buttonAnuluj";
            this.buttonAnuluj.Size = new System.Drawing.Size(75, 23);
            this.buttonAnuluj.TabIndex = 1;
            this.buttonAnuluj.Text = "Anuluj";
            this.buttonAnuluj.UseVisualStyleBackColor = true;
            // 
            // labelListaMetodPodpisu
            // 
            this.labelListaMetodPodpisu.AutoSize = true;
            this.labelListaMetodPodpisu.Location = new System.Drawing.Point(12, 9);
            this.labelListaMetodPodpisu.Name = "labelListaMetodPodpisu";
            this.labelListaMetodPodpisu.Size = new System.Drawing.Size(203, 17);
            this.labelListaMetodPodpisu.TabIndex = 5;
            this.labelListaMetodPodpisu.Text = "Lista aktywnych metod podpisu";
            this.labelListaMetodPodpisu.Click += new System.EventHandler(this.labelListaCertyfikatow_Click);
            // 
            // panelMetodyPodpisu
            // 
            this.panelMetodyPodpisu.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMetodyPodpisu.BackColor = System.Drawing.SystemColors.Window;
            this.panelMetodyPodpisu.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMetodyPodpisu.Controls.Add(this.panelBrakMetodPodpisow);
            this.panelMetodyPodpisu.Controls.Add(this.pictureBoxBlad);
            this.panelMetodyPodpisu.Controls.Add(this.pictureBoxFiltr);
            this.panelMetodyPodpisu.Location = new System.Drawing.Point(12, 40);
            this.panelMetodyPodpisu.Name = "panelMetodyPodpisu";
            this.panelMetodyPodpisu.Size = new System.Drawing.Size(542, 278);
            this.panelMetodyPodpisu.TabIndex = 3;
            // 
            // panelBrakMetodPodpisow
            // 
            this.panelBrakMetodPodpisow.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBrakMetodPodpisow.Controls.Add(this.pictureBoxBrakMetodPodpisu);
            this.panelBrakMetodPodpisow.Controls.Add(this.labelBarkMetodPodpisu);
            this.panelBrakMetodPodpisow.Location = new System.Drawing.Point(7, 3);
            this.panelBrakMetodPodpisow.Name = "panelBrakMetodPodpisow";
            this.panelBrakMetodPodpisow.Size = new System.Drawing.Size(491, 20);
            this.panelBrakMetodPodpisow.TabIndex = 0;
            this.panelBrakMetodPodpisow.Visible = false;
            // 
            // pictureBoxBrakMetodPodpisu
            // 
            this.pictureBoxBrakMetodPodpisu.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxBrakMetodPodpisu.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBrakMetodPodpisu.Image")));
            this.pictureBoxBrakMetodPodpisu.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxBrakMetodPodpisu.Name = "pictureBoxBrakMetodPodpisu";
            this.pictureBoxBrakMetodPodpisu.Size = new System.Drawing.Size(16, 20);
            this.pictureBoxBrakMetodPodpisu.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxBrakMetodPodpisu.TabIndex = 0;
            this.pictureBoxBrakMetodPodpisu.TabStop = false;
            // 
            // labelBarkMetodPodpisu
            // 
            this.labelBarkMetodPodpisu.AutoSize = true;
            this.labelBarkMetodPodpisu.Location = new System.Drawing.Point(4, 3);
            this.labelBarkMetodPodpisu.Name = "labelBarkMetodPodpisu";
            this.labelBarkMetodPodpisu.Size = new System.Drawing.Size(188, 17);
            this.labelBarkMetodPodpisu.TabIndex = 1;
            this.labelBarkMetodPodpisu.Text = "Nie znaleziono metod podpisu";
            this.labelBarkMetodPodpisu.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pictureBoxBlad
            // 
            this.pictureBoxBlad.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxBlad.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxBlad.Image")));
            this.pictureBoxBlad.Location = new System.Drawing.Point(510, 246);
            this.pictureBoxBlad.Name = "pictureBoxBlad";
            this.pictureBoxBlad.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxBlad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxBlad.TabIndex = 4;
            this.pictureBoxBlad.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxBlad, "Wystąpił błąd. Kliknij, aby poznać szczegóły.");
            this.pictureBoxBlad.Visible = false;
            this.pictureBoxBlad.Click += new System.EventHandler(this.pictureBoxBlad_Click);
            // 
            // pictureBoxFiltr
            // 
            this.pictureBoxFiltr.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxFiltr.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFiltr.Image")));
            this.pictureBoxFiltr.Location = new System.Drawing.Point(510, 246);
            this.pictureBoxFiltr.Name = "pictureBoxFiltr";
            this.pictureBoxFiltr.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxFiltr.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxFiltr.TabIndex = 3;
            this.pictureBoxFiltr.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBoxFiltr, "Listę certyfikatów poddano filtrowaniu");
            this.pictureBoxFiltr.Visible = false;
            // 
            // panelMetodyPodpisuLista
            // 
            this.panelMetodyPodpisuLista.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMetodyPodpisuLista.AutoScroll = true;
            this.panelMetodyPodpisuLista.BackColor = System.Drawing.SystemColors.Window;
            this.panelMetodyPodpisuLista.Location = new System.Drawing.Point(12, 40);
            this.panelMetodyPodpisuLista.Name = "panelMetodyPodpisuLista";
            this.panelMetodyPodpisuLista.Size = new System.Drawing.Size(545, 297);
            this.panelMetodyPodpisuLista.TabIndex = 2;
            this.panelMetodyPodpisuLista.Click += new System.EventHandler(this.panelMetodyPodpisuLista_Click);
            // 
            // labelMetodyPodpisuLiczba
            // 
            this.labelMetodyPodpisuLiczba.AutoSize = true;
            this.labelMetodyPodpisuLiczba.Location = new System.Drawing.Point(9, 347);
            this.labelMetodyPodpisuLiczba.Name = "labelMetodyPodpisuLiczba";
            this.labelMetodyPodpisuLiczba.Size = new System.Drawing.Size(146, 17);
            this.labelMetodyPodpisuLiczba.TabIndex = 7;
            this.labelMetodyPodpisuLiczba.Text = "Liczba metod podpisu:";
            // 
            // labelMetodyPodpisuLiczbaWartosc
            // 
            this.labelMetodyPodpisuLiczbaWartosc.AutoSize = true;
            this.labelMetodyPodpisuLiczbaWartosc.Location = new System.Drawing.Point(161, 347);
            this.labelMetodyPodpisuLiczbaWartosc.Name = "labelMetodyPodpisuLiczbaWartosc";
            this.labelMetodyPodpisuLiczbaWartosc.Size = new System.Drawing.Size(16, 17);
            this.labelMetodyPodpisuLiczbaWartosc.TabIndex = 8;
            this.labelMetodyPodpisuLiczbaWartosc.Text = "0";
            // 
            // oknoWybor
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAnuluj;
            this.ClientSize = new System.Drawing.Size(569, 376);
            this.Controls.Add(this.labelMetodyPodpisuLiczbaWartosc);
            this.Controls.Add(this.labelMetodyPodpisuLiczba);
            this.Controls.Add(this.labelListaMetodPodpisu);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonAnuluj);
            this.Controls.Add(this.panelMetodyPodpisuLista);
            this.Controls.Add(this.panelMetodyPodpisu);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "oknoWybor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Dostępne metody podpisu elektronicznego";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.oknometodaPodpisu_FormClosing);
            this.Shown += new System.EventHandler(this.oknometodaPodpisu_Shown);
            this.panelMetodyPodpisu.ResumeLayout(false);
            this.panelMetodyPodpisu.PerformLayout();
            this.panelBrakMetodPodpisow.ResumeLayout(false);
            this.panelBrakMetodPodpisow.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBrakMetodPodpisu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBlad)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFiltr)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonAnuluj;
        private System.Windows.Forms.Label labelListaMetodPodpisu;
        private System.Windows.Forms.Panel panelMetodyPodpisu;
        private System.Windows.Forms.Label labelMetodyPodpisuLiczba;
        private System.Windows.Forms.Label labelMetodyPodpisuLiczbaWartosc;
        private System.Windows.Forms.Panel panelMetodyPodpisuLista;
        private System.ComponentModel.BackgroundWorker backgroundWorkerWyszukaj;
        private System.Windows.Forms.Panel panelBrakMetodPodpisow;
        private System.Windows.Forms.Label labelBarkMetodPodpisu;
        private System.Windows.Forms.PictureBox pictureBoxBrakMetodPodpisu;
        private System.Windows.Forms.PictureBox pictureBoxFiltr;
        private System.Windows.Forms.ToolTip toolTip;
        private System.ComponentModel.BackgroundWorker backgroundWorkerUzupelnij;
        private System.Windows.Forms.PictureBox pictureBoxBlad;
    }
}
