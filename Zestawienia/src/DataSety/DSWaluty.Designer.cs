namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSWaluty : global::System.Data.DataSet {
        
        private WAL_WalutyDataTable tableWAL_Waluty;
        
        private WAK_ListaKursowWalutDataTable tableWAK_ListaKursowWalut;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSWaluty() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WAL_WalutyDataTable WAL_Waluty {
            get {
                return this.tableWAL_Waluty;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WAK_ListaKursowWalutDataTable WAK_ListaKursowWalut {
            get {
                return this.tableWAK_ListaKursowWalut;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSWaluty cln = ((DSWaluty)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableWAL_Waluty = ((WAL_WalutyDataTable)(base.Tables["WAL_Waluty"]));
            if ((this.tableWAL_Waluty != null)) {
                this.tableWAL_Waluty.InitVars();
            }
            this.tableWAK_ListaKursowWalut = ((WAK_ListaKursowWalutDataTable)(base.Tables["WAK_ListaKursowWalut"]));
            if ((this.tableWAK_ListaKursowWalut != null)) {
                this.tableWAK_ListaKursowWalut.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSWaluty";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSWaluty.xsd";
            this.EnforceConstraints = true;
            this.tableWAL_Waluty = new WAL_WalutyDataTable();
            base.Tables.Add(this.tableWAL_Waluty);
            this.tableWAK_ListaKursowWalut = new WAK_ListaKursowWalutDataTable();
            base.Tables.Add(this.tableWAK_ListaKursowWalut);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WAL_WalutyDataTable : global::System.Data.TypedTableBase<WAL_WalutyRow> {
            
            private global::System.Data.DataColumn columnWAL_ID;
            
            private global::System.Data.DataColumn columnWAL_Nazwa;
            
            private global::System.Data.DataColumn columnWAL_Skrot;
            
            private global::System.Data.DataColumn columnWAL_MinimalnaJednostka;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WAL_WalutyDataTable() {
                this.TableName = "WAL_Waluty";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_IDColumn {
                get {
                    return this.columnWAL_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_NazwaColumn {
                get {
                    return this.columnWAL_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_SkrotColumn {
                get {
                    return this.columnWAL_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_MinimalnaJednostkaColumn {
                get {
                    return this.columnWAL_MinimalnaJednostka;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WAL_WalutyRow this[int index] {
                get {
                    return ((WAL_WalutyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WAL_WalutyRow FindByWAL_ID(byte WAL_ID) {
                return ((WAL_WalutyRow)(this.Rows.Find(new object[] {
                            WAL_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                WAL_WalutyDataTable cln = ((WAL_WalutyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WAL_WalutyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnWAL_ID = base.Columns["WAL_ID"];
                this.columnWAL_Nazwa = base.Columns["WAL_Nazwa"];
                this.columnWAL_Skrot = base.Columns["WAL_Skrot"];
                this.columnWAL_MinimalnaJednostka = base.Columns["WAL_MinimalnaJednostka"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnWAL_ID = new global::System.Data.DataColumn("WAL_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_ID);
                this.columnWAL_Nazwa = new global::System.Data.DataColumn("WAL_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_Nazwa);
                this.columnWAL_Skrot = new global::System.Data.DataColumn("WAL_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_Skrot);
                this.columnWAL_MinimalnaJednostka = new global::System.Data.DataColumn("WAL_MinimalnaJednostka", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_MinimalnaJednostka);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnWAL_ID}, true));
                this.columnWAL_ID.AllowDBNull = false;
                this.columnWAL_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WAL_WalutyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(WAL_WalutyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WAL_WalutyRow : global::System.Data.DataRow {
            
            private WAL_WalutyDataTable tableWAL_Waluty;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal WAL_WalutyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWAL_Waluty = ((WAL_WalutyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte WAL_ID {
                get {
                    return ((byte)(this[this.tableWAL_Waluty.WAL_IDColumn]));
                }
                set {
                    this[this.tableWAL_Waluty.WAL_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string WAL_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableWAL_Waluty.WAL_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAL_Nazwa\' in table \'WAL_Waluty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAL_Waluty.WAL_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string WAL_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableWAL_Waluty.WAL_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAL_Skrot\' in table \'WAL_Waluty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAL_Waluty.WAL_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal WAL_MinimalnaJednostka {
                get {
                    try {
                        return ((decimal)(this[this.tableWAL_Waluty.WAL_MinimalnaJednostkaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAL_MinimalnaJednostka\' in table \'WAL_Waluty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAL_Waluty.WAL_MinimalnaJednostkaColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WAK_ListaKursowWalutDataTable : global::System.Data.TypedTableBase<WAK_ListaKursowWalutRow> {
            
            private global::System.Data.DataColumn columnWAL_ID;
            
            private global::System.Data.DataColumn columnWAL_Nazwa;
            
            private global::System.Data.DataColumn columnWAL_Skrot;
            
            private global::System.Data.DataColumn columnWAL_MinimalnaJednostka;
            
            private global::System.Data.DataColumn columnWAK_Kurs;
            
            private global::System.Data.DataColumn columnWAK_DataKursu;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WAK_ListaKursowWalutDataTable() {
                this.TableName = "WAK_ListaKursowWalut";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_IDColumn {
                get {
                    return this.columnWAL_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_NazwaColumn {
                get {
                    return this.columnWAL_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_SkrotColumn {
                get {
                    return this.columnWAL_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAL_MinimalnaJednostkaColumn {
                get {
                    return this.columnWAL_MinimalnaJednostka;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAK_KursColumn {
                get {
                    return this.columnWAK_Kurs;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn WAK_DataKursuColumn {
                get {
                    return this.columnWAK_DataKursu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WAK_ListaKursowWalutRow this[int index] {
                get {
                    return ((WAK_ListaKursowWalutRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public WAK_ListaKursowWalutRow FindByWAL_ID(byte WAL_ID) {
                return ((WAK_ListaKursowWalutRow)(this.Rows.Find(new object[] {
                            WAL_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                WAK_ListaKursowWalutDataTable cln = ((WAK_ListaKursowWalutDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new WAK_ListaKursowWalutDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnWAL_ID = base.Columns["WAL_ID"];
                this.columnWAL_Nazwa = base.Columns["WAL_Nazwa"];
                this.columnWAL_Skrot = base.Columns["WAL_Skrot"];
                this.columnWAL_MinimalnaJednostka = base.Columns["WAL_MinimalnaJednostka"];
                this.columnWAK_Kurs = base.Columns["WAK_Kurs"];
                this.columnWAK_DataKursu = base.Columns["WAK_DataKursu"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnWAL_ID = new global::System.Data.DataColumn("WAL_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_ID);
                this.columnWAL_Nazwa = new global::System.Data.DataColumn("WAL_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_Nazwa);
                this.columnWAL_Skrot = new global::System.Data.DataColumn("WAL_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_Skrot);
                this.columnWAL_MinimalnaJednostka = new global::System.Data.DataColumn("WAL_MinimalnaJednostka", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAL_MinimalnaJednostka);
                this.columnWAK_Kurs = new global::System.Data.DataColumn("WAK_Kurs", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAK_Kurs);
                this.columnWAK_DataKursu = new global::System.Data.DataColumn("WAK_DataKursu", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWAK_DataKursu);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnWAL_ID}, true));
                this.columnWAL_ID.AllowDBNull = false;
                this.columnWAL_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WAK_ListaKursowWalutRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(WAK_ListaKursowWalutRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WAK_ListaKursowWalutRow : global::System.Data.DataRow {
            
            private WAK_ListaKursowWalutDataTable tableWAK_ListaKursowWalut;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal WAK_ListaKursowWalutRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWAK_ListaKursowWalut = ((WAK_ListaKursowWalutDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte WAL_ID {
                get {
                    return ((byte)(this[this.tableWAK_ListaKursowWalut.WAL_IDColumn]));
                }
                set {
                    this[this.tableWAK_ListaKursowWalut.WAL_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string WAL_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableWAK_ListaKursowWalut.WAL_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAL_Nazwa\' in table \'WAK_ListaKursowWalut\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAK_ListaKursowWalut.WAL_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string WAL_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableWAK_ListaKursowWalut.WAL_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAL_Skrot\' in table \'WAK_ListaKursowWalut\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAK_ListaKursowWalut.WAL_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal WAL_MinimalnaJednostka {
                get {
                    try {
                        return ((decimal)(this[this.tableWAK_ListaKursowWalut.WAL_MinimalnaJednostkaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAL_MinimalnaJednostka\' in table \'WAK_ListaKursowWalut\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAK_ListaKursowWalut.WAL_MinimalnaJednostkaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal WAK_Kurs {
                get {
                    try {
                        return ((decimal)(this[this.tableWAK_ListaKursowWalut.WAK_KursColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAK_Kurs\' in table \'WAK_ListaKursowWalut\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAK_ListaKursowWalut.WAK_KursColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.DateTime WAK_DataKursu {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableWAK_ListaKursowWalut.WAK_DataKursuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WAK_DataKursu\' in table \'WAK_ListaKursowWalut\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWAK_ListaKursowWalut.WAK_DataKursuColumn] = value;
                }
            }
            
        }
        
    }
}
