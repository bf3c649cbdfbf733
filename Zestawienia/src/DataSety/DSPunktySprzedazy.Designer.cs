namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSPunktySprzedazy : global::System.Data.DataSet {
        
        private SSP_StanowiskaSprzedazyDataTable tableSSP_StanowiskaSprzedazy;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSPunktySprzedazy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SSP_StanowiskaSprzedazyDataTable SSP_StanowiskaSprzedazy {
            get {
                return this.tableSSP_StanowiskaSprzedazy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSPunktySprzedazy cln = ((DSPunktySprzedazy)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableSSP_StanowiskaSprzedazy = ((SSP_StanowiskaSprzedazyDataTable)(base.Tables["SSP_StanowiskaSprzedazy"]));
            if ((this.tableSSP_StanowiskaSprzedazy != null)) {
                this.tableSSP_StanowiskaSprzedazy.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSPunktySprzedazy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSPunktySprzedazy.xsd";
            this.EnforceConstraints = true;
            this.tableSSP_StanowiskaSprzedazy = new SSP_StanowiskaSprzedazyDataTable();
            base.Tables.Add(this.tableSSP_StanowiskaSprzedazy);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SSP_StanowiskaSprzedazyDataTable : global::System.Data.TypedTableBase<SSP_StanowiskaSprzedazyRow> {
            
            private global::System.Data.DataColumn columnSSP_ID;
            
            private global::System.Data.DataColumn columnSSP_Nazwa;
            
            private global::System.Data.DataColumn columnSSP_Nr;
            
            private global::System.Data.DataColumn columnSSP_Skrot;
            
            private global::System.Data.DataColumn columnSSP_SSGID;
            
            private global::System.Data.DataColumn columnSSP_SSTID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SSP_StanowiskaSprzedazyDataTable() {
                this.TableName = "SSP_StanowiskaSprzedazy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SSP_IDColumn {
                get {
                    return this.columnSSP_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SSP_NazwaColumn {
                get {
                    return this.columnSSP_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SSP_NrColumn {
                get {
                    return this.columnSSP_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SSP_SkrotColumn {
                get {
                    return this.columnSSP_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SSP_SSGIDColumn {
                get {
                    return this.columnSSP_SSGID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SSP_SSTIDColumn {
                get {
                    return this.columnSSP_SSTID;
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
            public SSP_StanowiskaSprzedazyRow this[int index] {
                get {
                    return ((SSP_StanowiskaSprzedazyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SSP_StanowiskaSprzedazyRow FindBySSP_ID(int SSP_ID) {
                return ((SSP_StanowiskaSprzedazyRow)(this.Rows.Find(new object[] {
                            SSP_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                SSP_StanowiskaSprzedazyDataTable cln = ((SSP_StanowiskaSprzedazyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SSP_StanowiskaSprzedazyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnSSP_ID = base.Columns["SSP_ID"];
                this.columnSSP_Nazwa = base.Columns["SSP_Nazwa"];
                this.columnSSP_Nr = base.Columns["SSP_Nr"];
                this.columnSSP_Skrot = base.Columns["SSP_Skrot"];
                this.columnSSP_SSGID = base.Columns["SSP_SSGID"];
                this.columnSSP_SSTID = base.Columns["SSP_SSTID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnSSP_ID = new global::System.Data.DataColumn("SSP_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_ID);
                this.columnSSP_Nazwa = new global::System.Data.DataColumn("SSP_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_Nazwa);
                this.columnSSP_Nr = new global::System.Data.DataColumn("SSP_Nr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_Nr);
                this.columnSSP_Skrot = new global::System.Data.DataColumn("SSP_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_Skrot);
                this.columnSSP_SSGID = new global::System.Data.DataColumn("SSP_SSGID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_SSGID);
                this.columnSSP_SSTID = new global::System.Data.DataColumn("SSP_SSTID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSSP_SSTID);
                // Opis typu i opis połączenia stanowiska (kasy ECR czytają je z wiersza przez nazwę kolumny)
                base.Columns.Add(new global::System.Data.DataColumn("SSP_OpisTypu", typeof(string), null, global::System.Data.MappingType.Element));
                base.Columns.Add(new global::System.Data.DataColumn("SSP_OpisPolaczenia", typeof(string), null, global::System.Data.MappingType.Element));
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSSP_ID}, true));
                this.columnSSP_ID.AllowDBNull = false;
                this.columnSSP_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SSP_StanowiskaSprzedazyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(SSP_StanowiskaSprzedazyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SSP_StanowiskaSprzedazyRow : global::System.Data.DataRow {
            
            private SSP_StanowiskaSprzedazyDataTable tableSSP_StanowiskaSprzedazy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal SSP_StanowiskaSprzedazyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSSP_StanowiskaSprzedazy = ((SSP_StanowiskaSprzedazyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SSP_ID {
                get {
                    return ((int)(this[this.tableSSP_StanowiskaSprzedazy.SSP_IDColumn]));
                }
                set {
                    this[this.tableSSP_StanowiskaSprzedazy.SSP_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SSP_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableSSP_StanowiskaSprzedazy.SSP_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSP_Nazwa\' in table \'SSP_StanowiskaSprzedazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSSP_StanowiskaSprzedazy.SSP_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SSP_Nr {
                get {
                    try {
                        return ((int)(this[this.tableSSP_StanowiskaSprzedazy.SSP_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSP_Nr\' in table \'SSP_StanowiskaSprzedazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSSP_StanowiskaSprzedazy.SSP_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SSP_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableSSP_StanowiskaSprzedazy.SSP_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSP_Skrot\' in table \'SSP_StanowiskaSprzedazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSSP_StanowiskaSprzedazy.SSP_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short SSP_SSGID {
                get {
                    try {
                        return ((short)(this[this.tableSSP_StanowiskaSprzedazy.SSP_SSGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSP_SSGID\' in table \'SSP_StanowiskaSprzedazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSSP_StanowiskaSprzedazy.SSP_SSGIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte SSP_SSTID {
                get {
                    try {
                        return ((byte)(this[this.tableSSP_StanowiskaSprzedazy.SSP_SSTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SSP_SSTID\' in table \'SSP_StanowiskaSprzedazy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSSP_StanowiskaSprzedazy.SSP_SSTIDColumn] = value;
                }
            }
            
        }
        
    }
}
