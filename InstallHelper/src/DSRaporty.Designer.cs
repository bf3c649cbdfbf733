#pragma warning disable 1591

namespace InstallHelper {
    
    
    /// <summary>
    /// Raporty.dat: wbudowane raporty bazy (RAD_RaportyDevEx), wersje plików z PLK_Pliki i wersja
    /// programu, który je wypisał. Kolumny jak w tabelach bazy (GarleVia T_RAD, T_PLK).
    /// </summary>
    public partial class DSRaporty : global::System.Data.DataSet {
        
        private RAD_RaportyDevExDataTable tableRAD_RaportyDevEx;
        
        private PLK_PlikiDataTable tablePLK_Pliki;
        
        private WersjaDataTable tableWersja;
        
        public DSRaporty() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        public RAD_RaportyDevExDataTable RAD_RaportyDevEx {
            get {
                return this.tableRAD_RaportyDevEx;
            }
        }
        
        public PLK_PlikiDataTable PLK_Pliki {
            get {
                return this.tablePLK_Pliki;
            }
        }
        
        public WersjaDataTable Wersja {
            get {
                return this.tableWersja;
            }
        }
        
        private void InitClass() {
            this.DataSetName = "DSRaporty";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSRaporty.xsd";
            this.EnforceConstraints = true;
            this.tableRAD_RaportyDevEx = new RAD_RaportyDevExDataTable();
            base.Tables.Add(this.tableRAD_RaportyDevEx);
            this.tablePLK_Pliki = new PLK_PlikiDataTable();
            base.Tables.Add(this.tablePLK_Pliki);
            this.tableWersja = new WersjaDataTable();
            base.Tables.Add(this.tableWersja);
        }
        
        public partial class RAD_RaportyDevExDataTable : global::System.Data.TypedTableBase<RAD_RaportyDevExRow> {
            
            private global::System.Data.DataColumn columnRAD_ID;
            
            private global::System.Data.DataColumn columnRAD_NazwaRaportu;
            
            private global::System.Data.DataColumn columnRAD_Nazwa;
            
            private global::System.Data.DataColumn columnRAD_Plik;
            
            private global::System.Data.DataColumn columnRAD_CzyDomyslny;
            
            private global::System.Data.DataColumn columnRAD_CzyWbudowany;
            
            private global::System.Data.DataColumn columnRAD_CzyUkryty;
            
            private global::System.Data.DataColumn columnRAD_Timestamp;
            
