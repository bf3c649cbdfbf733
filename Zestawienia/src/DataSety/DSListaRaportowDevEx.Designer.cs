namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSListaRaportowDevEx : global::System.Data.DataSet {
        
        private RAD_RaportyDevExDataTable tableRAD_RaportyDevEx;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSListaRaportowDevEx() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public RAD_RaportyDevExDataTable RAD_RaportyDevEx {
            get {
                return this.tableRAD_RaportyDevEx;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSListaRaportowDevEx cln = ((DSListaRaportowDevEx)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableRAD_RaportyDevEx = ((RAD_RaportyDevExDataTable)(base.Tables["RAD_RaportyDevEx"]));
            if ((this.tableRAD_RaportyDevEx != null)) {
                this.tableRAD_RaportyDevEx.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSListaRaportowDevEx";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSListaRaportowDevEx.xsd";
            this.EnforceConstraints = true;
            this.tableRAD_RaportyDevEx = new RAD_RaportyDevExDataTable();
            base.Tables.Add(this.tableRAD_RaportyDevEx);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RAD_RaportyDevExDataTable : global::System.Data.TypedTableBase<RAD_RaportyDevExRow> {
            
            private global::System.Data.DataColumn columnRAD_ID;
            
            private global::System.Data.DataColumn columnRAD_Nazwa;
            
            private global::System.Data.DataColumn columnRAD_NazwaRaportu;
            
            private global::System.Data.DataColumn columnRAD_Plik;
            
            private global::System.Data.DataColumn columnRAD_CzyDomyslny;
            
            private global::System.Data.DataColumn columnRAD_CzyWbudowany;
            
            private global::System.Data.DataColumn columnRAD_CzyUkryty;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public RAD_RaportyDevExDataTable() {
                this.TableName = "RAD_RaportyDevEx";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_IDColumn {
                get {
                    return this.columnRAD_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_NazwaColumn {
                get {
                    return this.columnRAD_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_NazwaRaportuColumn {
                get {
                    return this.columnRAD_NazwaRaportu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_PlikColumn {
                get {
                    return this.columnRAD_Plik;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_CzyDomyslnyColumn {
                get {
                    return this.columnRAD_CzyDomyslny;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_CzyWbudowanyColumn {
                get {
                    return this.columnRAD_CzyWbudowany;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn RAD_CzyUkrytyColumn {
                get {
                    return this.columnRAD_CzyUkryty;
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
            public RAD_RaportyDevExRow this[int index] {
                get {
                    return ((RAD_RaportyDevExRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                RAD_RaportyDevExDataTable cln = ((RAD_RaportyDevExDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new RAD_RaportyDevExDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnRAD_ID = base.Columns["RAD_ID"];
                this.columnRAD_Nazwa = base.Columns["RAD_Nazwa"];
                this.columnRAD_NazwaRaportu = base.Columns["RAD_NazwaRaportu"];
                this.columnRAD_Plik = base.Columns["RAD_Plik"];
                this.columnRAD_CzyDomyslny = base.Columns["RAD_CzyDomyslny"];
                this.columnRAD_CzyWbudowany = base.Columns["RAD_CzyWbudowany"];
                this.columnRAD_CzyUkryty = base.Columns["RAD_CzyUkryty"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnRAD_ID = new global::System.Data.DataColumn("RAD_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_ID);
                this.columnRAD_Nazwa = new global::System.Data.DataColumn("RAD_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_Nazwa);
                this.columnRAD_NazwaRaportu = new global::System.Data.DataColumn("RAD_NazwaRaportu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_NazwaRaportu);
                this.columnRAD_Plik = new global::System.Data.DataColumn("RAD_Plik", typeof(byte[]), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_Plik);
                this.columnRAD_CzyDomyslny = new global::System.Data.DataColumn("RAD_CzyDomyslny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_CzyDomyslny);
                this.columnRAD_CzyWbudowany = new global::System.Data.DataColumn("RAD_CzyWbudowany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_CzyWbudowany);
                this.columnRAD_CzyUkryty = new global::System.Data.DataColumn("RAD_CzyUkryty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRAD_CzyUkryty);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnRAD_ID}, true));
                this.columnRAD_ID.AllowDBNull = false;
                this.columnRAD_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RAD_RaportyDevExRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(RAD_RaportyDevExRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RAD_RaportyDevExRow : global::System.Data.DataRow {
            
            private RAD_RaportyDevExDataTable tableRAD_RaportyDevEx;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal RAD_RaportyDevExRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableRAD_RaportyDevEx = ((RAD_RaportyDevExDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int RAD_ID {
                get {
                    return ((int)(this[this.tableRAD_RaportyDevEx.RAD_IDColumn]));
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string RAD_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableRAD_RaportyDevEx.RAD_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAD_Nazwa\' in table \'RAD_RaportyDevEx\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string RAD_NazwaRaportu {
                get {
                    try {
                        return ((string)(this[this.tableRAD_RaportyDevEx.RAD_NazwaRaportuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAD_NazwaRaportu\' in table \'RAD_RaportyDevEx\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_NazwaRaportuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte[] RAD_Plik {
                get {
                    try {
                        return ((byte[])(this[this.tableRAD_RaportyDevEx.RAD_PlikColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAD_Plik\' in table \'RAD_RaportyDevEx\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_PlikColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool RAD_CzyDomyslny {
                get {
                    try {
                        return ((bool)(this[this.tableRAD_RaportyDevEx.RAD_CzyDomyslnyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAD_CzyDomyslny\' in table \'RAD_RaportyDevEx\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_CzyDomyslnyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool RAD_CzyWbudowany {
                get {
                    try {
                        return ((bool)(this[this.tableRAD_RaportyDevEx.RAD_CzyWbudowanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAD_CzyWbudowany\' in table \'RAD_RaportyDevEx\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_CzyWbudowanyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool RAD_CzyUkryty {
                get {
                    try {
                        return ((bool)(this[this.tableRAD_RaportyDevEx.RAD_CzyUkrytyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RAD_CzyUkryty\' in table \'RAD_RaportyDevEx\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableRAD_RaportyDevEx.RAD_CzyUkrytyColumn] = value;
                }
            }
            
        }
        
    }
}
