// DSDaneZSharpa: the PLU table as the Sharp driver program writes it out of the register.
namespace KasyECR.ECR {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class DSDaneZSharpa : global::System.Data.DataSet {

        private TowaryDataTable tableTowary;

        public DSDaneZSharpa() {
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
            DSDaneZSharpa cln = ((DSDaneZSharpa)(base.Clone()));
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
            this.DataSetName = "DSDaneZSharpa";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSDaneZSharpa.xsd";
            this.EnforceConstraints = true;
            this.tableTowary = new TowaryDataTable();
            base.Tables.Add(this.tableTowary);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TowaryDataTable : global::System.Data.TypedTableBase<TowaryRow> {

            private global::System.Data.DataColumn columnPLU;

            private global::System.Data.DataColumn columnNazwa;

            private global::System.Data.DataColumn columnGrupa;

            private global::System.Data.DataColumn columnCena;

            private global::System.Data.DataColumn columnTypCeny;

            private global::System.Data.DataColumn columnKodPaskowy;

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

            public global::System.Data.DataColumn NazwaColumn {
                get {
                    return this.columnNazwa;
                }
            }

            public global::System.Data.DataColumn GrupaColumn {
                get {
                    return this.columnGrupa;
                }
            }

            public global::System.Data.DataColumn CenaColumn {
                get {
                    return this.columnCena;
                }
            }

            public global::System.Data.DataColumn TypCenyColumn {
                get {
                    return this.columnTypCeny;
                }
            }

            public global::System.Data.DataColumn KodPaskowyColumn {
                get {
                    return this.columnKodPaskowy;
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

            public TowaryRow AddTowaryRow(long PLU, string Nazwa, int Grupa, decimal Cena, int TypCeny, string KodPaskowy) {
                TowaryRow rowTowaryRow = ((TowaryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        PLU,
                        Nazwa,
                        Grupa,
                        Cena,
                        TypCeny,
                        KodPaskowy};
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
                this.columnPLU = base.Columns["PLU"];
                this.columnNazwa = base.Columns["Nazwa"];
                this.columnGrupa = base.Columns["Grupa"];
                this.columnCena = base.Columns["Cena"];
                this.columnTypCeny = base.Columns["TypCeny"];
                this.columnKodPaskowy = base.Columns["KodPaskowy"];
            }

            private void InitClass() {
                this.columnPLU = new global::System.Data.DataColumn("PLU", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLU);
                this.columnNazwa = new global::System.Data.DataColumn("Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwa);
                this.columnGrupa = new global::System.Data.DataColumn("Grupa", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGrupa);
                this.columnCena = new global::System.Data.DataColumn("Cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCena);
                this.columnTypCeny = new global::System.Data.DataColumn("TypCeny", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypCeny);
                this.columnKodPaskowy = new global::System.Data.DataColumn("KodPaskowy", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKodPaskowy);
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

            public long PLU {
                get {
                    try {
                        return ((long)(this[this.tableTowary.PLUColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PLU\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.PLUColumn] = value;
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

            public int Grupa {
                get {
                    try {
                        return ((int)(this[this.tableTowary.GrupaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Grupa\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.GrupaColumn] = value;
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

            public int TypCeny {
                get {
                    try {
                        return ((int)(this[this.tableTowary.TypCenyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TypCeny\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.TypCenyColumn] = value;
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

        }

    }
}
