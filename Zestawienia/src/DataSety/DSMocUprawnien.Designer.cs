namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSMocUprawnien : global::System.Data.DataSet {
        
        private OMU_OperatorzyMocUprawnienDataTable tableOMU_OperatorzyMocUprawnien;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSMocUprawnien() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OMU_OperatorzyMocUprawnienDataTable OMU_OperatorzyMocUprawnien {
            get {
                return this.tableOMU_OperatorzyMocUprawnien;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSMocUprawnien cln = ((DSMocUprawnien)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableOMU_OperatorzyMocUprawnien = ((OMU_OperatorzyMocUprawnienDataTable)(base.Tables["OMU_OperatorzyMocUprawnien"]));
            if ((this.tableOMU_OperatorzyMocUprawnien != null)) {
                this.tableOMU_OperatorzyMocUprawnien.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSMocUprawnien";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSMocUprawnien.xsd";
            this.EnforceConstraints = true;
            this.tableOMU_OperatorzyMocUprawnien = new OMU_OperatorzyMocUprawnienDataTable();
            base.Tables.Add(this.tableOMU_OperatorzyMocUprawnien);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OMU_OperatorzyMocUprawnienDataTable : global::System.Data.TypedTableBase<OMU_OperatorzyMocUprawnienRow> {
            
            private global::System.Data.DataColumn columnOMU_ID;
            
            private global::System.Data.DataColumn columnOMU_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public OMU_OperatorzyMocUprawnienDataTable() {
                this.TableName = "OMU_OperatorzyMocUprawnien";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OMU_IDColumn {
                get {
                    return this.columnOMU_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OMU_NazwaColumn {
                get {
                    return this.columnOMU_Nazwa;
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
            public OMU_OperatorzyMocUprawnienRow this[int index] {
                get {
                    return ((OMU_OperatorzyMocUprawnienRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                OMU_OperatorzyMocUprawnienDataTable cln = ((OMU_OperatorzyMocUprawnienDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OMU_OperatorzyMocUprawnienDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnOMU_ID = base.Columns["OMU_ID"];
                this.columnOMU_Nazwa = base.Columns["OMU_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnOMU_ID = new global::System.Data.DataColumn("OMU_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOMU_ID);
                this.columnOMU_Nazwa = new global::System.Data.DataColumn("OMU_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOMU_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnOMU_ID}, true));
                this.columnOMU_ID.AllowDBNull = false;
                this.columnOMU_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OMU_OperatorzyMocUprawnienRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(OMU_OperatorzyMocUprawnienRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OMU_OperatorzyMocUprawnienRow : global::System.Data.DataRow {
            
            private OMU_OperatorzyMocUprawnienDataTable tableOMU_OperatorzyMocUprawnien;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal OMU_OperatorzyMocUprawnienRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableOMU_OperatorzyMocUprawnien = ((OMU_OperatorzyMocUprawnienDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte OMU_ID {
                get {
                    return ((byte)(this[this.tableOMU_OperatorzyMocUprawnien.OMU_IDColumn]));
                }
                set {
                    this[this.tableOMU_OperatorzyMocUprawnien.OMU_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OMU_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableOMU_OperatorzyMocUprawnien.OMU_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OMU_Nazwa\' in table \'OMU_OperatorzyMocUprawnien\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOMU_OperatorzyMocUprawnien.OMU_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
