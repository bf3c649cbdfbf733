namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSTypySystemowZewnetrznych : global::System.Data.DataSet {
        
        private TSZ_TypySystemowZewnetrznychDataTable tableTSZ_TypySystemowZewnetrznych;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSTypySystemowZewnetrznych() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TSZ_TypySystemowZewnetrznychDataTable TSZ_TypySystemowZewnetrznych {
            get {
                return this.tableTSZ_TypySystemowZewnetrznych;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSTypySystemowZewnetrznych cln = ((DSTypySystemowZewnetrznych)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableTSZ_TypySystemowZewnetrznych = ((TSZ_TypySystemowZewnetrznychDataTable)(base.Tables["TSZ_TypySystemowZewnetrznych"]));
            if ((this.tableTSZ_TypySystemowZewnetrznych != null)) {
                this.tableTSZ_TypySystemowZewnetrznych.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSTypySystemowZewnetrznych";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSTypySystemowZewnetrznych.xsd";
            this.EnforceConstraints = true;
            this.tableTSZ_TypySystemowZewnetrznych = new TSZ_TypySystemowZewnetrznychDataTable();
            base.Tables.Add(this.tableTSZ_TypySystemowZewnetrznych);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TSZ_TypySystemowZewnetrznychDataTable : global::System.Data.TypedTableBase<TSZ_TypySystemowZewnetrznychRow> {
            
            private global::System.Data.DataColumn columnTSZ_ID;
            
            private global::System.Data.DataColumn columnTSZ_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public TSZ_TypySystemowZewnetrznychDataTable() {
                this.TableName = "TSZ_TypySystemowZewnetrznych";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TSZ_IDColumn {
                get {
                    return this.columnTSZ_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TSZ_NazwaColumn {
                get {
                    return this.columnTSZ_Nazwa;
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
            public TSZ_TypySystemowZewnetrznychRow this[int index] {
                get {
                    return ((TSZ_TypySystemowZewnetrznychRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                TSZ_TypySystemowZewnetrznychDataTable cln = ((TSZ_TypySystemowZewnetrznychDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TSZ_TypySystemowZewnetrznychDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnTSZ_ID = base.Columns["TSZ_ID"];
                this.columnTSZ_Nazwa = base.Columns["TSZ_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnTSZ_ID = new global::System.Data.DataColumn("TSZ_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTSZ_ID);
                this.columnTSZ_Nazwa = new global::System.Data.DataColumn("TSZ_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTSZ_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnTSZ_ID}, true));
                this.columnTSZ_ID.AllowDBNull = false;
                this.columnTSZ_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TSZ_TypySystemowZewnetrznychRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(TSZ_TypySystemowZewnetrznychRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TSZ_TypySystemowZewnetrznychRow : global::System.Data.DataRow {
            
            private TSZ_TypySystemowZewnetrznychDataTable tableTSZ_TypySystemowZewnetrznych;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal TSZ_TypySystemowZewnetrznychRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTSZ_TypySystemowZewnetrznych = ((TSZ_TypySystemowZewnetrznychDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int TSZ_ID {
                get {
                    return ((int)(this[this.tableTSZ_TypySystemowZewnetrznych.TSZ_IDColumn]));
                }
                set {
                    this[this.tableTSZ_TypySystemowZewnetrznych.TSZ_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string TSZ_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableTSZ_TypySystemowZewnetrznych.TSZ_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TSZ_Nazwa\' in table \'TSZ_TypySystemowZewnetrznych\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTSZ_TypySystemowZewnetrznych.TSZ_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
