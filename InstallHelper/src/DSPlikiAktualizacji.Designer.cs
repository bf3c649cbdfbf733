#pragma warning disable 1591

namespace InstallHelper {
    
    
    /// <summary>
    /// Lista plików aktualizacji (Aktualizacja.xml): ścieżka względem katalogu programu, wersja i
    /// skrót każdego pliku oraz dane wygenerowania listy. Używa jej też Podstawa (024). Pusta
    /// wersja albo skrót (plik bez numeru wersji) czyta się jako pusty tekst.
    /// </summary>
    public partial class DSPlikiAktualizacji : global::System.Data.DataSet {
        
        private PlikiDataTable tablePliki;
        
        private DaneAktualizacjiDataTable tableDaneAktualizacji;
        
        public DSPlikiAktualizacji() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        public PlikiDataTable Pliki {
            get {
                return this.tablePliki;
            }
        }
        
        public DaneAktualizacjiDataTable DaneAktualizacji {
            get {
                return this.tableDaneAktualizacji;
            }
        }
        
        private void InitClass() {
            this.DataSetName = "DSPlikiAktualizacji";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSPlikiAktualizacji.xsd";
            this.EnforceConstraints = true;
            this.tablePliki = new PlikiDataTable();
            base.Tables.Add(this.tablePliki);
            this.tableDaneAktualizacji = new DaneAktualizacjiDataTable();
            base.Tables.Add(this.tableDaneAktualizacji);
        }
        
        /// <summary>
        /// Pliki; klucz główny to SciezkaWzgledna (FindBySciezkaWzgledna).
        /// </summary>
        public partial class PlikiDataTable : global::System.Data.TypedTableBase<PlikiRow> {
            
            private global::System.Data.DataColumn columnSciezkaWzgledna;
            
            private global::System.Data.DataColumn columnWersja;
            
            private global::System.Data.DataColumn columnHash;
            
            public PlikiDataTable() {
                this.TableName = "Pliki";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn SciezkaWzglednaColumn {
                get {
                    return this.columnSciezkaWzgledna;
                }
            }
            
            public global::System.Data.DataColumn WersjaColumn {
                get {
                    return this.columnWersja;
                }
            }
            
            public global::System.Data.DataColumn HashColumn {
                get {
                    return this.columnHash;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public PlikiRow this[int index] {
                get {
                    return ((PlikiRow)(this.Rows[index]));
                }
            }
            
            public void AddPlikiRow(PlikiRow row) {
                this.Rows.Add(row);
            }
            
            public PlikiRow AddPlikiRow(string SciezkaWzgledna, string Wersja, string Hash) {
                PlikiRow rowPlikiRow = ((PlikiRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        SciezkaWzgledna,
                        Wersja,
                        Hash};
                rowPlikiRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowPlikiRow);
                return rowPlikiRow;
            }
            
            public PlikiRow FindBySciezkaWzgledna(string SciezkaWzgledna) {
                return ((PlikiRow)(this.Rows.Find(new object[] {
                            SciezkaWzgledna})));
            }
            
            public PlikiRow NewPlikiRow() {
                return ((PlikiRow)(this.NewRow()));
            }
            
            public void RemovePlikiRow(PlikiRow row) {
                this.Rows.Remove(row);
            }
            
            private void InitClass() {
                this.columnSciezkaWzgledna = new global::System.Data.DataColumn("SciezkaWzgledna", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSciezkaWzgledna);
                this.columnWersja = new global::System.Data.DataColumn("Wersja", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWersja);
                this.columnHash = new global::System.Data.DataColumn("Hash", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnHash);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("DSPlikiAktualizaciKey1", new global::System.Data.DataColumn[] {
                                this.columnSciezkaWzgledna}, true));
                this.columnSciezkaWzgledna.AllowDBNull = false;
                this.columnSciezkaWzgledna.Unique = true;
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PlikiRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(PlikiRow);
            }
        }
        
        /// <summary>
        /// Dane listy: dzień wygenerowania skrótów i wersja programu, który ją wygenerował.
        /// </summary>
        public partial class DaneAktualizacjiDataTable : global::System.Data.TypedTableBase<DaneAktualizacjiRow> {
            
            private global::System.Data.DataColumn columnDataGenerowaniaSkrotow;
            
            private global::System.Data.DataColumn columnWersja;
            
            public DaneAktualizacjiDataTable() {
                this.TableName = "DaneAktualizacji";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn DataGenerowaniaSkrotowColumn {
                get {
                    return this.columnDataGenerowaniaSkrotow;
                }
            }
            
            public global::System.Data.DataColumn WersjaColumn {
                get {
                    return this.columnWersja;
                }
            }
            
            public DaneAktualizacjiRow this[int index] {
                get {
                    return ((DaneAktualizacjiRow)(this.Rows[index]));
                }
            }
            
            public void AddDaneAktualizacjiRow(DaneAktualizacjiRow row) {
                this.Rows.Add(row);
            }
            
            public DaneAktualizacjiRow NewDaneAktualizacjiRow() {
                return ((DaneAktualizacjiRow)(this.NewRow()));
            }
            
            private void InitClass() {
                this.columnDataGenerowaniaSkrotow = new global::System.Data.DataColumn("DataGenerowaniaSkrotow", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDataGenerowaniaSkrotow);
                this.columnWersja = new global::System.Data.DataColumn("Wersja", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWersja);
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DaneAktualizacjiRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(DaneAktualizacjiRow);
            }
        }
        
        public partial class PlikiRow : global::System.Data.DataRow {
            
            private PlikiDataTable tablePliki;
            
            internal PlikiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePliki = ((PlikiDataTable)(this.Table));
            }
            
            public string SciezkaWzgledna {
                get {
                    return ((string)(this[this.tablePliki.SciezkaWzglednaColumn]));
                }
                set {
                    this[this.tablePliki.SciezkaWzglednaColumn] = value;
                }
            }
            
            public string Wersja {
                get {
                    if (this.IsWersjaNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tablePliki.WersjaColumn]));
                    }
                }
                set {
                    this[this.tablePliki.WersjaColumn] = value;
                }
            }
            
            public string Hash {
                get {
                    if (this.IsHashNull()) {
                        return string.Empty;
                    }
                    else {
                        return ((string)(this[this.tablePliki.HashColumn]));
                    }
                }
                set {
                    this[this.tablePliki.HashColumn] = value;
                }
            }
            
            public bool IsWersjaNull() {
                return this.IsNull(this.tablePliki.WersjaColumn);
            }
            
            public bool IsHashNull() {
                return this.IsNull(this.tablePliki.HashColumn);
            }
        }
        
        public partial class DaneAktualizacjiRow : global::System.Data.DataRow {
            
            private DaneAktualizacjiDataTable tableDaneAktualizacji;
            
            internal DaneAktualizacjiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDaneAktualizacji = ((DaneAktualizacjiDataTable)(this.Table));
            }
            
            public global::System.DateTime DataGenerowaniaSkrotow {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableDaneAktualizacji.DataGenerowaniaSkrotowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DataGenerowaniaSkrotow\' in table \'DaneAktualizacji\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDaneAktualizacji.DataGenerowaniaSkrotowColumn] = value;
                }
            }
            
            public string Wersja {
                get {
                    try {
                        return ((string)(this[this.tableDaneAktualizacji.WersjaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Wersja\' in table \'DaneAktualizacji\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDaneAktualizacji.WersjaColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591
