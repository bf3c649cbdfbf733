namespace Aplikacja
{
    public partial class FrmKDSParametry
    {
        /// <summary>
        /// Designer zmienna używana do zarządzania kontrolkami.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tlpMain;
        private System.Windows.Forms.NumericUpDown numCzasAlertu;
        private System.Windows.Forms.Label lDwustanowy;
        private System.Windows.Forms.CheckBox chDwustanowy;
        private System.Windows.Forms.Label lTick;
        private System.Windows.Forms.NumericUpDown numTick;
        private System.Windows.Forms.Label lUkryjDomyslneZestawu;
        private System.Windows.Forms.Label lSSGNr;
        private System.Windows.Forms.NumericUpDown numSSGNr;
        private System.Windows.Forms.Label lMalyZnak;
        private System.Windows.Forms.NumericUpDown numMalyZnak;
        private System.Windows.Forms.Label lSredniZnak;
        private System.Windows.Forms.NumericUpDown numSredniZnak;
        private System.Windows.Forms.Label lRodzajKDS;
        private System.Windows.Forms.Label lDuzyZnak;
        private System.Windows.Forms.NumericUpDown numDuzyZnak;
        private System.Windows.Forms.Label lSortowanie;
        private System.Windows.Forms.CheckBox chUkryjDomyslneZestawu;
        private System.Windows.Forms.ComboBox cbSortowanie;
        private System.Windows.Forms.ComboBox cbRodzajKDS;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lCzasAlertu;
        private System.Windows.Forms.Label lPSZNazwa;
        private System.Windows.Forms.TextBox tbPSZNazwa;
        private System.Windows.Forms.Label lSortowanieDSR;
        private System.Windows.Forms.ComboBox cbSortowanieDSR;
        private System.Windows.Forms.Label lCzyUkrycSzczegoloweInformacjeNaglowka;
        private System.Windows.Forms.CheckBox chUkryjSzczegoloweInformacjeNaglowka;
        private System.Windows.Forms.Label lPokazujCzasKtoryUplynal;
        private System.Windows.Forms.CheckBox chPokazujCzasKtoryUplynal;
        private System.Windows.Forms.NumericUpDown numSredniCzasRealizacjiMinuty;
        private System.Windows.Forms.Label lSredniCzasRealizacjiMinuty;
        private System.Windows.Forms.Label lSredniCzasRealizacjiRachunki;
        private System.Windows.Forms.NumericUpDown numSredniCzasRealizacjiRachunki;
        private System.Windows.Forms.Label lKolor2;
        private System.Windows.Forms.Label lKolor3;
        private System.Windows.Forms.NumericUpDown numKolor2;
        private System.Windows.Forms.NumericUpDown numKolor3;
        private System.Windows.Forms.Button btnKolor3;
        private System.Windows.Forms.Button btnKolor2;
        private System.Windows.Forms.Button btnKolor1;
        private System.Windows.Forms.Label lKolor1;
        private System.Windows.Forms.Label lZnakSzczegolow;
        private System.Windows.Forms.NumericUpDown numZnakSzczegolow;
        private System.Windows.Forms.Label lZnakNaglowka;
        private System.Windows.Forms.NumericUpDown numZnakNaglowka;
        private System.Windows.Forms.Label lZnakSubNaglowka;
        private System.Windows.Forms.NumericUpDown numZnakSubNaglowka;

        /// <summary>
        /// Zwalnia używane zasoby.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        #region Windows Form Designer generated code

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKDSParametry));
            this.lCzasAlertu = new System.Windows.Forms.Label();
            this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
            this.btnKolor3 = new System.Windows.Forms.Button();
            this.btnKolor2 = new System.Windows.Forms.Button();
            this.btnKolor1 = new System.Windows.Forms.Button();
            this.numSredniCzasRealizacjiMinuty = new System.Windows.Forms.NumericUpDown();
            this.lSredniCzasRealizacjiMinuty = new System.Windows.Forms.Label();
            this.cbRodzajKDS = new System.Windows.Forms.ComboBox();
            this.lRodzajKDS = new System.Windows.Forms.Label();
            this.lDwustanowy = new System.Windows.Forms.Label();
            this.chDwustanowy = new System.Windows.Forms.CheckBox();
            this.chUkryjDomyslneZestawu = new System.Windows.Forms.CheckBox();
            this.lUkryjDomyslneZestawu = new System.Windows.Forms.Label();
            this.lMalyZnak = new System.Windows.Forms.Label();
            this.numMalyZnak = new System.Windows.Forms.NumericUpDown();
            this.lSredniZnak = new System.Windows.Forms.Label();
            this.numSredniZnak = new System.Windows.Forms.NumericUpDown();
            this.numTick = new System.Windows.Forms.NumericUpDown();
            this.lTick = new System.Windows.Forms.Label();
            this.numCzasAlertu = new System.Windows.Forms.NumericUpDown();
            this.lSSGNr = new System.Windows.Forms.Label();
            this.numSSGNr = new System.Windows.Forms.NumericUpDown();
            this.lPSZNazwa = new System.Windows.Forms.Label();
            this.tbPSZNazwa = new System.Windows.Forms.TextBox();
            this.lCzyUkrycSzczegoloweInformacjeNaglowka = new System.Windows.Forms.Label();
            this.chUkryjSzczegoloweInformacjeNaglowka = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lSredniCzasRealizacjiRachunki = new System.Windows.Forms.Label();
            this.numSredniCzasRealizacjiRachunki = new System.Windows.Forms.NumericUpDown();
            this.lKolor2 = new System.Windows.Forms.Label();
            this.lKolor3 = new System.Windows.Forms.Label();
            this.lKolor1 = new System.Windows.Forms.Label();
            this.numKolor2 = new System.Windows.Forms.NumericUpDown();
            this.numKolor3 = new System.Windows.Forms.NumericUpDown();
            this.lDuzyZnak = new System.Windows.Forms.Label();
            this.numDuzyZnak = new System.Windows.Forms.NumericUpDown();
            this.lZnakSzczegolow = new System.Windows.Forms.Label();
            this.numZnakSzczegolow = new System.Windows.Forms.NumericUpDown();
            this.lZnakNaglowka = new System.Windows.Forms.Label();
            this.numZnakNaglowka = new System.Windows.Forms.NumericUpDown();
            this.lPokazujCzasKtoryUplynal = new System.Windows.Forms.Label();
            this.chPokazujCzasKtoryUplynal = new System.Windows.Forms.CheckBox();
            this.cbSortowanie = new System.Windows.Forms.ComboBox();
            this.lSortowanie = new System.Windows.Forms.Label();
            this.cbSortowanieDSR = new System.Windows.Forms.ComboBox();
            this.lSortowanieDSR = new System.Windows.Forms.Label();
            this.lZnakSubNaglowka = new System.Windows.Forms.Label();
            this.numZnakSubNaglowka = new System.Windows.Forms.NumericUpDown();
            this.tlpMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSredniCzasRealizacjiMinuty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMalyZnak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSredniZnak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTick)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzasAlertu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSSGNr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSredniCzasRealizacjiRachunki)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKolor2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKolor3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuzyZnak)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZnakSzczegolow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZnakNaglowka)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZnakSubNaglowka)).BeginInit();
            this.SuspendLayout();
            // 
            // lCzasAlertu
            // 
            this.lCzasAlertu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lCzasAlertu.Location = new System.Drawing.Point(3, 120);
            this.lCzasAlertu.Name = "lCzasAlertu";
            this.lCzasAlertu.Size = new System.Drawing.Size(408, 24);
            this.lCzasAlertu.TabIndex = 8;
            this.lCzasAlertu.Text = "Jak długo prezentowana jest informacja o nowym zdarzeniu [s]";
            this.lCzasAlertu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 5;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tlpMain.Controls.Add(this.btnKolor3, 1, 21);
            this.tlpMain.Controls.Add(this.btnKolor2, 1, 20);
            this.tlpMain.Controls.Add(this.btnKolor1, 1, 19);
            this.tlpMain.Controls.Add(this.numSredniCzasRealizacjiMinuty, 1, 17);
            this.tlpMain.Controls.Add(this.lSredniCzasRealizacjiMinuty, 0, 17);
            this.tlpMain.Controls.Add(this.cbRodzajKDS, 1, 0);
            this.tlpMain.Controls.Add(this.lRodzajKDS, 0, 0);
            this.tlpMain.Controls.Add(this.lDwustanowy, 0, 1);
            this.tlpMain.Controls.Add(this.chDwustanowy, 1, 1);
            this.tlpMain.Controls.Add(this.chUkryjDomyslneZestawu, 1, 6);
            this.tlpMain.Controls.Add(this.lUkryjDomyslneZestawu, 0, 6);
            this.tlpMain.Controls.Add(this.lMalyZnak, 0, 8);
            this.tlpMain.Controls.Add(this.numMalyZnak, 1, 8);
            this.tlpMain.Controls.Add(this.lSredniZnak, 0, 9);
            this.tlpMain.Controls.Add(this.numSredniZnak, 1, 9);
            this.tlpMain.Controls.Add(this.numTick, 1, 4);
            this.tlpMain.Controls.Add(this.lTick, 0, 4);
            this.tlpMain.Controls.Add(this.lCzasAlertu, 0, 5);
            this.tlpMain.Controls.Add(this.numCzasAlertu, 1, 5);
            this.tlpMain.Controls.Add(this.lSSGNr, 0, 2);
            this.tlpMain.Controls.Add(this.numSSGNr, 1, 2);
            this.tlpMain.Controls.Add(this.lPSZNazwa, 0, 3);
            this.tlpMain.Controls.Add(this.tbPSZNazwa, 1, 3);
            this.tlpMain.Controls.Add(this.lCzyUkrycSzczegoloweInformacjeNaglowka, 0, 7);
            this.tlpMain.Controls.Add(this.chUkryjSzczegoloweInformacjeNaglowka, 1, 7);
            this.tlpMain.Controls.Add(this.btnSave, 1, 22);
            this.tlpMain.Controls.Add(this.btnCancel, 3, 22);
            this.tlpMain.Controls.Add(this.lSredniCzasRealizacjiRachunki, 0, 18);
            this.tlpMain.Controls.Add(this.numSredniCzasRealizacjiRachunki, 1, 18);
            this.tlpMain.Controls.Add(this.lKolor2, 0, 20);
            this.tlpMain.Controls.Add(this.lKolor3, 0, 21);
            this.tlpMain.Controls.Add(this.lKolor1, 0, 19);
            this.tlpMain.Controls.Add(this.numKolor2, 3, 20);
            this.tlpMain.Controls.Add(this.numKolor3, 3, 21);
            this.tlpMain.Controls.Add(this.lDuzyZnak, 0, 10);
            this.tlpMain.Controls.Add(this.numDuzyZnak, 1, 10);
            this.tlpMain.Controls.Add(this.lZnakSzczegolow, 0, 11);
            this.tlpMain.Controls.Add(this.numZnakSzczegolow, 1, 11);
            this.tlpMain.Controls.Add(this.lZnakNaglowka, 0, 12);
            this.tlpMain.Controls.Add(this.numZnakNaglowka, 1, 12);
            this.tlpMain.Controls.Add(this.lPokazujCzasKtoryUplynal, 0, 16);
            this.tlpMain.Controls.Add(this.chPokazujCzasKtoryUplynal, 1, 16);
            this.tlpMain.Controls.Add(this.cbSortowanie, 1, 15);
            this.tlpMain.Controls.Add(this.lSortowanie, 0, 15);
            this.tlpMain.Controls.Add(this.cbSortowanieDSR, 1, 14);
            this.tlpMain.Controls.Add(this.lSortowanieDSR, 0, 14);
            this.tlpMain.Controls.Add(this.lZnakSubNaglowka, 0, 13);
            this.tlpMain.Controls.Add(this.numZnakSubNaglowka, 1, 13);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 23;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpMain.Size = new System.Drawing.Size(691, 557);
            this.tlpMain.TabIndex = 6;
            // 
            // btnKolor3
            // 
            this.btnKolor3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKolor3.BackColor = System.Drawing.Color.Red;
            this.tlpMain.SetColumnSpan(this.btnKolor3, 2);
            this.btnKolor3.Location = new System.Drawing.Point(415, 505);
            this.btnKolor3.Margin = new System.Windows.Forms.Padding(1);
            this.btnKolor3.Name = "btnKolor3";
            this.btnKolor3.Size = new System.Drawing.Size(136, 22);
            this.btnKolor3.TabIndex = 39;
            this.btnKolor3.Text = "...";
            this.btnKolor3.UseVisualStyleBackColor = false;
            this.btnKolor3.Click += new System.EventHandler(this.btnKolor_Click);
            // 
            // btnKolor2
            // 
            this.btnKolor2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKolor2.BackColor = System.Drawing.Color.Orange;
            this.tlpMain.SetColumnSpan(this.btnKolor2, 2);
            this.btnKolor2.Location = new System.Drawing.Point(415, 481);
            this.btnKolor2.Margin = new System.Windows.Forms.Padding(1);
            this.btnKolor2.Name = "btnKolor2";
            this.btnKolor2.Size = new System.Drawing.Size(136, 22);
            this.btnKolor2.TabIndex = 38;
            this.btnKolor2.Text = "...";
            this.btnKolor2.UseVisualStyleBackColor = false;
            this.btnKolor2.Click += new System.EventHandler(this.btnKolor_Click);
            // 
            // btnKolor1
            // 
            this.btnKolor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btnKolor1.BackColor = System.Drawing.Color.Green;
            this.tlpMain.SetColumnSpan(this.btnKolor1, 2);
            this.btnKolor1.Location = new System.Drawing.Point(415, 457);
            this.btnKolor1.Margin = new System.Windows.Forms.Padding(1);
            this.btnKolor1.Name = "btnKolor1";
            this.btnKolor1.Size = new System.Drawing.Size(136, 22);
            this.btnKolor1.TabIndex = 37;
            this.btnKolor1.Text = "...";
            this.btnKolor1.UseVisualStyleBackColor = false;
            this.btnKolor1.Click += new System.EventHandler(this.btnKolor_Click);
            // 
            // numSredniCzasRealizacjiMinuty
            // 
            this.numSredniCzasRealizacjiMinuty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numSredniCzasRealizacjiMinuty.Location = new System.Drawing.Point(417, 411);
            this.numSredniCzasRealizacjiMinuty.Maximum = new decimal(new int[] {
            1800,
            0,
            0,
            0});
            this.numSredniCzasRealizacjiMinuty.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSredniCzasRealizacjiMinuty.Name = "numSredniCzasRealizacjiMinuty";
            this.numSredniCzasRealizacjiMinuty.Size = new System.Drawing.Size(63, 20);
            this.numSredniCzasRealizacjiMinuty.TabIndex = 27;
            this.numSredniCzasRealizacjiMinuty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numSredniCzasRealizacjiMinuty.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // lSredniCzasRealizacjiMinuty
            // 
            this.lSredniCzasRealizacjiMinuty.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lSredniCzasRealizacjiMinuty.Location = new System.Drawing.Point(3, 408);
            this.lSredniCzasRealizacjiMinuty.Name = "lSredniCzasRealizacjiMinuty";
            this.lSredniCzasRealizacjiMinuty.Size = new System.Drawing.Size(408, 24);
            this.lSredniCzasRealizacjiMinuty.TabIndex = 26;
            this.lSredniCzasRealizacjiMinuty.Text = "Ilość minut dla których obliczany jest średni czas realizacji dla wydawki";
            this.lSredniCzasRealizacjiMinuty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbRodzajKDS
            // 
            this.cbRodzajKDS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbRodzajKDS, 4);
            this.cbRodzajKDS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbRodzajKDS.FormattingEnabled = true;
            this.cbRodzajKDS.Items.AddRange(new object[] {
            "Zwykły",
            "Uproszczony",
            "Summoner",
            "Elementarny"});
            this.cbRodzajKDS.Location = new System.Drawing.Point(417, 3);
            this.cbRodzajKDS.Name = "cbRodzajKDS";
            this.cbRodzajKDS.Size = new System.Drawing.Size(271, 21);
            this.cbRodzajKDS.TabIndex = 1;
            // 
            // lRodzajKDS
            // 
            this.lRodzajKDS.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lRodzajKDS.Location = new System.Drawing.Point(3, 0);
            this.lRodzajKDS.Name = "lRodzajKDS";
            this.lRodzajKDS.Size = new System.Drawing.Size(408, 24);
            this.lRodzajKDS.TabIndex = 0;
            this.lRodzajKDS.Text = "Rodzaj KDS";
            this.lRodzajKDS.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lDwustanowy
            // 
            this.lDwustanowy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lDwustanowy.Location = new System.Drawing.Point(3, 24);
            this.lDwustanowy.Name = "lDwustanowy";
            this.lDwustanowy.Size = new System.Drawing.Size(408, 24);
            this.lDwustanowy.TabIndex = 2;
            this.lDwustanowy.Text = "Czy powiadamianie o marche";
            this.lDwustanowy.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chDwustanowy
            // 
            this.chDwustanowy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chDwustanowy.AutoSize = true;
            this.chDwustanowy.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chDwustanowy.Location = new System.Drawing.Point(417, 27);
            this.chDwustanowy.Name = "chDwustanowy";
            this.chDwustanowy.Size = new System.Drawing.Size(63, 18);
            this.chDwustanowy.TabIndex = 3;
            this.chDwustanowy.UseVisualStyleBackColor = true;
            // 
            // chUkryjDomyslneZestawu
            // 
            this.chUkryjDomyslneZestawu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chUkryjDomyslneZestawu.AutoSize = true;
            this.chUkryjDomyslneZestawu.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chUkryjDomyslneZestawu.Location = new System.Drawing.Point(417, 147);
            this.chUkryjDomyslneZestawu.Name = "chUkryjDomyslneZestawu";
            this.chUkryjDomyslneZestawu.Size = new System.Drawing.Size(63, 18);
            this.chUkryjDomyslneZestawu.TabIndex = 11;
            this.chUkryjDomyslneZestawu.UseVisualStyleBackColor = true;
            // 
            // lUkryjDomyslneZestawu
            // 
            this.lUkryjDomyslneZestawu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lUkryjDomyslneZestawu.Location = new System.Drawing.Point(3, 144);
            this.lUkryjDomyslneZestawu.Name = "lUkryjDomyslneZestawu";
            this.lUkryjDomyslneZestawu.Size = new System.Drawing.Size(408, 24);
            this.lUkryjDomyslneZestawu.TabIndex = 10;
            this.lUkryjDomyslneZestawu.Text = "Czy ukryć domyślne składniki zestawu";
            this.lUkryjDomyslneZestawu.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lMalyZnak
            // 
            this.lMalyZnak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lMalyZnak.Location = new System.Drawing.Point(3, 192);
            this.lMalyZnak.Name = "lMalyZnak";
            this.lMalyZnak.Size = new System.Drawing.Size(408, 24);
            this.lMalyZnak.TabIndex = 14;
            this.lMalyZnak.Text = "Wielkość małego znaku";
            this.lMalyZnak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numMalyZnak
            // 
            this.numMalyZnak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numMalyZnak.DecimalPlaces = 1;
            this.numMalyZnak.Location = new System.Drawing.Point(417, 195);
            this.numMalyZnak.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numMalyZnak.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numMalyZnak.Name = "numMalyZnak";
            this.numMalyZnak.Size = new System.Drawing.Size(63, 20);
            this.numMalyZnak.TabIndex = 15;
            this.numMalyZnak.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numMalyZnak.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // lSredniZnak
            // 
            this.lSredniZnak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lSredniZnak.Location = new System.Drawing.Point(3, 216);
            this.lSredniZnak.Name = "lSredniZnak";
            this.lSredniZnak.Size = new System.Drawing.Size(408, 24);
            this.lSredniZnak.TabIndex = 16;
            this.lSredniZnak.Text = "Wielkość średniego znaku";
            this.lSredniZnak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numSredniZnak
            // 
            this.numSredniZnak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numSredniZnak.DecimalPlaces = 1;
            this.numSredniZnak.Location = new System.Drawing.Point(417, 219);
            this.numSredniZnak.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numSredniZnak.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numSredniZnak.Name = "numSredniZnak";
            this.numSredniZnak.Size = new System.Drawing.Size(63, 20);
            this.numSredniZnak.TabIndex = 17;
            this.numSredniZnak.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numSredniZnak.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // numTick
            // 
            this.numTick.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numTick.Location = new System.Drawing.Point(417, 99);
            this.numTick.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numTick.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numTick.Name = "numTick";
            this.numTick.Size = new System.Drawing.Size(63, 20);
            this.numTick.TabIndex = 7;
            this.numTick.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numTick.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lTick
            // 
            this.lTick.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lTick.Location = new System.Drawing.Point(3, 96);
            this.lTick.Name = "lTick";
            this.lTick.Size = new System.Drawing.Size(408, 24);
            this.lTick.TabIndex = 6;
            this.lTick.Text = "Jak często odczytywać dane z serwera [s]";
            this.lTick.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numCzasAlertu
            // 
            this.numCzasAlertu.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numCzasAlertu.Location = new System.Drawing.Point(417, 123);
            this.numCzasAlertu.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this.numCzasAlertu.Name = "numCzasAlertu";
            this.numCzasAlertu.Size = new System.Drawing.Size(63, 20);
            this.numCzasAlertu.TabIndex = 9;
            this.numCzasAlertu.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numCzasAlertu.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lSSGNr
            // 
            this.lSSGNr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lSSGNr.Location = new System.Drawing.Point(3, 48);
            this.lSSGNr.Name = "lSSGNr";
            this.lSSGNr.Size = new System.Drawing.Size(408, 24);
            this.lSSGNr.TabIndex = 2;
            this.lSSGNr.Text = "Grupa stanowisk sprzedaży z którą współprcuje";
            this.lSSGNr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numSSGNr
            // 
            this.numSSGNr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numSSGNr.Location = new System.Drawing.Point(417, 51);
            this.numSSGNr.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numSSGNr.Name = "numSSGNr";
            this.numSSGNr.Size = new System.Drawing.Size(63, 20);
            this.numSSGNr.TabIndex = 3;
            this.numSSGNr.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lPSZNazwa
            // 
            this.lPSZNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lPSZNazwa.Location = new System.Drawing.Point(3, 72);
            this.lPSZNazwa.Name = "lPSZNazwa";
            this.lPSZNazwa.Size = new System.Drawing.Size(408, 24);
            this.lPSZNazwa.TabIndex = 4;
            this.lPSZNazwa.Text = "Nazwa PSZ, z którym współpracuje";
            this.lPSZNazwa.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tbPSZNazwa
            // 
            this.tbPSZNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.tbPSZNazwa, 4);
            this.tbPSZNazwa.Location = new System.Drawing.Point(417, 75);
            this.tbPSZNazwa.Name = "tbPSZNazwa";
            this.tbPSZNazwa.Size = new System.Drawing.Size(271, 20);
            this.tbPSZNazwa.TabIndex = 5;
            // 
            // lCzyUkrycSzczegoloweInformacjeNaglowka
            // 
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.Location = new System.Drawing.Point(3, 168);
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.Name = "lCzyUkrycSzczegoloweInformacjeNaglowka";
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.Size = new System.Drawing.Size(408, 24);
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.TabIndex = 12;
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.Text = "Czy ukryć szczegółowe informacje nagłówka";
            this.lCzyUkrycSzczegoloweInformacjeNaglowka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chUkryjSzczegoloweInformacjeNaglowka
            // 
            this.chUkryjSzczegoloweInformacjeNaglowka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chUkryjSzczegoloweInformacjeNaglowka.AutoSize = true;
            this.chUkryjSzczegoloweInformacjeNaglowka.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chUkryjSzczegoloweInformacjeNaglowka.Location = new System.Drawing.Point(417, 171);
            this.chUkryjSzczegoloweInformacjeNaglowka.Name = "chUkryjSzczegoloweInformacjeNaglowka";
            this.chUkryjSzczegoloweInformacjeNaglowka.Size = new System.Drawing.Size(63, 18);
            this.chUkryjSzczegoloweInformacjeNaglowka.TabIndex = 13;
            this.chUkryjSzczegoloweInformacjeNaglowka.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnSave, 2);
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Location = new System.Drawing.Point(415, 529);
            this.btnSave.Margin = new System.Windows.Forms.Padding(1);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(136, 27);
            this.btnSave.TabIndex = 34;
            this.btnSave.Text = "Zapisz";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.btnCancel, 2);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(553, 529);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(137, 27);
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "Anuluj";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lSredniCzasRealizacjiRachunki
            // 
            this.lSredniCzasRealizacjiRachunki.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lSredniCzasRealizacjiRachunki.Location = new System.Drawing.Point(3, 432);
            this.lSredniCzasRealizacjiRachunki.Name = "lSredniCzasRealizacjiRachunki";
            this.lSredniCzasRealizacjiRachunki.Size = new System.Drawing.Size(408, 24);
            this.lSredniCzasRealizacjiRachunki.TabIndex = 28;
            this.lSredniCzasRealizacjiRachunki.Text = "Ilość rachunków dla których obliczany jest średni czas realizacji dla wydawki";
            this.lSredniCzasRealizacjiRachunki.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numSredniCzasRealizacjiRachunki
            // 
            this.numSredniCzasRealizacjiRachunki.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numSredniCzasRealizacjiRachunki.Location = new System.Drawing.Point(417, 435);
            this.numSredniCzasRealizacjiRachunki.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSredniCzasRealizacjiRachunki.Name = "numSredniCzasRealizacjiRachunki";
            this.numSredniCzasRealizacjiRachunki.Size = new System.Drawing.Size(63, 20);
            this.numSredniCzasRealizacjiRachunki.TabIndex = 29;
            this.numSredniCzasRealizacjiRachunki.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numSredniCzasRealizacjiRachunki.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // lKolor2
            // 
            this.lKolor2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lKolor2.Location = new System.Drawing.Point(3, 480);
            this.lKolor2.Name = "lKolor2";
            this.lKolor2.Size = new System.Drawing.Size(408, 24);
            this.lKolor2.TabIndex = 30;
            this.lKolor2.Text = "Ustaw kolor 2 gdy czeka minut";
            this.lKolor2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lKolor3
            // 
            this.lKolor3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lKolor3.Location = new System.Drawing.Point(3, 504);
            this.lKolor3.Name = "lKolor3";
            this.lKolor3.Size = new System.Drawing.Size(408, 24);
            this.lKolor3.TabIndex = 32;
            this.lKolor3.Text = "Ustaw kolor 3 gdy czeka minut";
            this.lKolor3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lKolor1
            // 
            this.lKolor1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lKolor1.Location = new System.Drawing.Point(3, 456);
            this.lKolor1.Name = "lKolor1";
            this.lKolor1.Size = new System.Drawing.Size(408, 24);
            this.lKolor1.TabIndex = 36;
            this.lKolor1.Text = "Ustaw kolor 1 dla nowych";
            this.lKolor1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numKolor2
            // 
            this.numKolor2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numKolor2.Location = new System.Drawing.Point(555, 483);
            this.numKolor2.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numKolor2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numKolor2.Name = "numKolor2";
            this.numKolor2.Size = new System.Drawing.Size(63, 20);
            this.numKolor2.TabIndex = 31;
            this.numKolor2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numKolor2.Value = new decimal(new int[] {
            15,
            0,
            0,
            0});
            // 
            // numKolor3
            // 
            this.numKolor3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numKolor3.Location = new System.Drawing.Point(555, 507);
            this.numKolor3.Maximum = new decimal(new int[] {
            1440,
            0,
            0,
            0});
            this.numKolor3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numKolor3.Name = "numKolor3";
            this.numKolor3.Size = new System.Drawing.Size(63, 20);
            this.numKolor3.TabIndex = 33;
            this.numKolor3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numKolor3.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            // 
            // lDuzyZnak
            // 
            this.lDuzyZnak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lDuzyZnak.Location = new System.Drawing.Point(3, 240);
            this.lDuzyZnak.Name = "lDuzyZnak";
            this.lDuzyZnak.Size = new System.Drawing.Size(408, 24);
            this.lDuzyZnak.TabIndex = 18;
            this.lDuzyZnak.Text = "Wielkość dużego znaku";
            this.lDuzyZnak.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numDuzyZnak
            // 
            this.numDuzyZnak.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numDuzyZnak.DecimalPlaces = 1;
            this.numDuzyZnak.Location = new System.Drawing.Point(417, 243);
            this.numDuzyZnak.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numDuzyZnak.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numDuzyZnak.Name = "numDuzyZnak";
            this.numDuzyZnak.Size = new System.Drawing.Size(63, 20);
            this.numDuzyZnak.TabIndex = 19;
            this.numDuzyZnak.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numDuzyZnak.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // lZnakSzczegolow
            // 
            this.lZnakSzczegolow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lZnakSzczegolow.Location = new System.Drawing.Point(3, 264);
            this.lZnakSzczegolow.Name = "lZnakSzczegolow";
            this.lZnakSzczegolow.Size = new System.Drawing.Size(408, 24);
            this.lZnakSzczegolow.TabIndex = 40;
            this.lZnakSzczegolow.Text = "Wielkość znaku szczegółów";
            this.lZnakSzczegolow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numZnakSzczegolow
            // 
            this.numZnakSzczegolow.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numZnakSzczegolow.DecimalPlaces = 1;
            this.numZnakSzczegolow.Location = new System.Drawing.Point(417, 267);
            this.numZnakSzczegolow.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numZnakSzczegolow.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numZnakSzczegolow.Name = "numZnakSzczegolow";
            this.numZnakSzczegolow.Size = new System.Drawing.Size(63, 20);
            this.numZnakSzczegolow.TabIndex = 41;
            this.numZnakSzczegolow.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numZnakSzczegolow.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // lZnakNaglowka
            // 
            this.lZnakNaglowka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lZnakNaglowka.Location = new System.Drawing.Point(3, 288);
            this.lZnakNaglowka.Name = "lZnakNaglowka";
            this.lZnakNaglowka.Size = new System.Drawing.Size(408, 24);
            this.lZnakNaglowka.TabIndex = 42;
            this.lZnakNaglowka.Text = "Wielkość znaku nagłówka";
            this.lZnakNaglowka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numZnakNaglowka
            // 
            this.numZnakNaglowka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numZnakNaglowka.DecimalPlaces = 1;
            this.numZnakNaglowka.Location = new System.Drawing.Point(417, 291);
            this.numZnakNaglowka.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numZnakNaglowka.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numZnakNaglowka.Name = "numZnakNaglowka";
            this.numZnakNaglowka.Size = new System.Drawing.Size(63, 20);
            this.numZnakNaglowka.TabIndex = 43;
            this.numZnakNaglowka.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numZnakNaglowka.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // lPokazujCzasKtoryUplynal
            // 
            this.lPokazujCzasKtoryUplynal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lPokazujCzasKtoryUplynal.Location = new System.Drawing.Point(3, 384);
            this.lPokazujCzasKtoryUplynal.Name = "lPokazujCzasKtoryUplynal";
            this.lPokazujCzasKtoryUplynal.Size = new System.Drawing.Size(408, 24);
            this.lPokazujCzasKtoryUplynal.TabIndex = 24;
            this.lPokazujCzasKtoryUplynal.Text = "Pokazuj czas, który upłynął";
            this.lPokazujCzasKtoryUplynal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // chPokazujCzasKtoryUplynal
            // 
            this.chPokazujCzasKtoryUplynal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.chPokazujCzasKtoryUplynal.AutoSize = true;
            this.chPokazujCzasKtoryUplynal.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chPokazujCzasKtoryUplynal.Location = new System.Drawing.Point(417, 387);
            this.chPokazujCzasKtoryUplynal.Name = "chPokazujCzasKtoryUplynal";
            this.chPokazujCzasKtoryUplynal.Size = new System.Drawing.Size(63, 18);
            this.chPokazujCzasKtoryUplynal.TabIndex = 25;
            this.chPokazujCzasKtoryUplynal.UseVisualStyleBackColor = true;
            // 
            // cbSortowanie
            // 
            this.cbSortowanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbSortowanie, 4);
            this.cbSortowanie.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSortowanie.FormattingEnabled = true;
            this.cbSortowanie.Items.AddRange(new object[] {
            "Kolejność podawania, Nr pozycji",
            "Najdroższe, Kolejność podawania, Nr pozycji",
            "Czas wykonania, Kolejność podawania, Nr pozycji"});
            this.cbSortowanie.Location = new System.Drawing.Point(417, 363);
            this.cbSortowanie.Name = "cbSortowanie";
            this.cbSortowanie.Size = new System.Drawing.Size(271, 21);
            this.cbSortowanie.TabIndex = 23;
            // 
            // lSortowanie
            // 
            this.lSortowanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lSortowanie.Location = new System.Drawing.Point(3, 360);
            this.lSortowanie.Name = "lSortowanie";
            this.lSortowanie.Size = new System.Drawing.Size(408, 24);
            this.lSortowanie.TabIndex = 22;
            this.lSortowanie.Text = "Sortowanie pozycji na rachunkach";
            this.lSortowanie.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // cbSortowanieDSR
            // 
            this.cbSortowanieDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpMain.SetColumnSpan(this.cbSortowanieDSR, 4);
            this.cbSortowanieDSR.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSortowanieDSR.FormattingEnabled = true;
            this.cbSortowanieDSR.Items.AddRange(new object[] {
            "Kolejność podawania, Nr pozycji",
            "Najdroższe, Kolejność podawania, Nr pozycji",
            "Czas wykonania, Kolejność podawania, Nr pozycji"});
            this.cbSortowanieDSR.Location = new System.Drawing.Point(417, 339);
            this.cbSortowanieDSR.Name = "cbSortowanieDSR";
            this.cbSortowanieDSR.Size = new System.Drawing.Size(271, 21);
            this.cbSortowanieDSR.TabIndex = 21;
            // 
            // lSortowanieDSR
            // 
            this.lSortowanieDSR.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lSortowanieDSR.Location = new System.Drawing.Point(3, 336);
            this.lSortowanieDSR.Name = "lSortowanieDSR";
            this.lSortowanieDSR.Size = new System.Drawing.Size(408, 24);
            this.lSortowanieDSR.TabIndex = 20;
            this.lSortowanieDSR.Text = "Sortowanie rachunków";
            this.lSortowanieDSR.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lZnakSubNaglowka
            // 
            this.lZnakSubNaglowka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lZnakSubNaglowka.Location = new System.Drawing.Point(3, 312);
            this.lZnakSubNaglowka.Name = "lZnakSubNaglowka";
            this.lZnakSubNaglowka.Size = new System.Drawing.Size(408, 24);
            this.lZnakSubNaglowka.TabIndex = 44;
            this.lZnakSubNaglowka.Text = "Wielkość znaku subnagłówka";
            this.lZnakSubNaglowka.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numZnakSubNaglowka
            // 
            this.numZnakSubNaglowka.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.numZnakSubNaglowka.DecimalPlaces = 1;
            this.numZnakSubNaglowka.Location = new System.Drawing.Point(417, 315);
            this.numZnakSubNaglowka.Maximum = new decimal(new int[] {
            40,
            0,
            0,
            0});
            this.numZnakSubNaglowka.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numZnakSubNaglowka.Name = "numZnakSubNaglowka";
            this.numZnakSubNaglowka.Size = new System.Drawing.Size(63, 20);
            this.numZnakSubNaglowka.TabIndex = 45;
            this.numZnakSubNaglowka.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numZnakSubNaglowka.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            // 
            // FrmKDSParametry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(691, 557);
            this.Controls.Add(this.tlpMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmKDSParametry";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry";
            this.Load += new System.EventHandler(this.FrmKDSParametry_Load);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSredniCzasRealizacjiMinuty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMalyZnak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSredniZnak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTick)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCzasAlertu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSSGNr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSredniCzasRealizacjiRachunki)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKolor2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numKolor3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDuzyZnak)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZnakSzczegolow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZnakNaglowka)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numZnakSubNaglowka)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
