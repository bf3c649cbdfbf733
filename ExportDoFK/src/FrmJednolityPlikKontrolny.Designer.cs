namespace ExportDoFK
{
    partial class FrmJednolityPlikKontrolny : Kontrolki.FrmForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmJednolityPlikKontrolny));
            this.tlpTableLayoutPanel1 = new Kontrolki.TlpTableLayoutPanel();
            this.listaWyboruLokali1 = new DanePobrane.ListaWyboruLokali();
            this.ZakresDat = new DanePobrane.WyborDat();
            this.panPanel1 = new Kontrolki.PanPanel();
            this.btnPokazPliki = new Kontrolki.BtnButton();
            this.lblPobieranieDanych = new DevExpress.XtraEditors.LabelControl();
            this.progresPobieraniaDanych = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.btnPobierzDane = new Kontrolki.BtnButton();
            this.btnWyjdz = new Kontrolki.BtnButton();
            this.tlpTableLayoutPanel2 = new Kontrolki.TlpTableLayoutPanel();
            this.lLokalizacja = new Kontrolki.LLabel();
            this.tbLokalizacja = new Kontrolki.TbTextBox();
            this.btnSzukaj = new Kontrolki.BtnButton();
            this.lRodzajPliku = new Kontrolki.LLabel();
            this.lKodUrzedu = new Kontrolki.LLabel();
            this.tbKodUrzedu = new Kontrolki.TbTextBox();
            this.cbRodzajPliku = new Kontrolki.CbComboBox();
            this.lCelZlozenia = new Kontrolki.LLabel();
            this.cbCelZlozenia = new Kontrolki.CbComboBox();
            this.lNrKorekty = new Kontrolki.LLabel();
            this.numNrKorekty = new Kontrolki.NumNumeric();
            this.lCzyFakturyFizyczni = new Kontrolki.LLabel();
            this.chCzyFakturyFizyczni = new Kontrolki.ChCheckBox();
            this.lCzyWgDatSprzedazy = new Kontrolki.LLabel();
            this.chCzyWgDatSprzedazy = new Kontrolki.ChCheckBox();
            this.lCzyFakturyUproszczone = new Kontrolki.LLabel();
            this.chCzyFakturyUproszczone = new Kontrolki.ChCheckBox();
            this.tlpTableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).BeginInit();
            this.panPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progresPobieraniaDanych.Properties)).BeginInit();
            this.tlpTableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLokalizacja.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbKodUrzedu.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRodzajPliku.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCelZlozenia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNrKorekty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyFakturyFizyczni.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWgDatSprzedazy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyFakturyUproszczone.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpTableLayoutPanel1
            // 
            this.tlpTableLayoutPanel1.ColumnCount = 2;
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTableLayoutPanel1.Controls.Add(this.listaWyboruLokali1, 0, 1);
            this.tlpTableLayoutPanel1.Controls.Add(this.ZakresDat, 0, 0);
            this.tlpTableLayoutPanel1.Controls.Add(this.panPanel1, 0, 3);
            this.tlpTableLayoutPanel1.Controls.Add(this.tlpTableLayoutPanel2, 1, 1);
            this.tlpTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tlpTableLayoutPanel1.Name = "tlpTableLayoutPanel1";
            this.tlpTableLayoutPanel1.RowCount = 4;
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.tlpTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTableLayoutPanel1.Size = new System.Drawing.Size(1151, 557);
            this.tlpTableLayoutPanel1.TabIndex = 0;
            // 
            // listaWyboruLokali1
            // 
            this.listaWyboruLokali1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listaWyboruLokali1.Location = new System.Drawing.Point(4, 44);
            this.listaWyboruLokali1.Margin = new System.Windows.Forms.Padding(4);
            this.listaWyboruLokali1.Naglowek = "Nazwa";
            this.listaWyboruLokali1.Name = "listaWyboruLokali1";
            this.listaWyboruLokali1.Size = new System.Drawing.Size(567, 428);
            this.listaWyboruLokali1.TabIndex = 5;
            // 
            // ZakresDat
            // 
            this.ZakresDat._DataDo = new System.DateTime(2016, 4, 22, 0, 0, 0, 0);
            this.ZakresDat._DataOd = new System.DateTime(2016, 4, 21, 0, 0, 0, 0);
            this.tlpTableLayoutPanel1.SetColumnSpan(this.ZakresDat, 2);
            this.ZakresDat.CzyWidoczneGodziny = false;
            this.ZakresDat.CzyWidoczneTylkoMiesice = false;
            this.ZakresDat.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZakresDat.Location = new System.Drawing.Point(4, 4);
            this.ZakresDat.Margin = new System.Windows.Forms.Padding(4);
            this.ZakresDat.Name = "ZakresDat";
            this.ZakresDat.Size = new System.Drawing.Size(1143, 32);
            this.ZakresDat.TabIndex = 1;
            // 
            // panPanel1
            // 
            this.tlpTableLayoutPanel1.SetColumnSpan(this.panPanel1, 2);
            this.panPanel1.Controls.Add(this.btnPokazPliki);
            this.panPanel1.Controls.Add(this.lblPobieranieDanych);
            this.panPanel1.Controls.Add(this.progresPobieraniaDanych);
            this.panPanel1.Controls.Add(this.btnPobierzDane);
            this.panPanel1.Controls.Add(this.btnWyjdz);
            this.panPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panPanel1.Location = new System.Drawing.Point(3, 480);
            this.panPanel1.Name = "panPanel1";
            this.panPanel1.Size = new System.Drawing.Size(1145, 74);
            this.panPanel1.TabIndex = 2;
            // 
            // btnPokazPliki
            // 
            this.btnPokazPliki.Appearance.Options.UseTextOptions = true;
            this.btnPokazPliki.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnPokazPliki.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPokazPliki.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnPokazPliki.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnPokazPliki.Location = new System.Drawing.Point(1001, 2);
            this.btnPokazPliki.Name = "btnPokazPliki";
            this.btnPokazPliki.Size = new System.Drawing.Size(71, 70);
            this.btnPokazPliki.TabIndex = 24;
            this.btnPokazPliki.Text = "Pliki JPK_VAT";
            this.btnPokazPliki.Visible = false;
            this.btnPokazPliki.Click += new System.EventHandler(this.btnPokazPliki_Click);
            // 
            // lblPobieranieDanych
            // 
            this.lblPobieranieDanych.Location = new System.Drawing.Point(105, 40);
            this.lblPobieranieDanych.Name = "lblPobieranieDanych";
            this.lblPobieranieDanych.Size = new System.Drawing.Size(92, 13);
            this.lblPobieranieDanych.TabIndex = 23;
            this.lblPobieranieDanych.Text = "Pobieranie danych:";
            this.lblPobieranieDanych.Visible = false;
            // 
            // progresPobieraniaDanych
            // 
            this.progresPobieraniaDanych.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progresPobieraniaDanych.EditValue = 0;
            this.progresPobieraniaDanych.Location = new System.Drawing.Point(202, 40);
            this.progresPobieraniaDanych.Name = "progresPobieraniaDanych";
            this.progresPobieraniaDanych.Size = new System.Drawing.Size(614, 18);
            this.progresPobieraniaDanych.TabIndex = 22;
            this.progresPobieraniaDanych.Visible = false;
            // 
            // btnPobierzDane
            // 
            this.btnPobierzDane.Appearance.Options.UseTextOptions = true;
            this.btnPobierzDane.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnPobierzDane.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnPobierzDane.Dock = System.Windows.Forms.DockStyle.Left;
            this.btnPobierzDane.Image = global::ExportDoFK.Properties.Resources.connect_to_database_32;
            this.btnPobierzDane.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnPobierzDane.Location = new System.Drawing.Point(2, 2);
            this.btnPobierzDane.Name = "btnPobierzDane";
            this.btnPobierzDane.Size = new System.Drawing.Size(71, 70);
            this.btnPobierzDane.TabIndex = 21;
            this.btnPobierzDane.Text = "Generuj";
            this.btnPobierzDane.Click += new System.EventHandler(this.btnPobierzDane_Click);
            // 
            // btnWyjdz
            // 
            this.btnWyjdz.Appearance.Options.UseTextOptions = true;
            this.btnWyjdz.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.btnWyjdz.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.btnWyjdz.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnWyjdz.Image = global::ExportDoFK.Properties.Resources.close_32;
            this.btnWyjdz.ImageLocation = DevExpress.XtraEditors.ImageLocation.TopCenter;
            this.btnWyjdz.Location = new System.Drawing.Point(1072, 2);
            this.btnWyjdz.Name = "btnWyjdz";
            this.btnWyjdz.Size = new System.Drawing.Size(71, 70);
            this.btnWyjdz.TabIndex = 20;
            this.btnWyjdz.Text = "Wyjdź";
            this.btnWyjdz.Click += new System.EventHandler(this.btnWyjdz_Click);
            // 
            // tlpTableLayoutPanel2
            // 
            this.tlpTableLayoutPanel2.ColumnCount = 3;
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tlpTableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpTableLayoutPanel2.Controls.Add(this.lLokalizacja, 0, 0);
            this.tlpTableLayoutPanel2.Controls.Add(this.tbLokalizacja, 1, 0);
            this.tlpTableLayoutPanel2.Controls.Add(this.btnSzukaj, 2, 0);
            this.tlpTableLayoutPanel2.Controls.Add(this.lRodzajPliku, 0, 2);
            this.tlpTableLayoutPanel2.Controls.Add(this.lKodUrzedu, 0, 1);
            this.tlpTableLayoutPanel2.Controls.Add(this.tbKodUrzedu, 1, 1);
            this.tlpTableLayoutPanel2.Controls.Add(this.cbRodzajPliku, 1, 2);
            this.tlpTableLayoutPanel2.Controls.Add(this.lCelZlozenia, 0, 3);
            this.tlpTableLayoutPanel2.Controls.Add(this.cbCelZlozenia, 1, 3);
            this.tlpTableLayoutPanel2.Controls.Add(this.lNrKorekty, 0, 4);
            this.tlpTableLayoutPanel2.Controls.Add(this.numNrKorekty, 1, 4);
            this.tlpTableLayoutPanel2.Controls.Add(this.lCzyFakturyFizyczni, 0, 6);
            this.tlpTableLayoutPanel2.Controls.Add(this.chCzyFakturyFizyczni, 1, 6);
            this.tlpTableLayoutPanel2.Controls.Add(this.lCzyWgDatSprzedazy, 0, 5);
            this.tlpTableLayoutPanel2.Controls.Add(this.chCzyWgDatSprzedazy, 1, 5);
            this.tlpTableLayoutPanel2.Controls.Add(this.lCzyFakturyUproszczone, 0, 7);
            this.tlpTableLayoutPanel2.Controls.Add(this.chCzyFakturyUproszczone, 1, 7);
            this.tlpTableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTableLayoutPanel2.Location = new System.Drawing.Point(578, 43);
            this.tlpTableLayoutPanel2.Name = "tlpTableLayoutPanel2";
            this.tlpTableLayoutPanel2.RowCount = 9;
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpTableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTableLayoutPanel2.Size = new System.Drawing.Size(570, 430);
            this.tlpTableLayoutPanel2.TabIndex = 6;
            // 
            // lLokalizacja
            // 
            this.lLokalizacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lLokalizacja.Location = new System.Drawing.Point(202, 3);
            this.lLokalizacja.Name = "lLokalizacja";
            this.lLokalizacja.Size = new System.Drawing.Size(51, 13);
            this.lLokalizacja.TabIndex = 6;
            this.lLokalizacja.Text = "Lokalizacja";
            // 
            // tbLokalizacja
            // 
            this.tbLokalizacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbLokalizacja.CzyAkceptujeWartoscNull = true;
            this.tbLokalizacja.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbLokalizacja.EnterMoveNextControl = true;
            this.tbLokalizacja.KontrolkaEtykiety = null;
            this.tbLokalizacja.Location = new System.Drawing.Point(259, 3);
            this.tbLokalizacja.Name = "tbLokalizacja";
            this.tbLokalizacja.Size = new System.Drawing.Size(250, 20);
            this.tbLokalizacja.TabIndex = 8;
            // 
            // btnSzukaj
            // 
            this.btnSzukaj.Location = new System.Drawing.Point(515, 3);
            this.btnSzukaj.Name = "btnSzukaj";
            this.btnSzukaj.Size = new System.Drawing.Size(23, 19);
            this.btnSzukaj.TabIndex = 9;
            this.btnSzukaj.Text = "...";
            this.btnSzukaj.Click += new System.EventHandler(this.btnSzukaj_Click);
            // 
            // lRodzajPliku
            // 
            this.lRodzajPliku.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lRodzajPliku.Appearance.Options.UseTextOptions = true;
            this.lRodzajPliku.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lRodzajPliku.Location = new System.Drawing.Point(196, 53);
            this.lRodzajPliku.Name = "lRodzajPliku";
            this.lRodzajPliku.Size = new System.Drawing.Size(57, 13);
            this.lRodzajPliku.TabIndex = 1;
            this.lRodzajPliku.Text = "Rodzaj pliku";
            // 
            // lKodUrzedu
            // 
            this.lKodUrzedu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lKodUrzedu.Appearance.Options.UseTextOptions = true;
            this.lKodUrzedu.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lKodUrzedu.Location = new System.Drawing.Point(199, 28);
            this.lKodUrzedu.Name = "lKodUrzedu";
            this.lKodUrzedu.Size = new System.Drawing.Size(54, 13);
            this.lKodUrzedu.TabIndex = 7;
            this.lKodUrzedu.Text = "Kod urzędu";
            // 
            // tbKodUrzedu
            // 
            this.tbKodUrzedu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbKodUrzedu.CzyAkceptujeWartoscNull = true;
            this.tbKodUrzedu.CzyDomyslniePrzechodzicNaEnter = true;
            this.tbKodUrzedu.EnterMoveNextControl = true;
            this.tbKodUrzedu.KontrolkaEtykiety = null;
            this.tbKodUrzedu.Location = new System.Drawing.Point(259, 28);
            this.tbKodUrzedu.Name = "tbKodUrzedu";
            this.tbKodUrzedu.Size = new System.Drawing.Size(250, 20);
            this.tbKodUrzedu.TabIndex = 10;
            // 
            // cbRodzajPliku
            // 
            this.cbRodzajPliku.CzyAkceptujeWartoscNull = true;
            this.cbRodzajPliku.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbRodzajPliku.EditValue = 0;
            this.cbRodzajPliku.EnterMoveNextControl = true;
            this.cbRodzajPliku.KontrolkaEtykiety = null;
            this.cbRodzajPliku.Location = new System.Drawing.Point(259, 53);
            this.cbRodzajPliku.Name = "cbRodzajPliku";
            this.cbRodzajPliku.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cbRodzajPliku.Properties.NullText = "---";
            this.cbRodzajPliku.Size = new System.Drawing.Size(250, 20);
            this.cbRodzajPliku.SzerokoscPola = 0;
            this.cbRodzajPliku.TabIndex = 11;
            this.cbRodzajPliku.Wartosc = 0;
            this.cbRodzajPliku.EditValueChanged += new System.EventHandler(this.cbRodzajPliku_EditValueChanged);
            // 
            // lCelZlozenia
            // 
            this.lCelZlozenia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lCelZlozenia.Appearance.Options.UseTextOptions = true;
            this.lCelZlozenia.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lCelZlozenia.Location = new System.Drawing.Point(196, 78);
            this.lCelZlozenia.Name = "lCelZlozenia";
            this.lCelZlozenia.Size = new System.Drawing.Size(57, 13);
            this.lCelZlozenia.TabIndex = 12;
            this.lCelZlozenia.Text = "Cel złożenia";
            // 
            // cbCelZlozenia
            // 
            this.cbCelZlozenia.CzyAkceptujeWartoscNull = true;
            this.cbCelZlozenia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbCelZlozenia.EditValue = 0;
            this.cbCelZlozenia.EnterMoveNextControl = true;
            this.cbCelZlozenia.KontrolkaEtykiety = null;
            this.cbCelZlozenia.Location = new System.Drawing.Point(259, 78);
            this.cbCelZlozenia.Name = "cbCelZlozenia";
            this.cbCelZlozenia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)});
            this.cbCelZlozenia.Properties.NullText = "---";
            this.cbCelZlozenia.Size = new System.Drawing.Size(250, 20);
            this.cbCelZlozenia.SzerokoscPola = 0;
            this.cbCelZlozenia.TabIndex = 14;
            this.cbCelZlozenia.Wartosc = 0;
            this.cbCelZlozenia.EditValueChanged += new System.EventHandler(this.cbCelZlozenia_EditValueChanged);
            // 
            // lNrKorekty
            // 
            this.lNrKorekty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lNrKorekty.Appearance.Options.UseTextOptions = true;
            this.lNrKorekty.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lNrKorekty.Location = new System.Drawing.Point(166, 103);
            this.lNrKorekty.Name = "lNrKorekty";
            this.lNrKorekty.Size = new System.Drawing.Size(87, 13);
            this.lNrKorekty.TabIndex = 15;
            this.lNrKorekty.Text = "Kolejny nr korekty";
            // 
            // numNrKorekty
            // 
            this.numNrKorekty.CzyAkceptujeWartoscNull = true;
            this.numNrKorekty.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNrKorekty.EnterMoveNextControl = true;
            this.numNrKorekty.KontrolkaEtykiety = null;
            this.numNrKorekty.Location = new System.Drawing.Point(259, 103);
            this.numNrKorekty.Name = "numNrKorekty";
            this.numNrKorekty.Obiekt = null;
            this.numNrKorekty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numNrKorekty.Properties.DisplayFormat.FormatString = "n0";
            this.numNrKorekty.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numNrKorekty.Properties.EditFormat.FormatString = "n0";
            this.numNrKorekty.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.numNrKorekty.Properties.IsFloatValue = false;
            this.numNrKorekty.Properties.MaxLength = 1;
            this.numNrKorekty.Properties.MaxValue = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.numNrKorekty.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numNrKorekty.Size = new System.Drawing.Size(100, 20);
            this.numNrKorekty.TabIndex = 16;
            // 
            // lCzyFakturyFizyczni
            // 
            this.lCzyFakturyFizyczni.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lCzyFakturyFizyczni.Appearance.Options.UseTextOptions = true;
            this.lCzyFakturyFizyczni.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lCzyFakturyFizyczni.Location = new System.Drawing.Point(41, 153);
            this.lCzyFakturyFizyczni.Name = "lCzyFakturyFizyczni";
            this.lCzyFakturyFizyczni.Size = new System.Drawing.Size(212, 13);
            this.lCzyFakturyFizyczni.TabIndex = 17;
            this.lCzyFakturyFizyczni.Text = "Czy osobno faktury VAT dla osób fizycznych";
            // 
            // chCzyFakturyFizyczni
            // 
            this.chCzyFakturyFizyczni.CzyAkceptujeWartoscNull = true;
            this.chCzyFakturyFizyczni.EnterMoveNextControl = true;
            this.chCzyFakturyFizyczni.KontrolkaEtykiety = null;
            this.chCzyFakturyFizyczni.Location = new System.Drawing.Point(259, 153);
            this.chCzyFakturyFizyczni.Name = "chCzyFakturyFizyczni";
            this.chCzyFakturyFizyczni.Properties.Caption = "";
            this.chCzyFakturyFizyczni.Size = new System.Drawing.Size(75, 19);
            this.chCzyFakturyFizyczni.TabIndex = 18;
            // 
            // lCzyWgDatSprzedazy
            // 
            this.lCzyWgDatSprzedazy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lCzyWgDatSprzedazy.Appearance.Options.UseTextOptions = true;
            this.lCzyWgDatSprzedazy.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lCzyWgDatSprzedazy.Location = new System.Drawing.Point(147, 128);
            this.lCzyWgDatSprzedazy.Name = "lCzyWgDatSprzedazy";
            this.lCzyWgDatSprzedazy.Size = new System.Drawing.Size(106, 13);
            this.lCzyWgDatSprzedazy.TabIndex = 19;
            this.lCzyWgDatSprzedazy.Text = "Czy wg dat sprzedaży";
            // 
            // chCzyWgDatSprzedazy
            // 
            this.chCzyWgDatSprzedazy.CzyAkceptujeWartoscNull = true;
            this.chCzyWgDatSprzedazy.EditValue = true;
            this.chCzyWgDatSprzedazy.EnterMoveNextControl = true;
            this.chCzyWgDatSprzedazy.KontrolkaEtykiety = null;
            this.chCzyWgDatSprzedazy.Location = new System.Drawing.Point(259, 128);
            this.chCzyWgDatSprzedazy.Name = "chCzyWgDatSprzedazy";
            this.chCzyWgDatSprzedazy.Properties.Caption = "";
            this.chCzyWgDatSprzedazy.Size = new System.Drawing.Size(75, 19);
            this.chCzyWgDatSprzedazy.TabIndex = 20;
            // 
            // lCzyFakturyUproszczone
            // 
            this.lCzyFakturyUproszczone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lCzyFakturyUproszczone.Appearance.Options.UseTextOptions = true;
            this.lCzyFakturyUproszczone.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.lCzyFakturyUproszczone.Location = new System.Drawing.Point(69, 178);
            this.lCzyFakturyUproszczone.Name = "lCzyFakturyUproszczone";
            this.lCzyFakturyUproszczone.Size = new System.Drawing.Size(184, 13);
            this.lCzyFakturyUproszczone.TabIndex = 21;
            this.lCzyFakturyUproszczone.Text = "Czy osobno faktury VAT uproszczone?";
            // 
            // chCzyFakturyUproszczone
            // 
            this.chCzyFakturyUproszczone.CzyAkceptujeWartoscNull = true;
            this.chCzyFakturyUproszczone.EditValue = true;
            this.chCzyFakturyUproszczone.EnterMoveNextControl = true;
            this.chCzyFakturyUproszczone.KontrolkaEtykiety = null;
            this.chCzyFakturyUproszczone.Location = new System.Drawing.Point(259, 178);
            this.chCzyFakturyUproszczone.Name = "chCzyFakturyUproszczone";
            this.chCzyFakturyUproszczone.Properties.Caption = "";
            this.chCzyFakturyUproszczone.Size = new System.Drawing.Size(75, 19);
            this.chCzyFakturyUproszczone.TabIndex = 22;
            // 
            // FrmJednolityPlikKontrolny
            // 
            this.ClientSize = new System.Drawing.Size(1151, 557);
            this.Controls.Add(this.tlpTableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmJednolityPlikKontrolny";
            this.tlpTableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panPanel1)).EndInit();
            this.panPanel1.ResumeLayout(false);
            this.panPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progresPobieraniaDanych.Properties)).EndInit();
            this.tlpTableLayoutPanel2.ResumeLayout(false);
            this.tlpTableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbLokalizacja.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbKodUrzedu.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbRodzajPliku.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbCelZlozenia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numNrKorekty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyFakturyFizyczni.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyWgDatSprzedazy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chCzyFakturyUproszczone.Properties)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion
    }
} 
