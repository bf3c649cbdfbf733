namespace Bramki
{
    partial class FrmTicketNumber
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lLabel1 = new Kontrolki.LLabel();
            this.txtTicketNumber = new Kontrolki.TbTextBox();
            this.btnCheckTicket = new Kontrolki.BtnButton();
            this.lblGate = new Kontrolki.LLabel();
            this.cbxGates = new Kontrolki.CbComboBox();
            this.lblZone = new Kontrolki.LLabel();
            this.cbxZoneFrom = new Kontrolki.CbComboBoxNull();
            this.lblCheckTicketResult = new Kontrolki.LLabel();
            this.btnButton1 = new Kontrolki.BtnButton();
            this.lLabel2 = new Kontrolki.LLabel();
            this.cbxZoneTo = new Kontrolki.CbComboBoxNull();
            ((System.ComponentModel.ISupportInitialize)(this.txtTicketNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxGates.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxZoneFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxZoneTo.Properties)).BeginInit();
            this.SuspendLayout();
            //
            // lLabel1
            //
            this.lLabel1.Location = new System.Drawing.Point(14, 90);
            this.lLabel1.Name = "lLabel1";
            this.lLabel1.Size = new System.Drawing.Size(47, 13);
            this.lLabel1.TabIndex = 0;
            this.lLabel1.Text = "Kod biletu";
            //
            // txtTicketNumber
            //
            this.txtTicketNumber.CzyAkceptujeWartoscNull = true;
            this.txtTicketNumber.CzyDomyslniePrzechodzicNaEnter = true;
            this.txtTicketNumber.EnterMoveNextControl = true;
            this.txtTicketNumber.KontrolkaEtykiety = null;
            this.txtTicketNumber.Location = new System.Drawing.Point(138, 87);
            this.txtTicketNumber.Name = "txtTicketNumber";
            this.txtTicketNumber.Size = new System.Drawing.Size(129, 20);
            this.txtTicketNumber.TabIndex = 1;
            //
            // btnCheckTicket
            //
            this.btnCheckTicket.Location = new System.Drawing.Point(14, 142);
            this.btnCheckTicket.Name = "btnCheckTicket";
            this.btnCheckTicket.Size = new System.Drawing.Size(191, 23);
            this.btnCheckTicket.TabIndex = 2;
            this.btnCheckTicket.Text = "Symulacja przyłożenia biletu";
            this.btnCheckTicket.Click += new System.EventHandler(this.HandlerTestTicketClick);
            //
            // lblGate
            //
            this.lblGate.Location = new System.Drawing.Point(12, 12);
            this.lblGate.Name = "lblGate";
            this.lblGate.Size = new System.Drawing.Size(35, 13);
            this.lblGate.TabIndex = 3;
            this.lblGate.Text = "Bramka";
            //
            // cbxGates
            //
            this.cbxGates.CzyAkceptujeWartoscNull = true;
            this.cbxGates.EditValue = 0;
            this.cbxGates.EnterMoveNextControl = true;
            this.cbxGates.KontrolkaEtykiety = null;
            this.cbxGates.Location = new System.Drawing.Point(138, 9);
            this.cbxGates.Name = "cbxGates";
            this.cbxGates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.cbxGates.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Id", "Id"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", "Nazwa"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZoneFrom", "Strefa od"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZoneTo", "Strefa do"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("GateType", "Typ bramki")});
            this.cbxGates.Properties.DisplayMember = "Name";
            this.cbxGates.Properties.NullText = "---";
            this.cbxGates.Properties.ValueMember = "Id";
            this.cbxGates.Size = new System.Drawing.Size(129, 20);
            this.cbxGates.SzerokoscPola = 0;
            this.cbxGates.TabIndex = 4;
            this.cbxGates.Wartosc = 0;
            //
            // lblZone
            //
            this.lblZone.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblZone.Location = new System.Drawing.Point(12, 38);
            this.lblZone.Name = "lblZone";
            this.lblZone.Size = new System.Drawing.Size(117, 13);
            this.lblZone.TabIndex = 5;
            this.lblZone.Text = "Strefa przyłożenia biletu";
            //
            // cbxZoneFrom
            //
            this.cbxZoneFrom.CzyAkceptujeWartoscNull = true;
            this.cbxZoneFrom.EditValue = 0;
            this.cbxZoneFrom.EnterMoveNextControl = true;
            this.cbxZoneFrom.KontrolkaEtykiety = null;
            this.cbxZoneFrom.Location = new System.Drawing.Point(138, 35);
            this.cbxZoneFrom.Name = "cbxZoneFrom";
            this.cbxZoneFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxZoneFrom.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZoneId", "Id"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZoneName", "Nazwa"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("IsEntryZone", "Czy wpuszcza")});
            this.cbxZoneFrom.Properties.DisplayMember = "ZoneName";
            this.cbxZoneFrom.Properties.NullText = "---";
            this.cbxZoneFrom.Properties.ValueMember = "ZoneId";
            this.cbxZoneFrom.Size = new System.Drawing.Size(129, 20);
            this.cbxZoneFrom.SzerokoscPola = 0;
            this.cbxZoneFrom.TabIndex = 6;
            this.cbxZoneFrom.Wartosc = 0;
            //
            // lblCheckTicketResult
            //
            this.lblCheckTicketResult.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblCheckTicketResult.Appearance.Options.UseFont = true;
            this.lblCheckTicketResult.Location = new System.Drawing.Point(292, 12);
            this.lblCheckTicketResult.Name = "lblCheckTicketResult";
            this.lblCheckTicketResult.Size = new System.Drawing.Size(36, 13);
            this.lblCheckTicketResult.TabIndex = 7;
            this.lblCheckTicketResult.Text = "Result";
            //
            // btnButton1
            //
            this.btnButton1.Location = new System.Drawing.Point(211, 142);
            this.btnButton1.Name = "btnButton1";
            this.btnButton1.Size = new System.Drawing.Size(223, 23);
            this.btnButton1.TabIndex = 2;
            this.btnButton1.Text = "Symulacja sygnału przejścia przez bramkę";
            this.btnButton1.Click += new System.EventHandler(this.HandlerPassTicketGateClick);
            //
            // lLabel2
            //
            this.lLabel2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lLabel2.Location = new System.Drawing.Point(12, 64);
            this.lLabel2.Name = "lLabel2";
            this.lLabel2.Size = new System.Drawing.Size(104, 13);
            this.lLabel2.TabIndex = 5;
            this.lLabel2.Text = "Strefa przejścia biletu";
            //
            // cbxZoneTo
            //
            this.cbxZoneTo.CzyAkceptujeWartoscNull = true;
            this.cbxZoneTo.EditValue = 0;
            this.cbxZoneTo.EnterMoveNextControl = true;
            this.cbxZoneTo.KontrolkaEtykiety = null;
            this.cbxZoneTo.Location = new System.Drawing.Point(138, 61);
            this.cbxZoneTo.Name = "cbxZoneTo";
            this.cbxZoneTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph),
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbxZoneTo.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZoneId", "Id"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ZoneName", "Nazwa"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("IsEntryZone", "Czy wpuszcza")});
            this.cbxZoneTo.Properties.DisplayMember = "ZoneName";
            this.cbxZoneTo.Properties.NullText = "---";
            this.cbxZoneTo.Properties.ValueMember = "ZoneId";
            this.cbxZoneTo.Size = new System.Drawing.Size(129, 20);
            this.cbxZoneTo.SzerokoscPola = 0;
            this.cbxZoneTo.TabIndex = 6;
            this.cbxZoneTo.Wartosc = 0;
            //
            // FrmTicketNumber
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(601, 177);
            this.Controls.Add(this.lblCheckTicketResult);
            this.Controls.Add(this.cbxZoneTo);
            this.Controls.Add(this.cbxZoneFrom);
            this.Controls.Add(this.lLabel2);
            this.Controls.Add(this.lblZone);
            this.Controls.Add(this.cbxGates);
            this.Controls.Add(this.lblGate);
            this.Controls.Add(this.btnButton1);
            this.Controls.Add(this.btnCheckTicket);
            this.Controls.Add(this.txtTicketNumber);
            this.Controls.Add(this.lLabel1);
            this.Name = "FrmTicketNumber";
            this.Text = "Test biletu";
            ((System.ComponentModel.ISupportInitialize)(this.txtTicketNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxGates.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxZoneFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbxZoneTo.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private Kontrolki.LLabel lLabel1;
        private Kontrolki.TbTextBox txtTicketNumber;
        private Kontrolki.BtnButton btnCheckTicket;
        private Kontrolki.LLabel lblGate;
        private Kontrolki.CbComboBox cbxGates;
        private Kontrolki.LLabel lblZone;
        private Kontrolki.CbComboBoxNull cbxZoneFrom;
        private Kontrolki.LLabel lblCheckTicketResult;
        private Kontrolki.BtnButton btnButton1;
        private Kontrolki.LLabel lLabel2;
        private Kontrolki.CbComboBoxNull cbxZoneTo;

        #endregion
    }
}