            public RAD_RaportyDevExDataTable() {
                this.TableName = "RAD_RaportyDevEx";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public global::System.Data.DataColumn RAD_NazwaRaportuColumn {
                get {
                    return this.columnRAD_NazwaRaportu;
                }
            }
            
            public global::System.Data.DataColumn RAD_NazwaColumn {
                get {
                    return this.columnRAD_Nazwa;
                }
            }
            
            public global::System.Data.DataColumn RAD_PlikColumn {
                get {
                    return this.columnRAD_Plik;
                }
            }
            
            public global::System.Data.DataColumn RAD_CzyDomyslnyColumn {
                get {
                    return this.columnRAD_CzyDomyslny;
                }
            }
            
            public global::System.Data.DataColumn RAD_CzyUkrytyColumn {
                get {
                    return this.columnRAD_CzyUkryty;
                }
            }
            
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            public RAD_RaportyDevExRow this[int index] {
                get {
                    return ((RAD_RaportyDevExRow)(this.Rows[index]));
                }
            }
            
            private void InitClass() {
                this.columnRAD_ID = new global::System.Data.DataColumn("RAD_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_ID);
                this.columnRAD_NazwaRaportu = new global::System.Data.DataColumn("RAD_NazwaRaportu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_NazwaRaportu);
                this.columnRAD_Nazwa = new global::System.Data.DataColumn("RAD_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_Nazwa);
                this.columnRAD_Plik = new global::System.Data.DataColumn("RAD_Plik", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_Plik);
                this.columnRAD_CzyDomyslny = new global::System.Data.DataColumn("RAD_CzyDomyslny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_CzyDomyslny);
                this.columnRAD_CzyWbudowany = new global::System.Data.DataColumn("RAD_CzyWbudowany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_CzyWbudowany);
                this.columnRAD_CzyUkryty = new global::System.Data.DataColumn("RAD_CzyUkryty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_CzyUkryty);
                this.columnRAD_Timestamp = new global::System.Data.DataColumn("RAD_Timestamp", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_Timestamp);
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RAD_RaportyDevExRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(RAD_RaportyDevExRow);
            }
        }
        
        public partial class PLK_PlikiDataTable : global::System.Data.TypedTableBase<PLK_PlikiRow> {
            
            private global::System.Data.DataColumn columnPLK_ID;
            
            private global::System.Data.DataColumn columnPLK_Nazwa;
            
            private global::System.Data.DataColumn columnPLK_PLRID;
            
            private global::System.Data.DataColumn columnPLK_Tresc;
            
            private global::System.Data.DataColumn columnPLK_Hash;
            
            private global::System.Data.DataColumn columnPLK_Wersja;
            
            private global::System.Data.DataColumn columnPLK_Timestamp;
            
            public PLK_PlikiDataTable() {
                this.TableName = "PLK_Pliki";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public PLK_PlikiRow this[int index] {
                get {
                    return ((PLK_PlikiRow)(this.Rows[index]));
                }
            }
            
            private void InitClass() {
                this.columnPLK_ID = new global::System.Data.DataColumn("PLK_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_ID);
                this.columnPLK_Nazwa = new global::System.Data.DataColumn("PLK_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_Nazwa);
                this.columnPLK_PLRID = new global::System.Data.DataColumn("PLK_PLRID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_PLRID);
                this.columnPLK_Tresc = new global::System.Data.DataColumn("PLK_Tresc", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_Tresc);
                this.columnPLK_Hash = new global::System.Data.DataColumn("PLK_Hash", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_Hash);
                this.columnPLK_Wersja = new global::System.Data.DataColumn("PLK_Wersja", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_Wersja);
                this.columnPLK_Timestamp = new global::System.Data.DataColumn("PLK_Timestamp", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPLK_Timestamp);
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PLK_PlikiRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(PLK_PlikiRow);
            }
        }
        
        public partial class WersjaDataTable : global::System.Data.TypedTableBase<WersjaRow> {
            
            private global::System.Data.DataColumn columnWersja;
            
            public WersjaDataTable() {
                this.TableName = "Wersja";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            public WersjaRow AddWersjaRow(string Wersja) {
                WersjaRow rowWersjaRow = ((WersjaRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Wersja};
                rowWersjaRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWersjaRow);
                return rowWersjaRow;
            }
            
            private void InitClass() {
                this.columnWersja = new global::System.Data.DataColumn("Wersja", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWersja);
            }
            
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WersjaRow(builder);
            }
            
            protected override global::System.Type GetRowType() {
                return typeof(WersjaRow);
            }
        }
        
        public partial class RAD_RaportyDevExRow : global::System.Data.DataRow {
            
            private RAD_RaportyDevExDataTable tableRAD_RaportyDevEx;
            
            internal RAD_RaportyDevExRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRAD_RaportyDevEx = ((RAD_RaportyDevExDataTable)(this.Table));
            }
            
            public string RAD_NazwaRaportu {
                get {
                    return ((string)(this[this.tableRAD_RaportyDevEx.RAD_NazwaRaportuColumn]));
                }
            }
            
            public string RAD_Nazwa {
                get {
                    return ((string)(this[this.tableRAD_RaportyDevEx.RAD_NazwaColumn]));
                }
            }
            
            public byte[] RAD_Plik {
                get {
                    return ((byte[])(this[this.tableRAD_RaportyDevEx.RAD_PlikColumn]));
                }
            }
            
            public bool RAD_CzyDomyslny {
                get {
                    return ((bool)(this[this.tableRAD_RaportyDevEx.RAD_CzyDomyslnyColumn]));
                }
            }
            
            public bool RAD_CzyUkryty {
                get {
                    return ((bool)(this[this.tableRAD_RaportyDevEx.RAD_CzyUkrytyColumn]));
                }
            }
        }
        
        public partial class PLK_PlikiRow : global::System.Data.DataRow {
            
            internal PLK_PlikiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
        
        public partial class WersjaRow : global::System.Data.DataRow {
            
            internal WersjaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }
        }
    }
}

#pragma warning restore 1591
