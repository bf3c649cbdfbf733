namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSArtykulyTypCeny : global::System.Data.DataSet {
        
        private ATC_ArtykulyTypCenyDataTable tableATC_ArtykulyTypCeny;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSArtykulyTypCeny() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ATC_ArtykulyTypCenyDataTable ATC_ArtykulyTypCeny {
            get {
                return this.tableATC_ArtykulyTypCeny;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSArtykulyTypCeny cln = ((DSArtykulyTypCeny)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableATC_ArtykulyTypCeny = ((ATC_ArtykulyTypCenyDataTable)(base.Tables["ATC_ArtykulyTypCeny"]));
            if ((this.tableATC_ArtykulyTypCeny != null)) {
                this.tableATC_ArtykulyTypCeny.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSArtykulyTypCeny";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSArtykulyTypCeny.xsd";
            this.EnforceConstraints = true;
            this.tableATC_ArtykulyTypCeny = new ATC_ArtykulyTypCenyDataTable();
            base.Tables.Add(this.tableATC_ArtykulyTypCeny);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ATC_ArtykulyTypCenyDataTable : global::System.Data.TypedTableBase<ATC_ArtykulyTypCenyRow> {
            
            private global::System.Data.DataColumn columnATC_ID;
            
            private global::System.Data.DataColumn columnATC_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ATC_ArtykulyTypCenyDataTable() {
                this.TableName = "ATC_ArtykulyTypCeny";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ATC_IDColumn {
                get {
                    return this.columnATC_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ATC_NazwaColumn {
                get {
                    return this.columnATC_Nazwa;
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
            public ATC_ArtykulyTypCenyRow this[int index] {
                get {
                    return ((ATC_ArtykulyTypCenyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ATC_ArtykulyTypCenyDataTable cln = ((ATC_ArtykulyTypCenyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ATC_ArtykulyTypCenyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnATC_ID = base.Columns["ATC_ID"];
                this.columnATC_Nazwa = base.Columns["ATC_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnATC_ID = new global::System.Data.DataColumn("ATC_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnATC_ID);
                this.columnATC_Nazwa = new global::System.Data.DataColumn("ATC_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnATC_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnATC_ID}, true));
                this.columnATC_ID.AllowDBNull = false;
                this.columnATC_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ATC_ArtykulyTypCenyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ATC_ArtykulyTypCenyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ATC_ArtykulyTypCenyRow : global::System.Data.DataRow {
            
            private ATC_ArtykulyTypCenyDataTable tableATC_ArtykulyTypCeny;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ATC_ArtykulyTypCenyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableATC_ArtykulyTypCeny = ((ATC_ArtykulyTypCenyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte ATC_ID {
                get {
                    return ((byte)(this[this.tableATC_ArtykulyTypCeny.ATC_IDColumn]));
                }
                set {
                    this[this.tableATC_ArtykulyTypCeny.ATC_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ATC_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableATC_ArtykulyTypCeny.ATC_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ATC_Nazwa\' in table \'ATC_ArtykulyTypCeny\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableATC_ArtykulyTypCeny.ATC_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
