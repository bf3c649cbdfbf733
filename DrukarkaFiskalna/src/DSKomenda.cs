/*
 * A typed DataSet that holds the data of one command in two tables. Parametry has one row per
 * parameter with typed value columns; Tokeny is a list of short values. The constructor builds
 * both tables in InitClass between BeginInit and EndInit, and the Parametry and Tokeny properties
 * return those same instances for the object's lifetime. Each table routes NewRow to its own row
 * class via NewRowFromBuilder, so casts to ParametryRow and TokenyRow hold. Row properties read
 * and write cells through the column objects cached by the table.
 */
namespace DrukarkaFiskalna {
    
    
    /// <summary>
    ///Parametry (mnemonik i wartość) oraz tokeny jednej komendy nowego protokołu POSNET.
    ///</summary>
    public partial class DSKomenda : global::System.Data.DataSet {
        
        /// <summary>
        /// Created once in InitClass and added to Tables; the Parametry property returns this
        /// instance.
        /// </summary>
        private ParametryDataTable tableParametry;
        
        /// <summary>
        /// Created alongside the Parametry table in InitClass and returned by the Tokeny property.
        /// </summary>
        private TokenyDataTable tableTokeny;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public DSKomenda() {
            // InitClass runs inside BeginInit and EndInit, so the set is configured as one batch
            // before any use.
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ParametryDataTable Parametry {
            get {
                // Never null after construction, since InitClass always creates the table.
                return this.tableParametry;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TokenyDataTable Tokeny {
            get {
                // The same object reached through Tables by the name Tokeny.
                return this.tableTokeny;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private void InitClass() {
            // Names the set, sets its XML namespace and turns constraint checking on; no keys or
            // relations are defined between the two tables.
            this.DataSetName = "DSKomenda";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSKomenda.xsd";
            this.EnforceConstraints = true;
            this.tableParametry = new ParametryDataTable();
            // Tables are kept in fields and also added to base.Tables, so lookups by name, such as
            // Tables["Parametry"], reach the same objects as the typed properties.
            base.Tables.Add(this.tableParametry);
            this.tableTokeny = new TokenyDataTable();
            base.Tables.Add(this.tableTokeny);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ParametryDataTable : global::System.Data.TypedTableBase<ParametryRow> {
            
            /// <summary>
            /// The column fields are filled in InitClass and exposed by the Column properties;
            /// ParametryRow uses them as cell keys.
            /// </summary>
            private global::System.Data.DataColumn columnMnemonik;
            
            /// <summary>
            /// Byte column, read back as byte by ParametryRow.TypDanych.
            /// </summary>
            private global::System.Data.DataColumn columnTypDanych;
            
            private global::System.Data.DataColumn columnTekst;
            
            /// <summary>
            /// Int column kept next to Tekst.
            /// </summary>
            private global::System.Data.DataColumn columnDlugoscTekstu;
            
            /// <summary>
            /// Decimal column for numeric values.
            /// </summary>
            private global::System.Data.DataColumn columnLiczba;
            
            private global::System.Data.DataColumn columnWartoscLogiczna;
            
            /// <summary>
            /// DateTime column; CzyDataZCzasem is a separate bool column beside it.
            /// </summary>
            private global::System.Data.DataColumn columnData;
            
            private global::System.Data.DataColumn columnCzyDataZCzasem;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public ParametryDataTable() {
                // The table name is set before InitClass, and the columns are added between
                // BeginInit and EndInit.
                this.TableName = "Parametry";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn MnemonikColumn {
                get {
                    // Returns the column object, so callers and ParametryRow can index cells
                    // without a lookup by name.
                    return this.columnMnemonik;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn TypDanychColumn {
                get {
                    return this.columnTypDanych;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn TekstColumn {
                get {
                    return this.columnTekst;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn DlugoscTekstuColumn {
                get {
                    return this.columnDlugoscTekstu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn LiczbaColumn {
                get {
                    return this.columnLiczba;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn WartoscLogicznaColumn {
                get {
                    return this.columnWartoscLogiczna;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn DataColumn {
                get {
                    // Returns the column named Data, the DateTime value.
                    return this.columnData;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn CzyDataZCzasemColumn {
                get {
                    return this.columnCzyDataZCzasem;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public ParametryRow AddParametryRow(string Mnemonik, byte TypDanych, string Tekst, int DlugoscTekstu, decimal Liczba, bool WartoscLogiczna, global::System.DateTime Data, bool CzyDataZCzasem) {
                // NewRow yields a ParametryRow because NewRowFromBuilder is overridden, which
                // makes this cast valid.
                ParametryRow rowParametryRow = ((ParametryRow)(this.NewRow()));
                // Values are positional, so their order must match the column order in InitClass,
                // from Mnemonik first to CzyDataZCzasem last. Otherwise a value lands in the wrong
                // column or fails conversion to that column's type.
                object[] columnValuesArray = new object[] {
                        Mnemonik,
                        TypDanych,
                        Tekst,
                        DlugoscTekstu,
                        Liczba,
                        WartoscLogiczna,
                        Data,
                        CzyDataZCzasem};
                rowParametryRow.ItemArray = columnValuesArray;
                // The row is added to the table at once and also returned, so the caller can
                // change it further.
                this.Rows.Add(rowParametryRow);
                return rowParametryRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                // The order of Columns.Add fixes the positions ItemArray uses in AddParametryRow.
                // No default values are given, so a cell that is never set holds DBNull.
                this.columnMnemonik = new global::System.Data.DataColumn("Mnemonik", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMnemonik);
                this.columnTypDanych = new global::System.Data.DataColumn("TypDanych", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTypDanych);
                this.columnTekst = new global::System.Data.DataColumn("Tekst", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTekst);
                this.columnDlugoscTekstu = new global::System.Data.DataColumn("DlugoscTekstu", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDlugoscTekstu);
                this.columnLiczba = new global::System.Data.DataColumn("Liczba", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLiczba);
                this.columnWartoscLogiczna = new global::System.Data.DataColumn("WartoscLogiczna", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscLogiczna);
                this.columnData = new global::System.Data.DataColumn("Data", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnData);
                this.columnCzyDataZCzasem = new global::System.Data.DataColumn("CzyDataZCzasem", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyDataZCzasem);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Called by NewRow, so every row of this table is a ParametryRow.
                return new ParametryRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                // Reports the typed row class to the DataTable base.
                return typeof(ParametryRow);
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TokenyDataTable : global::System.Data.TypedTableBase<TokenyRow> {
            
            private global::System.Data.DataColumn columnToken;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public TokenyDataTable() {
                // A single-column table; the name set here is the key under which it is found in
                // Tables.
                this.TableName = "Tokeny";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.Data.DataColumn TokenColumn {
                get {
                    return this.columnToken;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                // Tokens are 16-bit signed values, so anything outside -32768 to 32767 cannot be
                // stored.
                this.columnToken = new global::System.Data.DataColumn("Token", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnToken);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                // Makes NewRow on this table return a TokenyRow.
                return new TokenyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(TokenyRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ParametryRow : global::System.Data.DataRow {
            
            private ParametryDataTable tableParametry;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal ParametryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the owning table, cast to its typed class, so each property can index its
                // cell by DataColumn.
                this.tableParametry = ((ParametryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public string Mnemonik {
                get {
                    // Casts the stored object directly, so reading a cell that was never set
                    // throws InvalidCastException because the cell holds DBNull.
                    return ((string)(this[this.tableParametry.MnemonikColumn]));
                }
                set {
                    // The setter writes the value into this row's cell; the other properties
                    // follow the same pattern.
                    this[this.tableParametry.MnemonikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public byte TypDanych {
                get {
                    // The column converts stored values to byte, so this unboxing cast succeeds
                    // whenever the cell has been set.
                    return ((byte)(this[this.tableParametry.TypDanychColumn]));
                }
                set {
                    this[this.tableParametry.TypDanychColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public string Tekst {
                get {
                    return ((string)(this[this.tableParametry.TekstColumn]));
                }
                set {
                    this[this.tableParametry.TekstColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public int DlugoscTekstu {
                get {
                    // The same cast rule applies: an unset length throws instead of returning
                    // zero.
                    return ((int)(this[this.tableParametry.DlugoscTekstuColumn]));
                }
                set {
                    this[this.tableParametry.DlugoscTekstuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public decimal Liczba {
                get {
                    // Decimal returns the number exactly as stored, with no binary floating-point
                    // rounding.
                    return ((decimal)(this[this.tableParametry.LiczbaColumn]));
                }
                set {
                    this[this.tableParametry.LiczbaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public bool WartoscLogiczna {
                get {
                    // An unset flag throws on read instead of defaulting to false.
                    return ((bool)(this[this.tableParametry.WartoscLogicznaColumn]));
                }
                set {
                    this[this.tableParametry.WartoscLogicznaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public global::System.DateTime Data {
                get {
                    // Returns the DateTime as stored; whether its time part counts is held
                    // separately in CzyDataZCzasem.
                    return ((global::System.DateTime)(this[this.tableParametry.DataColumn]));
                }
                set {
                    this[this.tableParametry.DataColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public bool CzyDataZCzasem {
                get {
                    // An unset flag throws on read, like the other properties.
                    return ((bool)(this[this.tableParametry.CzyDataZCzasemColumn]));
                }
                set {
                    this[this.tableParametry.CzyDataZCzasemColumn] = value;
                }
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TokenyRow : global::System.Data.DataRow {
            
            private TokenyDataTable tableTokeny;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal TokenyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                // Caches the typed owning table, as ParametryRow does.
                this.tableTokeny = ((TokenyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public short Token {
                get {
                    // Unboxes to short, so an unset Token throws InvalidCastException like the
                    // Parametry properties.
                    return ((short)(this[this.tableTokeny.TokenColumn]));
                }
                set {
                    // Assigning stores the value in this row's Token cell.
                    this[this.tableTokeny.TokenColumn] = value;
                }
            }
        }
    }
}
