namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSLokale : global::System.Data.DataSet {
        
        private LOK_LokaleDataTable tableLOK_Lokale;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSLokale() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public LOK_LokaleDataTable LOK_Lokale {
            get {
                return this.tableLOK_Lokale;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSLokale cln = ((DSLokale)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableLOK_Lokale = ((LOK_LokaleDataTable)(base.Tables["LOK_Lokale"]));
            if ((this.tableLOK_Lokale != null)) {
                this.tableLOK_Lokale.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSLokale";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSLokale.xsd";
            this.EnforceConstraints = true;
            this.tableLOK_Lokale = new LOK_LokaleDataTable();
            base.Tables.Add(this.tableLOK_Lokale);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class LOK_LokaleDataTable : global::System.Data.TypedTableBase<LOK_LokaleRow> {
            
            private global::System.Data.DataColumn columnLOK_ID;
            
            private global::System.Data.DataColumn columnLOK_Nazwa;
            
            private global::System.Data.DataColumn columnLOK_Nr;
            
            private global::System.Data.DataColumn columnLOK_Skrot;
            
            private global::System.Data.DataColumn columnLOK_CzyZablokowany;
            
            private global::System.Data.DataColumn columnLOK_CzyCentrala;
            
            private global::System.Data.DataColumn columnLOK_Serwer;
            
            private global::System.Data.DataColumn columnLOK_Uzytkownik;
            
            private global::System.Data.DataColumn columnLOK_Haslo;
            
            private global::System.Data.DataColumn columnLOK_BazaDanych;
            
            private global::System.Data.DataColumn columnLOK_CzyMaPokojeHotelowe;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public LOK_LokaleDataTable() {
                this.TableName = "LOK_Lokale";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_IDColumn {
                get {
                    return this.columnLOK_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_NazwaColumn {
                get {
                    return this.columnLOK_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_NrColumn {
                get {
                    return this.columnLOK_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_SkrotColumn {
                get {
                    return this.columnLOK_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_CzyZablokowanyColumn {
                get {
                    return this.columnLOK_CzyZablokowany;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_CzyCentralaColumn {
                get {
                    return this.columnLOK_CzyCentrala;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_SerwerColumn {
                get {
                    return this.columnLOK_Serwer;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_UzytkownikColumn {
                get {
                    return this.columnLOK_Uzytkownik;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_HasloColumn {
                get {
                    return this.columnLOK_Haslo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_BazaDanychColumn {
                get {
                    return this.columnLOK_BazaDanych;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn LOK_CzyMaPokojeHoteloweColumn {
                get {
                    return this.columnLOK_CzyMaPokojeHotelowe;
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
            public LOK_LokaleRow this[int index] {
                get {
                    return ((LOK_LokaleRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public LOK_LokaleRow FindByLOK_ID(int LOK_ID) {
                return ((LOK_LokaleRow)(this.Rows.Find(new object[] {
                            LOK_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                LOK_LokaleDataTable cln = ((LOK_LokaleDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new LOK_LokaleDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnLOK_ID = base.Columns["LOK_ID"];
                this.columnLOK_Nazwa = base.Columns["LOK_Nazwa"];
                this.columnLOK_Nr = base.Columns["LOK_Nr"];
                this.columnLOK_Skrot = base.Columns["LOK_Skrot"];
                this.columnLOK_CzyZablokowany = base.Columns["LOK_CzyZablokowany"];
                this.columnLOK_CzyCentrala = base.Columns["LOK_CzyCentrala"];
                this.columnLOK_Serwer = base.Columns["LOK_Serwer"];
                this.columnLOK_Uzytkownik = base.Columns["LOK_Uzytkownik"];
                this.columnLOK_Haslo = base.Columns["LOK_Haslo"];
                this.columnLOK_BazaDanych = base.Columns["LOK_BazaDanych"];
                this.columnLOK_CzyMaPokojeHotelowe = base.Columns["LOK_CzyMaPokojeHotelowe"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnLOK_ID = new global::System.Data.DataColumn("LOK_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_ID);
                this.columnLOK_Nazwa = new global::System.Data.DataColumn("LOK_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_Nazwa);
                this.columnLOK_Nr = new global::System.Data.DataColumn("LOK_Nr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_Nr);
                this.columnLOK_Skrot = new global::System.Data.DataColumn("LOK_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_Skrot);
                this.columnLOK_CzyZablokowany = new global::System.Data.DataColumn("LOK_CzyZablokowany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_CzyZablokowany);
                this.columnLOK_CzyCentrala = new global::System.Data.DataColumn("LOK_CzyCentrala", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_CzyCentrala);
                this.columnLOK_Serwer = new global::System.Data.DataColumn("LOK_Serwer", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_Serwer);
                this.columnLOK_Uzytkownik = new global::System.Data.DataColumn("LOK_Uzytkownik", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_Uzytkownik);
                this.columnLOK_Haslo = new global::System.Data.DataColumn("LOK_Haslo", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_Haslo);
                this.columnLOK_BazaDanych = new global::System.Data.DataColumn("LOK_BazaDanych", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_BazaDanych);
                this.columnLOK_CzyMaPokojeHotelowe = new global::System.Data.DataColumn("LOK_CzyMaPokojeHotelowe", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnLOK_CzyMaPokojeHotelowe);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnLOK_ID}, true));
                this.columnLOK_ID.AllowDBNull = false;
                this.columnLOK_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new LOK_LokaleRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(LOK_LokaleRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class LOK_LokaleRow : global::System.Data.DataRow {
            
            private LOK_LokaleDataTable tableLOK_Lokale;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal LOK_LokaleRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableLOK_Lokale = ((LOK_LokaleDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int LOK_ID {
                get {
                    return ((int)(this[this.tableLOK_Lokale.LOK_IDColumn]));
                }
                set {
                    this[this.tableLOK_Lokale.LOK_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LOK_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableLOK_Lokale.LOK_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_Nazwa\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int LOK_Nr {
                get {
                    try {
                        return ((int)(this[this.tableLOK_Lokale.LOK_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_Nr\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LOK_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableLOK_Lokale.LOK_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_Skrot\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool LOK_CzyZablokowany {
                get {
                    try {
                        return ((bool)(this[this.tableLOK_Lokale.LOK_CzyZablokowanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_CzyZablokowany\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_CzyZablokowanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool LOK_CzyCentrala {
                get {
                    try {
                        return ((bool)(this[this.tableLOK_Lokale.LOK_CzyCentralaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_CzyCentrala\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_CzyCentralaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LOK_Serwer {
                get {
                    try {
                        return ((string)(this[this.tableLOK_Lokale.LOK_SerwerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_Serwer\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_SerwerColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LOK_Uzytkownik {
                get {
                    try {
                        return ((string)(this[this.tableLOK_Lokale.LOK_UzytkownikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_Uzytkownik\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_UzytkownikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LOK_Haslo {
                get {
                    try {
                        return ((string)(this[this.tableLOK_Lokale.LOK_HasloColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_Haslo\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_HasloColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string LOK_BazaDanych {
                get {
                    try {
                        return ((string)(this[this.tableLOK_Lokale.LOK_BazaDanychColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_BazaDanych\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_BazaDanychColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool LOK_CzyMaPokojeHotelowe {
                get {
                    try {
                        return ((bool)(this[this.tableLOK_Lokale.LOK_CzyMaPokojeHoteloweColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LOK_CzyMaPokojeHotelowe\' in table \'LOK_Lokale\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableLOK_Lokale.LOK_CzyMaPokojeHoteloweColumn] = value;
                }
            }
            
        }
        
    }
}
