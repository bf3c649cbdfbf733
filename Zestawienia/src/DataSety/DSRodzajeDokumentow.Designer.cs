namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSRodzajeDokumentow : global::System.Data.DataSet {
        
        private DOR_DokumentyRodzajeDataTable tableDOR_DokumentyRodzaje;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSRodzajeDokumentow() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DOR_DokumentyRodzajeDataTable DOR_DokumentyRodzaje {
            get {
                return this.tableDOR_DokumentyRodzaje;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSRodzajeDokumentow cln = ((DSRodzajeDokumentow)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableDOR_DokumentyRodzaje = ((DOR_DokumentyRodzajeDataTable)(base.Tables["DOR_DokumentyRodzaje"]));
            if ((this.tableDOR_DokumentyRodzaje != null)) {
                this.tableDOR_DokumentyRodzaje.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSRodzajeDokumentow";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSRodzajeDokumentow.xsd";
            this.EnforceConstraints = true;
            this.tableDOR_DokumentyRodzaje = new DOR_DokumentyRodzajeDataTable();
            base.Tables.Add(this.tableDOR_DokumentyRodzaje);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DOR_DokumentyRodzajeDataTable : global::System.Data.TypedTableBase<DOR_DokumentyRodzajeRow> {
            
            private global::System.Data.DataColumn columnDOR_ID;
            
            private global::System.Data.DataColumn columnDOR_Nazwa;
            
            private global::System.Data.DataColumn columnDOR_Skrot;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DOR_DokumentyRodzajeDataTable() {
                this.TableName = "DOR_DokumentyRodzaje";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DOR_IDColumn {
                get {
                    return this.columnDOR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DOR_NazwaColumn {
                get {
                    return this.columnDOR_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DOR_SkrotColumn {
                get {
                    return this.columnDOR_Skrot;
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
            public DOR_DokumentyRodzajeRow this[int index] {
                get {
                    return ((DOR_DokumentyRodzajeRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                DOR_DokumentyRodzajeDataTable cln = ((DOR_DokumentyRodzajeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DOR_DokumentyRodzajeDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnDOR_ID = base.Columns["DOR_ID"];
                this.columnDOR_Nazwa = base.Columns["DOR_Nazwa"];
                this.columnDOR_Skrot = base.Columns["DOR_Skrot"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDOR_ID = new global::System.Data.DataColumn("DOR_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOR_ID);
                this.columnDOR_Nazwa = new global::System.Data.DataColumn("DOR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOR_Nazwa);
                this.columnDOR_Skrot = new global::System.Data.DataColumn("DOR_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOR_Skrot);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDOR_ID}, true));
                this.columnDOR_ID.AllowDBNull = false;
                this.columnDOR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DOR_DokumentyRodzajeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DOR_DokumentyRodzajeRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DOR_DokumentyRodzajeRow : global::System.Data.DataRow {
            
            private DOR_DokumentyRodzajeDataTable tableDOR_DokumentyRodzaje;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal DOR_DokumentyRodzajeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOR_DokumentyRodzaje = ((DOR_DokumentyRodzajeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte DOR_ID {
                get {
                    return ((byte)(this[this.tableDOR_DokumentyRodzaje.DOR_IDColumn]));
                }
                set {
                    this[this.tableDOR_DokumentyRodzaje.DOR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DOR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableDOR_DokumentyRodzaje.DOR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOR_Nazwa\' in table \'DOR_DokumentyRodzaje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOR_DokumentyRodzaje.DOR_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DOR_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableDOR_DokumentyRodzaje.DOR_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOR_Skrot\' in table \'DOR_DokumentyRodzaje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOR_DokumentyRodzaje.DOR_SkrotColumn] = value;
                }
            }
            
        }
        
    }
}
