// DaneDoKas: what is programmed onto a cash register (goods, groups, cashiers, payment forms, extra barcodes),
// as ECRAbstrakcyjna.PobierzDaneDoProgramowaniaKasy reads it from the database (SqlKomendy.DaneDoProgramowaniaKasy).
namespace Aplikacja.DataSety {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class DaneDoKas : global::System.Data.DataSet {

        private TowaryDataTable tableTowary;

        private GrupyDataTable tableGrupy;

        private KelnerzyDataTable tableKelnerzy;

        private FormyPlatnosciDataTable tableFormyPlatnosci;

        private DodatkoweEANDataTable tableDodatkoweEAN;

        public DaneDoKas() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TowaryDataTable Towary {
            get {
                return this.tableTowary;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public GrupyDataTable Grupy {
            get {
                return this.tableGrupy;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public KelnerzyDataTable Kelnerzy {
            get {
                return this.tableKelnerzy;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FormyPlatnosciDataTable FormyPlatnosci {
            get {
                return this.tableFormyPlatnosci;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DodatkoweEANDataTable DodatkoweEAN {
            get {
                return this.tableDodatkoweEAN;
            }
        }

        public override global::System.Data.DataSet Clone() {
            DaneDoKas cln = ((DaneDoKas)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableTowary = ((TowaryDataTable)(base.Tables["Towary"]));
            if ((this.tableTowary != null)) {
                this.tableTowary.InitVars();
            }
            this.tableGrupy = ((GrupyDataTable)(base.Tables["Grupy"]));
            if ((this.tableGrupy != null)) {
                this.tableGrupy.InitVars();
            }
            this.tableKelnerzy = ((KelnerzyDataTable)(base.Tables["Kelnerzy"]));
            if ((this.tableKelnerzy != null)) {
                this.tableKelnerzy.InitVars();
            }
            this.tableFormyPlatnosci = ((FormyPlatnosciDataTable)(base.Tables["FormyPlatnosci"]));
            if ((this.tableFormyPlatnosci != null)) {
                this.tableFormyPlatnosci.InitVars();
            }
            this.tableDodatkoweEAN = ((DodatkoweEANDataTable)(base.Tables["DodatkoweEAN"]));
            if ((this.tableDodatkoweEAN != null)) {
                this.tableDodatkoweEAN.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DaneDoKas";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DaneDoKas.xsd";
            this.EnforceConstraints = true;
            this.tableTowary = new TowaryDataTable();
            base.Tables.Add(this.tableTowary);
            this.tableGrupy = new GrupyDataTable();
            base.Tables.Add(this.tableGrupy);
            this.tableKelnerzy = new KelnerzyDataTable();
            base.Tables.Add(this.tableKelnerzy);
            this.tableFormyPlatnosci = new FormyPlatnosciDataTable();
            base.Tables.Add(this.tableFormyPlatnosci);
            this.tableDodatkoweEAN = new DodatkoweEANDataTable();
            base.Tables.Add(this.tableDodatkoweEAN);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TowaryDataTable : global::System.Data.TypedTableBase<TowaryRow> {

            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn columnNumer;

            private global::System.Data.DataColumn columnNazwa;

            private global::System.Data.DataColumn columnKodPaskowy;

            private global::System.Data.DataColumn columnCenaSprzedazy;

            private global::System.Data.DataColumn columnStawkaVAT;

            private global::System.Data.DataColumn columnNumerGrupy;

            private global::System.Data.DataColumn columnNumerKlawisza;

            private global::System.Data.DataColumn columnJM;

            private global::System.Data.DataColumn columnPrecyzjaSprzedazy;

            private global::System.Data.DataColumn columnRodzajOperacji;

            private global::System.Data.DataColumn columnCzyOpakowanie;

            private global::System.Data.DataColumn columnCzyCenaOtwarta;

            private global::System.Data.DataColumn columnCzySprzedazUlamkow;

            private global::System.Data.DataColumn columnCzyZmianaCeny;

            private global::System.Data.DataColumn columnCzyWazony;

            public TowaryDataTable() {
                this.TableName = "Towary";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            public global::System.Data.DataColumn NumerColumn {
                get {
                    return this.columnNumer;
                }
            }

            public global::System.Data.DataColumn NazwaColumn {
                get {
                    return this.columnNazwa;
                }
            }

            public global::System.Data.DataColumn KodPaskowyColumn {
                get {
                    return this.columnKodPaskowy;
                }
            }

            public global::System.Data.DataColumn CenaSprzedazyColumn {
                get {
                    return this.columnCenaSprzedazy;
                }
            }

            public global::System.Data.DataColumn StawkaVATColumn {
                get {
                    return this.columnStawkaVAT;
                }
            }

            public global::System.Data.DataColumn NumerGrupyColumn {
                get {
                    return this.columnNumerGrupy;
                }
            }

            public global::System.Data.DataColumn NumerKlawiszaColumn {
                get {
                    return this.columnNumerKlawisza;
                }
            }

            public global::System.Data.DataColumn JMColumn {
                get {
                    return this.columnJM;
                }
            }

            public global::System.Data.DataColumn PrecyzjaSprzedazyColumn {
                get {
                    return this.columnPrecyzjaSprzedazy;
                }
            }

            public global::System.Data.DataColumn RodzajOperacjiColumn {
                get {
                    return this.columnRodzajOperacji;
                }
            }

            public global::System.Data.DataColumn CzyOpakowanieColumn {
                get {
                    return this.columnCzyOpakowanie;
                }
            }

            public global::System.Data.DataColumn CzyCenaOtwartaColumn {
                get {
                    return this.columnCzyCenaOtwarta;
                }
            }

            public global::System.Data.DataColumn CzySprzedazUlamkowColumn {
                get {
                    return this.columnCzySprzedazUlamkow;
                }
            }

            public global::System.Data.DataColumn CzyZmianaCenyColumn {
                get {
                    return this.columnCzyZmianaCeny;
                }
            }

            public global::System.Data.DataColumn CzyWazonyColumn {
                get {
                    return this.columnCzyWazony;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public TowaryRow this[int index] {
                get {
                    return ((TowaryRow)(this.Rows[index]));
                }
            }

            public TowaryRow AddTowaryRow(int ID, int Numer, string Nazwa, string KodPaskowy, decimal CenaSprzedazy, int StawkaVAT, int NumerGrupy, int NumerKlawisza, string JM, byte PrecyzjaSprzedazy, byte RodzajOperacji, bool CzyOpakowanie, bool CzyCenaOtwarta, bool CzySprzedazUlamkow, bool CzyZmianaCeny, bool CzyWazony) {
                TowaryRow rowTowaryRow = ((TowaryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        Numer,
                        Nazwa,
                        KodPaskowy,
                        CenaSprzedazy,
                        StawkaVAT,
                        NumerGrupy,
                        NumerKlawisza,
                        JM,
                        PrecyzjaSprzedazy,
                        RodzajOperacji,
                        CzyOpakowanie,
                        CzyCenaOtwarta,
                        CzySprzedazUlamkow,
                        CzyZmianaCeny,
                        CzyWazony};
                rowTowaryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTowaryRow);
                return rowTowaryRow;
            }

            public override global::System.Data.DataTable Clone() {
                TowaryDataTable cln = ((TowaryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new TowaryDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnNumer = base.Columns["Numer"];
                this.columnNazwa = base.Columns["Nazwa"];
                this.columnKodPaskowy = base.Columns["KodPaskowy"];
                this.columnCenaSprzedazy = base.Columns["CenaSprzedazy"];
                this.columnStawkaVAT = base.Columns["StawkaVAT"];
                this.columnNumerGrupy = base.Columns["NumerGrupy"];
                this.columnNumerKlawisza = base.Columns["NumerKlawisza"];
                this.columnJM = base.Columns["JM"];
                this.columnPrecyzjaSprzedazy = base.Columns["PrecyzjaSprzedazy"];
                this.columnRodzajOperacji = base.Columns["RodzajOperacji"];
                this.columnCzyOpakowanie = base.Columns["CzyOpakowanie"];
                this.columnCzyCenaOtwarta = base.Columns["CzyCenaOtwarta"];
                this.columnCzySprzedazUlamkow = base.Columns["CzySprzedazUlamkow"];
                this.columnCzyZmianaCeny = base.Columns["CzyZmianaCeny"];
                this.columnCzyWazony = base.Columns["CzyWazony"];
            }

            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnNumer = new global::System.Data.DataColumn("Numer", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumer);
                this.columnNazwa = new global::System.Data.DataColumn("Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwa);
                this.columnKodPaskowy = new global::System.Data.DataColumn("KodPaskowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPaskowy);
                this.columnCenaSprzedazy = new global::System.Data.DataColumn("CenaSprzedazy", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCenaSprzedazy);
                this.columnStawkaVAT = new global::System.Data.DataColumn("StawkaVAT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStawkaVAT);
                this.columnNumerGrupy = new global::System.Data.DataColumn("NumerGrupy", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerGrupy);
                this.columnNumerKlawisza = new global::System.Data.DataColumn("NumerKlawisza", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerKlawisza);
                this.columnJM = new global::System.Data.DataColumn("JM", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJM);
                this.columnPrecyzjaSprzedazy = new global::System.Data.DataColumn("PrecyzjaSprzedazy", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPrecyzjaSprzedazy);
                this.columnRodzajOperacji = new global::System.Data.DataColumn("RodzajOperacji", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzajOperacji);
                this.columnCzyOpakowanie = new global::System.Data.DataColumn("CzyOpakowanie", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyOpakowanie);
                this.columnCzyCenaOtwarta = new global::System.Data.DataColumn("CzyCenaOtwarta", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyCenaOtwarta);
                this.columnCzySprzedazUlamkow = new global::System.Data.DataColumn("CzySprzedazUlamkow", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzySprzedazUlamkow);
                this.columnCzyZmianaCeny = new global::System.Data.DataColumn("CzyZmianaCeny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyZmianaCeny);
                this.columnCzyWazony = new global::System.Data.DataColumn("CzyWazony", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyWazony);
            }

            public TowaryRow NewTowaryRow() {
                return ((TowaryRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TowaryRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(TowaryRow);
            }

            public void RemoveTowaryRow(TowaryRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TowaryRow : global::System.Data.DataRow {

            private TowaryDataTable tableTowary;

            internal TowaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTowary = ((TowaryDataTable)(this.Table));
            }

            public int ID {
                get {
                    try {
                        return ((int)(this[this.tableTowary.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.IDColumn] = value;
                }
            }

            public int Numer {
                get {
                    try {
                        return ((int)(this[this.tableTowary.NumerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numer\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.NumerColumn] = value;
                }
            }

            public string Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableTowary.NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Nazwa\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.NazwaColumn] = value;
                }
            }

            public string KodPaskowy {
                get {
                    try {
                        return ((string)(this[this.tableTowary.KodPaskowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodPaskowy\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.KodPaskowyColumn] = value;
                }
            }

            public decimal CenaSprzedazy {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.CenaSprzedazyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CenaSprzedazy\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CenaSprzedazyColumn] = value;
                }
            }

            public int StawkaVAT {
                get {
                    try {
                        return ((int)(this[this.tableTowary.StawkaVATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StawkaVAT\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.StawkaVATColumn] = value;
                }
            }

            public int NumerGrupy {
                get {
                    try {
                        return ((int)(this[this.tableTowary.NumerGrupyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerGrupy\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.NumerGrupyColumn] = value;
                }
            }

            public int NumerKlawisza {
                get {
                    try {
                        return ((int)(this[this.tableTowary.NumerKlawiszaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerKlawisza\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.NumerKlawiszaColumn] = value;
                }
            }

            public string JM {
                get {
                    try {
                        return ((string)(this[this.tableTowary.JMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JM\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.JMColumn] = value;
                }
            }

            public byte PrecyzjaSprzedazy {
                get {
                    try {
                        return ((byte)(this[this.tableTowary.PrecyzjaSprzedazyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PrecyzjaSprzedazy\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.PrecyzjaSprzedazyColumn] = value;
                }
            }

            public byte RodzajOperacji {
                get {
                    try {
                        return ((byte)(this[this.tableTowary.RodzajOperacjiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RodzajOperacji\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.RodzajOperacjiColumn] = value;
                }
            }

            public bool CzyOpakowanie {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyOpakowanieColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyOpakowanie\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyOpakowanieColumn] = value;
                }
            }

            public bool CzyCenaOtwarta {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyCenaOtwartaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyCenaOtwarta\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyCenaOtwartaColumn] = value;
                }
            }

            public bool CzySprzedazUlamkow {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzySprzedazUlamkowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzySprzedazUlamkow\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzySprzedazUlamkowColumn] = value;
                }
            }

            public bool CzyZmianaCeny {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyZmianaCenyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyZmianaCeny\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyZmianaCenyColumn] = value;
                }
            }

            public bool CzyWazony {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyWazonyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyWazony\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyWazonyColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class GrupyDataTable : global::System.Data.TypedTableBase<GrupyRow> {

            private global::System.Data.DataColumn columnNumer;

            private global::System.Data.DataColumn columnNazwa;

            private global::System.Data.DataColumn columnDrukarkaZamowien;

            private global::System.Data.DataColumn columnKodStawkiVAT;

            public GrupyDataTable() {
                this.TableName = "Grupy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NumerColumn {
                get {
                    return this.columnNumer;
                }
            }

            public global::System.Data.DataColumn NazwaColumn {
                get {
                    return this.columnNazwa;
                }
            }

            public global::System.Data.DataColumn DrukarkaZamowienColumn {
                get {
                    return this.columnDrukarkaZamowien;
                }
            }

            public global::System.Data.DataColumn KodStawkiVATColumn {
                get {
                    return this.columnKodStawkiVAT;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public GrupyRow this[int index] {
                get {
                    return ((GrupyRow)(this.Rows[index]));
                }
            }

            public GrupyRow AddGrupyRow(int Numer, string Nazwa, int DrukarkaZamowien, int KodStawkiVAT) {
                GrupyRow rowGrupyRow = ((GrupyRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Numer,
                        Nazwa,
                        DrukarkaZamowien,
                        KodStawkiVAT};
                rowGrupyRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowGrupyRow);
                return rowGrupyRow;
            }

            public override global::System.Data.DataTable Clone() {
                GrupyDataTable cln = ((GrupyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new GrupyDataTable();
            }

            internal void InitVars() {
                this.columnNumer = base.Columns["Numer"];
                this.columnNazwa = base.Columns["Nazwa"];
                this.columnDrukarkaZamowien = base.Columns["DrukarkaZamowien"];
                this.columnKodStawkiVAT = base.Columns["KodStawkiVAT"];
            }

            private void InitClass() {
                this.columnNumer = new global::System.Data.DataColumn("Numer", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumer);
                this.columnNazwa = new global::System.Data.DataColumn("Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwa);
                this.columnDrukarkaZamowien = new global::System.Data.DataColumn("DrukarkaZamowien", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDrukarkaZamowien);
                this.columnKodStawkiVAT = new global::System.Data.DataColumn("KodStawkiVAT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodStawkiVAT);
            }

            public GrupyRow NewGrupyRow() {
                return ((GrupyRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GrupyRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(GrupyRow);
            }

            public void RemoveGrupyRow(GrupyRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class GrupyRow : global::System.Data.DataRow {

            private GrupyDataTable tableGrupy;

            internal GrupyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGrupy = ((GrupyDataTable)(this.Table));
            }

            public int Numer {
                get {
                    try {
                        return ((int)(this[this.tableGrupy.NumerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numer\' in table \'Grupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGrupy.NumerColumn] = value;
                }
            }

            public string Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableGrupy.NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Nazwa\' in table \'Grupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGrupy.NazwaColumn] = value;
                }
            }

            public int DrukarkaZamowien {
                get {
                    try {
                        return ((int)(this[this.tableGrupy.DrukarkaZamowienColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DrukarkaZamowien\' in table \'Grupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGrupy.DrukarkaZamowienColumn] = value;
                }
            }

            public int KodStawkiVAT {
                get {
                    try {
                        return ((int)(this[this.tableGrupy.KodStawkiVATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodStawkiVAT\' in table \'Grupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGrupy.KodStawkiVATColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class KelnerzyDataTable : global::System.Data.TypedTableBase<KelnerzyRow> {

            private global::System.Data.DataColumn columnID;

            private global::System.Data.DataColumn columnNumerKlucza;

            private global::System.Data.DataColumn columnNazwisko;

            private global::System.Data.DataColumn columnKierownik;

            private global::System.Data.DataColumn columnStornoPoZamowieniu;

            private global::System.Data.DataColumn columnStronoPrzedZamowieniem;

            private global::System.Data.DataColumn columnRabaty;

            private global::System.Data.DataColumn columnZmianaCeny;

            private global::System.Data.DataColumn columnPIN;

            private global::System.Data.DataColumn columnKarta;

            public KelnerzyDataTable() {
                this.TableName = "Kelnerzy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn IDColumn {
                get {
                    return this.columnID;
                }
            }

            public global::System.Data.DataColumn NumerKluczaColumn {
                get {
                    return this.columnNumerKlucza;
                }
            }

            public global::System.Data.DataColumn NazwiskoColumn {
                get {
                    return this.columnNazwisko;
                }
            }

            public global::System.Data.DataColumn KierownikColumn {
                get {
                    return this.columnKierownik;
                }
            }

            public global::System.Data.DataColumn StornoPoZamowieniuColumn {
                get {
                    return this.columnStornoPoZamowieniu;
                }
            }

            public global::System.Data.DataColumn StronoPrzedZamowieniemColumn {
                get {
                    return this.columnStronoPrzedZamowieniem;
                }
            }

            public global::System.Data.DataColumn RabatyColumn {
                get {
                    return this.columnRabaty;
                }
            }

            public global::System.Data.DataColumn ZmianaCenyColumn {
                get {
                    return this.columnZmianaCeny;
                }
            }

            public global::System.Data.DataColumn PINColumn {
                get {
                    return this.columnPIN;
                }
            }

            public global::System.Data.DataColumn KartaColumn {
                get {
                    return this.columnKarta;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public KelnerzyRow this[int index] {
                get {
                    return ((KelnerzyRow)(this.Rows[index]));
                }
            }

            public KelnerzyRow AddKelnerzyRow(int ID, int NumerKlucza, string Nazwisko, bool Kierownik, bool StornoPoZamowieniu, bool StronoPrzedZamowieniem, bool Rabaty, bool ZmianaCeny, string PIN, string Karta) {
                KelnerzyRow rowKelnerzyRow = ((KelnerzyRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        ID,
                        NumerKlucza,
                        Nazwisko,
                        Kierownik,
                        StornoPoZamowieniu,
                        StronoPrzedZamowieniem,
                        Rabaty,
                        ZmianaCeny,
                        PIN,
                        Karta};
                rowKelnerzyRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowKelnerzyRow);
                return rowKelnerzyRow;
            }

            public override global::System.Data.DataTable Clone() {
                KelnerzyDataTable cln = ((KelnerzyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new KelnerzyDataTable();
            }

            internal void InitVars() {
                this.columnID = base.Columns["ID"];
                this.columnNumerKlucza = base.Columns["NumerKlucza"];
                this.columnNazwisko = base.Columns["Nazwisko"];
                this.columnKierownik = base.Columns["Kierownik"];
                this.columnStornoPoZamowieniu = base.Columns["StornoPoZamowieniu"];
                this.columnStronoPrzedZamowieniem = base.Columns["StronoPrzedZamowieniem"];
                this.columnRabaty = base.Columns["Rabaty"];
                this.columnZmianaCeny = base.Columns["ZmianaCeny"];
                this.columnPIN = base.Columns["PIN"];
                this.columnKarta = base.Columns["Karta"];
            }

            private void InitClass() {
                this.columnID = new global::System.Data.DataColumn("ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnID);
                this.columnNumerKlucza = new global::System.Data.DataColumn("NumerKlucza", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerKlucza);
                this.columnNazwisko = new global::System.Data.DataColumn("Nazwisko", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwisko);
                this.columnKierownik = new global::System.Data.DataColumn("Kierownik", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKierownik);
                this.columnStornoPoZamowieniu = new global::System.Data.DataColumn("StornoPoZamowieniu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStornoPoZamowieniu);
                this.columnStronoPrzedZamowieniem = new global::System.Data.DataColumn("StronoPrzedZamowieniem", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStronoPrzedZamowieniem);
                this.columnRabaty = new global::System.Data.DataColumn("Rabaty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRabaty);
                this.columnZmianaCeny = new global::System.Data.DataColumn("ZmianaCeny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZmianaCeny);
                this.columnPIN = new global::System.Data.DataColumn("PIN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPIN);
                this.columnKarta = new global::System.Data.DataColumn("Karta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKarta);
            }

            public KelnerzyRow NewKelnerzyRow() {
                return ((KelnerzyRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new KelnerzyRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(KelnerzyRow);
            }

            public void RemoveKelnerzyRow(KelnerzyRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class KelnerzyRow : global::System.Data.DataRow {

            private KelnerzyDataTable tableKelnerzy;

            internal KelnerzyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKelnerzy = ((KelnerzyDataTable)(this.Table));
            }

            public int ID {
                get {
                    try {
                        return ((int)(this[this.tableKelnerzy.IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ID\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.IDColumn] = value;
                }
            }

            public int NumerKlucza {
                get {
                    try {
                        return ((int)(this[this.tableKelnerzy.NumerKluczaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerKlucza\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.NumerKluczaColumn] = value;
                }
            }

            public string Nazwisko {
                get {
                    try {
                        return ((string)(this[this.tableKelnerzy.NazwiskoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Nazwisko\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.NazwiskoColumn] = value;
                }
            }

            public bool Kierownik {
                get {
                    try {
                        return ((bool)(this[this.tableKelnerzy.KierownikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Kierownik\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.KierownikColumn] = value;
                }
            }

            public bool StornoPoZamowieniu {
                get {
                    try {
                        return ((bool)(this[this.tableKelnerzy.StornoPoZamowieniuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StornoPoZamowieniu\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.StornoPoZamowieniuColumn] = value;
                }
            }

            public bool StronoPrzedZamowieniem {
                get {
                    try {
                        return ((bool)(this[this.tableKelnerzy.StronoPrzedZamowieniemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StronoPrzedZamowieniem\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.StronoPrzedZamowieniemColumn] = value;
                }
            }

            public bool Rabaty {
                get {
                    try {
                        return ((bool)(this[this.tableKelnerzy.RabatyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Rabaty\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.RabatyColumn] = value;
                }
            }

            public bool ZmianaCeny {
                get {
                    try {
                        return ((bool)(this[this.tableKelnerzy.ZmianaCenyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZmianaCeny\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.ZmianaCenyColumn] = value;
                }
            }

            public string PIN {
                get {
                    try {
                        return ((string)(this[this.tableKelnerzy.PINColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PIN\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.PINColumn] = value;
                }
            }

            public string Karta {
                get {
                    try {
                        return ((string)(this[this.tableKelnerzy.KartaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Karta\' in table \'Kelnerzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKelnerzy.KartaColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FormyPlatnosciDataTable : global::System.Data.TypedTableBase<FormyPlatnosciRow> {

            private global::System.Data.DataColumn columnNumerNaKasie;

            private global::System.Data.DataColumn columnNazwa;

            private global::System.Data.DataColumn columnFPL_ID;

            public FormyPlatnosciDataTable() {
                this.TableName = "FormyPlatnosci";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NumerNaKasieColumn {
                get {
                    return this.columnNumerNaKasie;
                }
            }

            public global::System.Data.DataColumn NazwaColumn {
                get {
                    return this.columnNazwa;
                }
            }

            public global::System.Data.DataColumn FPL_IDColumn {
                get {
                    return this.columnFPL_ID;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public FormyPlatnosciRow this[int index] {
                get {
                    return ((FormyPlatnosciRow)(this.Rows[index]));
                }
            }

            public FormyPlatnosciRow AddFormyPlatnosciRow(byte NumerNaKasie, string Nazwa, byte FPL_ID) {
                FormyPlatnosciRow rowFormyPlatnosciRow = ((FormyPlatnosciRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        NumerNaKasie,
                        Nazwa,
                        FPL_ID};
                rowFormyPlatnosciRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFormyPlatnosciRow);
                return rowFormyPlatnosciRow;
            }

            public override global::System.Data.DataTable Clone() {
                FormyPlatnosciDataTable cln = ((FormyPlatnosciDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FormyPlatnosciDataTable();
            }

            internal void InitVars() {
                this.columnNumerNaKasie = base.Columns["NumerNaKasie"];
                this.columnNazwa = base.Columns["Nazwa"];
                this.columnFPL_ID = base.Columns["FPL_ID"];
            }

            private void InitClass() {
                this.columnNumerNaKasie = new global::System.Data.DataColumn("NumerNaKasie", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerNaKasie);
                this.columnNazwa = new global::System.Data.DataColumn("Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwa);
                this.columnFPL_ID = new global::System.Data.DataColumn("FPL_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_ID);
            }

            public FormyPlatnosciRow NewFormyPlatnosciRow() {
                return ((FormyPlatnosciRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FormyPlatnosciRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(FormyPlatnosciRow);
            }

            public void RemoveFormyPlatnosciRow(FormyPlatnosciRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FormyPlatnosciRow : global::System.Data.DataRow {

            private FormyPlatnosciDataTable tableFormyPlatnosci;

            internal FormyPlatnosciRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFormyPlatnosci = ((FormyPlatnosciDataTable)(this.Table));
            }

            public byte NumerNaKasie {
                get {
                    try {
                        return ((byte)(this[this.tableFormyPlatnosci.NumerNaKasieColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerNaKasie\' in table \'FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormyPlatnosci.NumerNaKasieColumn] = value;
                }
            }

            public string Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableFormyPlatnosci.NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Nazwa\' in table \'FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormyPlatnosci.NazwaColumn] = value;
                }
            }

            public byte FPL_ID {
                get {
                    try {
                        return ((byte)(this[this.tableFormyPlatnosci.FPL_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_ID\' in table \'FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFormyPlatnosci.FPL_IDColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DodatkoweEANDataTable : global::System.Data.TypedTableBase<DodatkoweEANRow> {

            private global::System.Data.DataColumn columnNumerTowaru;

            private global::System.Data.DataColumn columnEAN;

            public DodatkoweEANDataTable() {
                this.TableName = "DodatkoweEAN";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NumerTowaruColumn {
                get {
                    return this.columnNumerTowaru;
                }
            }

            public global::System.Data.DataColumn EANColumn {
                get {
                    return this.columnEAN;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public DodatkoweEANRow this[int index] {
                get {
                    return ((DodatkoweEANRow)(this.Rows[index]));
                }
            }

            public DodatkoweEANRow AddDodatkoweEANRow(int NumerTowaru, string EAN) {
                DodatkoweEANRow rowDodatkoweEANRow = ((DodatkoweEANRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        NumerTowaru,
                        EAN};
                rowDodatkoweEANRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowDodatkoweEANRow);
                return rowDodatkoweEANRow;
            }

            public override global::System.Data.DataTable Clone() {
                DodatkoweEANDataTable cln = ((DodatkoweEANDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new DodatkoweEANDataTable();
            }

            internal void InitVars() {
                this.columnNumerTowaru = base.Columns["NumerTowaru"];
                this.columnEAN = base.Columns["EAN"];
            }

            private void InitClass() {
                this.columnNumerTowaru = new global::System.Data.DataColumn("NumerTowaru", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerTowaru);
                this.columnEAN = new global::System.Data.DataColumn("EAN", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEAN);
            }

            public DodatkoweEANRow NewDodatkoweEANRow() {
                return ((DodatkoweEANRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DodatkoweEANRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(DodatkoweEANRow);
            }

            public void RemoveDodatkoweEANRow(DodatkoweEANRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DodatkoweEANRow : global::System.Data.DataRow {

            private DodatkoweEANDataTable tableDodatkoweEAN;

            internal DodatkoweEANRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDodatkoweEAN = ((DodatkoweEANDataTable)(this.Table));
            }

            public int NumerTowaru {
                get {
                    try {
                        return ((int)(this[this.tableDodatkoweEAN.NumerTowaruColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerTowaru\' in table \'DodatkoweEAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDodatkoweEAN.NumerTowaruColumn] = value;
                }
            }

            public string EAN {
                get {
                    try {
                        return ((string)(this[this.tableDodatkoweEAN.EANColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'EAN\' in table \'DodatkoweEAN\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDodatkoweEAN.EANColumn] = value;
                }
            }

        }

    }
}
