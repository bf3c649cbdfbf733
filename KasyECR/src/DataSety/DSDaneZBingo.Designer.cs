// DSDaneZBingo: the PLU table as a POSNET Bingo register reports it, and what ECRBingo is to program onto it.
namespace KasyECR.ECR {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class DSDaneZBingo : global::System.Data.DataSet {

        private TowaryDataTable tableTowary;

        public DSDaneZBingo() {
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

        public override global::System.Data.DataSet Clone() {
            DSDaneZBingo cln = ((DSDaneZBingo)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableTowary = ((TowaryDataTable)(base.Tables["Towary"]));
            if ((this.tableTowary != null)) {
                this.tableTowary.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DSDaneZBingo";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSDaneZBingo.xsd";
            this.EnforceConstraints = true;
            this.tableTowary = new TowaryDataTable();
            base.Tables.Add(this.tableTowary);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TowaryDataTable : global::System.Data.TypedTableBase<TowaryRow> {

            private global::System.Data.DataColumn columnPLU;

            private global::System.Data.DataColumn columnNazwaTowaru;

            private global::System.Data.DataColumn columnKodKreskowy;

            private global::System.Data.DataColumn columnCena;

            private global::System.Data.DataColumn columnVAT;

            private global::System.Data.DataColumn columnCzyCenaSztywna;

            private global::System.Data.DataColumn columnCzySprzedazNaCzesci;

            private global::System.Data.DataColumn columnIlosc;

            private global::System.Data.DataColumn columnWartosc;

            private global::System.Data.DataColumn columnNumerKlawisza;

            private global::System.Data.DataColumn columnCzyProgramowac;

            private global::System.Data.DataColumn columnCzyObrobiony;

            public TowaryDataTable() {
                this.TableName = "Towary";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn PLUColumn {
                get {
                    return this.columnPLU;
                }
            }

            public global::System.Data.DataColumn NazwaTowaruColumn {
                get {
                    return this.columnNazwaTowaru;
                }
            }

            public global::System.Data.DataColumn KodKreskowyColumn {
                get {
                    return this.columnKodKreskowy;
                }
            }

            public global::System.Data.DataColumn CenaColumn {
                get {
                    return this.columnCena;
                }
            }

            public global::System.Data.DataColumn VATColumn {
                get {
                    return this.columnVAT;
                }
            }

            public global::System.Data.DataColumn CzyCenaSztywnaColumn {
                get {
                    return this.columnCzyCenaSztywna;
                }
            }

            public global::System.Data.DataColumn CzySprzedazNaCzesciColumn {
                get {
                    return this.columnCzySprzedazNaCzesci;
                }
            }

            public global::System.Data.DataColumn IloscColumn {
                get {
                    return this.columnIlosc;
                }
            }

            public global::System.Data.DataColumn WartoscColumn {
                get {
                    return this.columnWartosc;
                }
            }

            public global::System.Data.DataColumn NumerKlawiszaColumn {
                get {
                    return this.columnNumerKlawisza;
                }
            }

            public global::System.Data.DataColumn CzyProgramowacColumn {
                get {
                    return this.columnCzyProgramowac;
                }
            }

            public global::System.Data.DataColumn CzyObrobionyColumn {
                get {
                    return this.columnCzyObrobiony;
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

            public TowaryRow AddTowaryRow(int PLU, string NazwaTowaru, string KodKreskowy, decimal Cena, byte VAT, bool CzyCenaSztywna, bool CzySprzedazNaCzesci, decimal Ilosc, decimal Wartosc, int NumerKlawisza, bool CzyProgramowac, bool CzyObrobiony) {
                TowaryRow rowTowaryRow = ((TowaryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        PLU,
                        NazwaTowaru,
                        KodKreskowy,
                        Cena,
                        VAT,
                        CzyCenaSztywna,
                        CzySprzedazNaCzesci,
                        Ilosc,
                        Wartosc,
                        NumerKlawisza,
                        CzyProgramowac,
                        CzyObrobiony};
                rowTowaryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTowaryRow);
                return rowTowaryRow;
            }

            public TowaryRow FindByPLU(int PLU) {
                return ((TowaryRow)(this.Rows.Find(new object[] {
                        PLU})));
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
                this.columnPLU = base.Columns["PLU"];
                this.columnNazwaTowaru = base.Columns["NazwaTowaru"];
                this.columnKodKreskowy = base.Columns["KodKreskowy"];
                this.columnCena = base.Columns["Cena"];
                this.columnVAT = base.Columns["VAT"];
                this.columnCzyCenaSztywna = base.Columns["CzyCenaSztywna"];
                this.columnCzySprzedazNaCzesci = base.Columns["CzySprzedazNaCzesci"];
                this.columnIlosc = base.Columns["Ilosc"];
                this.columnWartosc = base.Columns["Wartosc"];
                this.columnNumerKlawisza = base.Columns["NumerKlawisza"];
                this.columnCzyProgramowac = base.Columns["CzyProgramowac"];
                this.columnCzyObrobiony = base.Columns["CzyObrobiony"];
            }

            private void InitClass() {
                this.columnPLU = new global::System.Data.DataColumn("PLU", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLU);
                this.columnNazwaTowaru = new global::System.Data.DataColumn("NazwaTowaru", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaTowaru);
                this.columnKodKreskowy = new global::System.Data.DataColumn("KodKreskowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodKreskowy);
                this.columnCena = new global::System.Data.DataColumn("Cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCena);
                this.columnVAT = new global::System.Data.DataColumn("VAT", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT);
                this.columnCzyCenaSztywna = new global::System.Data.DataColumn("CzyCenaSztywna", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyCenaSztywna);
                this.columnCzySprzedazNaCzesci = new global::System.Data.DataColumn("CzySprzedazNaCzesci", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzySprzedazNaCzesci);
                this.columnIlosc = new global::System.Data.DataColumn("Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIlosc);
                this.columnWartosc = new global::System.Data.DataColumn("Wartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartosc);
                this.columnNumerKlawisza = new global::System.Data.DataColumn("NumerKlawisza", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerKlawisza);
                this.columnCzyProgramowac = new global::System.Data.DataColumn("CzyProgramowac", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyProgramowac);
                this.columnCzyObrobiony = new global::System.Data.DataColumn("CzyObrobiony", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyObrobiony);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPLU}, true));
                this.columnPLU.AllowDBNull = false;
                this.columnPLU.Unique = true;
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

            public int PLU {
                get {
                    return ((int)(this[this.tableTowary.PLUColumn]));
                }
                set {
                    this[this.tableTowary.PLUColumn] = value;
                }
            }

            public string NazwaTowaru {
                get {
                    try {
                        return ((string)(this[this.tableTowary.NazwaTowaruColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NazwaTowaru\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.NazwaTowaruColumn] = value;
                }
            }

            public string KodKreskowy {
                get {
                    try {
                        return ((string)(this[this.tableTowary.KodKreskowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KodKreskowy\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.KodKreskowyColumn] = value;
                }
            }

            public decimal Cena {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.CenaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Cena\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CenaColumn] = value;
                }
            }

            public byte VAT {
                get {
                    try {
                        return ((byte)(this[this.tableTowary.VATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.VATColumn] = value;
                }
            }

            public bool CzyCenaSztywna {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyCenaSztywnaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyCenaSztywna\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyCenaSztywnaColumn] = value;
                }
            }

            public bool CzySprzedazNaCzesci {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzySprzedazNaCzesciColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzySprzedazNaCzesci\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzySprzedazNaCzesciColumn] = value;
                }
            }

            public decimal Ilosc {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.IloscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ilosc\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.IloscColumn] = value;
                }
            }

            public decimal Wartosc {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.WartoscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Wartosc\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.WartoscColumn] = value;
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

            public bool CzyProgramowac {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyProgramowacColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyProgramowac\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyProgramowacColumn] = value;
                }
            }

            public bool CzyObrobiony {
                get {
                    try {
                        return ((bool)(this[this.tableTowary.CzyObrobionyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CzyObrobiony\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CzyObrobionyColumn] = value;
                }
            }

        }

    }
}
