namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DIRDlugoscInterwaluRezerwacji : global::System.Data.DataSet {
        
        private DIR_DlugoscInterwaluRezerwacjiDataTable tableDIR_DlugoscInterwaluRezerwacji;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DIRDlugoscInterwaluRezerwacji() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public DIR_DlugoscInterwaluRezerwacjiDataTable DIR_DlugoscInterwaluRezerwacji {
            get {
                return this.tableDIR_DlugoscInterwaluRezerwacji;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DIRDlugoscInterwaluRezerwacji cln = ((DIRDlugoscInterwaluRezerwacji)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableDIR_DlugoscInterwaluRezerwacji = ((DIR_DlugoscInterwaluRezerwacjiDataTable)(base.Tables["DIR_DlugoscInterwaluRezerwacji"]));
            if ((this.tableDIR_DlugoscInterwaluRezerwacji != null)) {
                this.tableDIR_DlugoscInterwaluRezerwacji.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DIRDlugoscInterwaluRezerwacji";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DIRDlugoscInterwaluRezerwacji.xsd";
            this.EnforceConstraints = true;
            this.tableDIR_DlugoscInterwaluRezerwacji = new DIR_DlugoscInterwaluRezerwacjiDataTable();
            base.Tables.Add(this.tableDIR_DlugoscInterwaluRezerwacji);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class DIR_DlugoscInterwaluRezerwacjiDataTable : global::System.Data.TypedTableBase<DIR_DlugoscInterwaluRezerwacjiRow> {
            
            private global::System.Data.DataColumn columnDIR_ID;
            
            private global::System.Data.DataColumn columnDIR_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public DIR_DlugoscInterwaluRezerwacjiDataTable() {
                this.TableName = "DIR_DlugoscInterwaluRezerwacji";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DIR_IDColumn {
                get {
                    return this.columnDIR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn DIR_NazwaColumn {
                get {
                    return this.columnDIR_Nazwa;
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
            public DIR_DlugoscInterwaluRezerwacjiRow this[int index] {
                get {
                    return ((DIR_DlugoscInterwaluRezerwacjiRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                DIR_DlugoscInterwaluRezerwacjiDataTable cln = ((DIR_DlugoscInterwaluRezerwacjiDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new DIR_DlugoscInterwaluRezerwacjiDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnDIR_ID = base.Columns["DIR_ID"];
                this.columnDIR_Nazwa = base.Columns["DIR_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDIR_ID = new global::System.Data.DataColumn("DIR_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDIR_ID);
                this.columnDIR_Nazwa = new global::System.Data.DataColumn("DIR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDIR_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnDIR_ID}, true));
                this.columnDIR_ID.AllowDBNull = false;
                this.columnDIR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new DIR_DlugoscInterwaluRezerwacjiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(DIR_DlugoscInterwaluRezerwacjiRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class DIR_DlugoscInterwaluRezerwacjiRow : global::System.Data.DataRow {
            
            private DIR_DlugoscInterwaluRezerwacjiDataTable tableDIR_DlugoscInterwaluRezerwacji;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal DIR_DlugoscInterwaluRezerwacjiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableDIR_DlugoscInterwaluRezerwacji = ((DIR_DlugoscInterwaluRezerwacjiDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int DIR_ID {
                get {
                    return ((int)(this[this.tableDIR_DlugoscInterwaluRezerwacji.DIR_IDColumn]));
                }
                set {
                    this[this.tableDIR_DlugoscInterwaluRezerwacji.DIR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string DIR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableDIR_DlugoscInterwaluRezerwacji.DIR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DIR_Nazwa\' in table \'DIR_DlugoscInterwaluRezerwacji\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableDIR_DlugoscInterwaluRezerwacji.DIR_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
