namespace CYVETO.LanbeVan.RTRozpocet
{
    partial class usrRTZobrazeniPravomoc
    {
        private System.ComponentModel.IContainer components = null;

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
            this.pnlDimenze = new System.Windows.Forms.Panel();
            this.avLabel13 = new CYVETO.WinControls.Basic.AvLabel();
            this.pnlCastky = new CYVETO.WinControls.Basic.AvPanel();
            this.avLabel5 = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaDisponibilni = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel15 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel11 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel4 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel9 = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel7 = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaCerpana = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaSchvalena = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaRozpocet = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaUpravena = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaUvolnena = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCastkaZapojena = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCisloStrediska = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel3 = new CYVETO.WinControls.Basic.AvLabel();
            this.lblCisloPravomoci = new CYVETO.WinControls.Basic.AvLabel();
            this.avLabel1 = new CYVETO.WinControls.Basic.AvLabel();
            this.lblNazevStrediska = new CYVETO.WinControls.Basic.AvLabel();
            this.pnlCastky.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlDimenze
            // 
            this.pnlDimenze.AutoScroll = true;
            this.pnlDimenze.Location = new System.Drawing.Point(231, 2);
            this.pnlDimenze.Name = "pnlDimenze";
            this.pnlDimenze.Size = new System.Drawing.Size(338, 203);
            this.pnlDimenze.TabIndex = 77;
            // 
            // avLabel13
            // 
            this.avLabel13.Location = new System.Drawing.Point(0, 0);
            this.avLabel13.Name = "avLabel13";
            this.avLabel13.Size = new System.Drawing.Size(95, 13);
            this.avLabel13.TabIndex = 56;
            this.avLabel13.Text = "Částka schválená:";
            // 
            // pnlCastky
            // 
            this.pnlCastky.Controls.Add(this.avLabel5);
            this.pnlCastky.Controls.Add(this.lblCastkaDisponibilni);
            this.pnlCastky.Controls.Add(this.avLabel13);
            this.pnlCastky.Controls.Add(this.avLabel15);
            this.pnlCastky.Controls.Add(this.avLabel11);
            this.pnlCastky.Controls.Add(this.avLabel4);
            this.pnlCastky.Controls.Add(this.avLabel9);
            this.pnlCastky.Controls.Add(this.avLabel7);
            this.pnlCastky.Controls.Add(this.lblCastkaCerpana);
            this.pnlCastky.Controls.Add(this.lblCastkaSchvalena);
            this.pnlCastky.Controls.Add(this.lblCastkaRozpocet);
            this.pnlCastky.Controls.Add(this.lblCastkaUpravena);
            this.pnlCastky.Controls.Add(this.lblCastkaUvolnena);
            this.pnlCastky.Controls.Add(this.lblCastkaZapojena);
            this.pnlCastky.Location = new System.Drawing.Point(6, 65);
            this.pnlCastky.Name = "pnlCastky";
            this.pnlCastky.Size = new System.Drawing.Size(219, 140);
            this.pnlCastky.TabIndex = 76;
            // 
            // avLabel5
            // 
            this.avLabel5.Location = new System.Drawing.Point(0, 112);
            this.avLabel5.Name = "avLabel5";
            this.avLabel5.Size = new System.Drawing.Size(99, 13);
            this.avLabel5.TabIndex = 68;
            this.avLabel5.Text = "Částka disponibilní:";
            // 
            // lblCastkaDisponibilni
            // 
            this.lblCastkaDisponibilni.AutoSize = false;
            this.lblCastkaDisponibilni.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaDisponibilni.Location = new System.Drawing.Point(83, 112);
            this.lblCastkaDisponibilni.Name = "lblCastkaDisponibilni";
            this.lblCastkaDisponibilni.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaDisponibilni.TabIndex = 69;
            this.lblCastkaDisponibilni.Text = "---";
            this.lblCastkaDisponibilni.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // avLabel15
            // 
            this.avLabel15.Location = new System.Drawing.Point(0, 94);
            this.avLabel15.Name = "avLabel15";
            this.avLabel15.Size = new System.Drawing.Size(85, 13);
            this.avLabel15.TabIndex = 66;
            this.avLabel15.Text = "Částka čerpaná:";
            // 
            // avLabel11
            // 
            this.avLabel11.Location = new System.Drawing.Point(0, 18);
            this.avLabel11.Name = "avLabel11";
            this.avLabel11.Size = new System.Drawing.Size(91, 13);
            this.avLabel11.TabIndex = 58;
            this.avLabel11.Text = "Částka upravená:";
            // 
            // avLabel4
            // 
            this.avLabel4.Location = new System.Drawing.Point(0, 75);
            this.avLabel4.Name = "avLabel4";
            this.avLabel4.Size = new System.Drawing.Size(87, 13);
            this.avLabel4.TabIndex = 64;
            this.avLabel4.Text = "Částka rozpočet:";
            // 
            // avLabel9
            // 
            this.avLabel9.Location = new System.Drawing.Point(0, 37);
            this.avLabel9.Name = "avLabel9";
            this.avLabel9.Size = new System.Drawing.Size(89, 13);
            this.avLabel9.TabIndex = 60;
            this.avLabel9.Text = "Částka zapojená:";
            // 
            // avLabel7
            // 
            this.avLabel7.Location = new System.Drawing.Point(0, 56);
            this.avLabel7.Name = "avLabel7";
            this.avLabel7.Size = new System.Drawing.Size(90, 13);
            this.avLabel7.TabIndex = 62;
            this.avLabel7.Text = "Částka uvolněná:";
            // 
            // lblCastkaCerpana
            // 
            this.lblCastkaCerpana.AutoSize = false;
            this.lblCastkaCerpana.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaCerpana.Location = new System.Drawing.Point(83, 94);
            this.lblCastkaCerpana.Name = "lblCastkaCerpana";
            this.lblCastkaCerpana.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaCerpana.TabIndex = 67;
            this.lblCastkaCerpana.Text = "---";
            this.lblCastkaCerpana.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCastkaSchvalena
            // 
            this.lblCastkaSchvalena.AutoSize = false;
            this.lblCastkaSchvalena.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaSchvalena.Location = new System.Drawing.Point(83, 0);
            this.lblCastkaSchvalena.Name = "lblCastkaSchvalena";
            this.lblCastkaSchvalena.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaSchvalena.TabIndex = 57;
            this.lblCastkaSchvalena.Text = "---";
            this.lblCastkaSchvalena.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCastkaRozpocet
            // 
            this.lblCastkaRozpocet.AutoSize = false;
            this.lblCastkaRozpocet.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaRozpocet.Location = new System.Drawing.Point(83, 75);
            this.lblCastkaRozpocet.Name = "lblCastkaRozpocet";
            this.lblCastkaRozpocet.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaRozpocet.TabIndex = 65;
            this.lblCastkaRozpocet.Text = "---";
            this.lblCastkaRozpocet.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCastkaUpravena
            // 
            this.lblCastkaUpravena.AutoSize = false;
            this.lblCastkaUpravena.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaUpravena.Location = new System.Drawing.Point(83, 18);
            this.lblCastkaUpravena.Name = "lblCastkaUpravena";
            this.lblCastkaUpravena.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaUpravena.TabIndex = 59;
            this.lblCastkaUpravena.Text = "---";
            this.lblCastkaUpravena.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCastkaUvolnena
            // 
            this.lblCastkaUvolnena.AutoSize = false;
            this.lblCastkaUvolnena.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaUvolnena.Location = new System.Drawing.Point(83, 56);
            this.lblCastkaUvolnena.Name = "lblCastkaUvolnena";
            this.lblCastkaUvolnena.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaUvolnena.TabIndex = 63;
            this.lblCastkaUvolnena.Text = "---";
            this.lblCastkaUvolnena.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCastkaZapojena
            // 
            this.lblCastkaZapojena.AutoSize = false;
            this.lblCastkaZapojena.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCastkaZapojena.Location = new System.Drawing.Point(83, 37);
            this.lblCastkaZapojena.Name = "lblCastkaZapojena";
            this.lblCastkaZapojena.Size = new System.Drawing.Size(136, 19);
            this.lblCastkaZapojena.TabIndex = 61;
            this.lblCastkaZapojena.Text = "---";
            this.lblCastkaZapojena.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCisloStrediska
            // 
            this.lblCisloStrediska.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCisloStrediska.Location = new System.Drawing.Point(67, 26);
            this.lblCisloStrediska.Name = "lblCisloStrediska";
            this.lblCisloStrediska.Size = new System.Drawing.Size(19, 13);
            this.lblCisloStrediska.TabIndex = 73;
            this.lblCisloStrediska.Text = "---";
            // 
            // avLabel3
            // 
            this.avLabel3.Location = new System.Drawing.Point(0, 26);
            this.avLabel3.Name = "avLabel3";
            this.avLabel3.Size = new System.Drawing.Size(55, 13);
            this.avLabel3.TabIndex = 72;
            this.avLabel3.Text = "Středisko:";
            // 
            // lblCisloPravomoci
            // 
            this.lblCisloPravomoci.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblCisloPravomoci.Location = new System.Drawing.Point(67, 8);
            this.lblCisloPravomoci.Name = "lblCisloPravomoci";
            this.lblCisloPravomoci.Size = new System.Drawing.Size(19, 13);
            this.lblCisloPravomoci.TabIndex = 71;
            this.lblCisloPravomoci.Text = "---";
            // 
            // avLabel1
            // 
            this.avLabel1.Location = new System.Drawing.Point(0, 8);
            this.avLabel1.Name = "avLabel1";
            this.avLabel1.Size = new System.Drawing.Size(29, 13);
            this.avLabel1.TabIndex = 70;
            this.avLabel1.Text = "Kód:";
            // 
            // lblNazevStrediska
            // 
            this.lblNazevStrediska.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lblNazevStrediska.Location = new System.Drawing.Point(67, 43);
            this.lblNazevStrediska.Name = "lblNazevStrediska";
            this.lblNazevStrediska.Size = new System.Drawing.Size(19, 13);
            this.lblNazevStrediska.TabIndex = 78;
            this.lblNazevStrediska.Text = "---";
            // 
            // usrRTZobrazeniPravomoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblNazevStrediska);
            this.Controls.Add(this.pnlDimenze);
            this.Controls.Add(this.pnlCastky);
            this.Controls.Add(this.lblCisloStrediska);
            this.Controls.Add(this.avLabel3);
            this.Controls.Add(this.lblCisloPravomoci);
            this.Controls.Add(this.avLabel1);
            this.Name = "usrRTZobrazeniPravomoc";
            this.Size = new System.Drawing.Size(572, 216);
            this.Resize += new System.EventHandler(this.usrZobrazeniPravomoc_Resize);
            this.pnlCastky.ResumeLayout(false);
            this.pnlCastky.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pnlDimenze;
        private CYVETO.WinControls.Basic.AvLabel avLabel13;
        private CYVETO.WinControls.Basic.AvPanel pnlCastky;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaCerpana;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaSchvalena;
        private CYVETO.WinControls.Basic.AvLabel avLabel15;
        private CYVETO.WinControls.Basic.AvLabel avLabel11;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaRozpocet;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaUpravena;
        private CYVETO.WinControls.Basic.AvLabel avLabel4;
        private CYVETO.WinControls.Basic.AvLabel avLabel9;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaUvolnena;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaZapojena;
        private CYVETO.WinControls.Basic.AvLabel avLabel7;
        private CYVETO.WinControls.Basic.AvLabel lblCisloStrediska;
        private CYVETO.WinControls.Basic.AvLabel avLabel3;
        private CYVETO.WinControls.Basic.AvLabel lblCisloPravomoci;
        private CYVETO.WinControls.Basic.AvLabel avLabel1;
        private CYVETO.WinControls.Basic.AvLabel avLabel5;
        private CYVETO.WinControls.Basic.AvLabel lblCastkaDisponibilni;
        private CYVETO.WinControls.Basic.AvLabel lblNazevStrediska;
    }
}
