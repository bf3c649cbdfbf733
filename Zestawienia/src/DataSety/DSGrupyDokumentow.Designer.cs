namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSGrupyDokumentow : global::System.Data.DataSet {
        
        private DOG_DokumentyGrupyDataTable tableDOG_DokumentyGrupy;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSGrupyDokumentow() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DOG_DokumentyGrupyDataTable DOG_DokumentyGrupy {
            get {
                return this.tableDOG_DokumentyGrupy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSGrupyDokumentow cln = ((DSGrupyDokumentow)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableDOG_DokumentyGrupy = ((DOG_DokumentyGrupyDataTable)(base.Tables["DOG_DokumentyGrupy"]));
            if ((this.tableDOG_DokumentyGrupy != null)) {
                this.tableDOG_DokumentyGrupy.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSGrupyDokumentow";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSGrupyDokumentow.xsd";
            this.EnforceConstraints = true;
            this.tableDOG_DokumentyGrupy = new DOG_DokumentyGrupyDataTable();
            base.Tables.Add(this.tableDOG_DokumentyGrupy);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DOG_DokumentyGrupyDataTable : global::System.Data.TypedTableBase<DOG_DokumentyGrupyRow> {
            
            private global::System.Data.DataColumn columnDOG_ID;
            
            private global::System.Data.DataColumn columnDOG_Nazwa;
            
            private global::System.Data.DataColumn columnDOG_Skrot;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DOG_DokumentyGrupyDataTable() {
                this.TableName = "DOG_DokumentyGrupy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DOG_IDColumn {
                get {
                    return this.columnDOG_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DOG_NazwaColumn {
                get {
                    return this.columnDOG_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DOG_SkrotColumn {
                get {
                    return this.columnDOG_Skrot;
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
            public DOG_DokumentyGrupyRow this[int index] {
                get {
                    return ((DOG_DokumentyGrupyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                DOG_DokumentyGrupyDataTable cln = ((DOG_DokumentyGrupyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DOG_DokumentyGrupyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnDOG_ID = base.Columns["DOG_ID"];
                this.columnDOG_Nazwa = base.Columns["DOG_Nazwa"];
                this.columnDOG_Skrot = base.Columns["DOG_Skrot"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDOG_ID = new global::System.Data.DataColumn("DOG_ID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOG_ID);
                this.columnDOG_Nazwa = new global::System.Data.DataColumn("DOG_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOG_Nazwa);
                this.columnDOG_Skrot = new global::System.Data.DataColumn("DOG_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDOG_Skrot);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDOG_ID}, true));
                this.columnDOG_ID.AllowDBNull = false;
                this.columnDOG_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DOG_DokumentyGrupyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DOG_DokumentyGrupyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DOG_DokumentyGrupyRow : global::System.Data.DataRow {
            
            private DOG_DokumentyGrupyDataTable tableDOG_DokumentyGrupy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal DOG_DokumentyGrupyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDOG_DokumentyGrupy = ((DOG_DokumentyGrupyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short DOG_ID {
                get {
                    return ((short)(this[this.tableDOG_DokumentyGrupy.DOG_IDColumn]));
                }
                set {
                    this[this.tableDOG_DokumentyGrupy.DOG_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DOG_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableDOG_DokumentyGrupy.DOG_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOG_Nazwa\' in table \'DOG_DokumentyGrupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOG_DokumentyGrupy.DOG_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DOG_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableDOG_DokumentyGrupy.DOG_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOG_Skrot\' in table \'DOG_DokumentyGrupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDOG_DokumentyGrupy.DOG_SkrotColumn] = value;
                }
            }
            
        }
        
    }
}
