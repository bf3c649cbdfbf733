namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSArtykulyRodzaje : global::System.Data.DataSet {
        
        private ARR_ArtykulyRodzajeDataTable tableARR_ArtykulyRodzaje;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSArtykulyRodzaje() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ARR_ArtykulyRodzajeDataTable ARR_ArtykulyRodzaje {
            get {
                return this.tableARR_ArtykulyRodzaje;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSArtykulyRodzaje cln = ((DSArtykulyRodzaje)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableARR_ArtykulyRodzaje = ((ARR_ArtykulyRodzajeDataTable)(base.Tables["ARR_ArtykulyRodzaje"]));
            if ((this.tableARR_ArtykulyRodzaje != null)) {
                this.tableARR_ArtykulyRodzaje.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSArtykulyRodzaje";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSArtykulyRodzaje.xsd";
            this.EnforceConstraints = true;
            this.tableARR_ArtykulyRodzaje = new ARR_ArtykulyRodzajeDataTable();
            base.Tables.Add(this.tableARR_ArtykulyRodzaje);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ARR_ArtykulyRodzajeDataTable : global::System.Data.TypedTableBase<ARR_ArtykulyRodzajeRow> {
            
            private global::System.Data.DataColumn columnARR_ID;
            
            private global::System.Data.DataColumn columnARR_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ARR_ArtykulyRodzajeDataTable() {
                this.TableName = "ARR_ArtykulyRodzaje";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARR_IDColumn {
                get {
                    return this.columnARR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARR_NazwaColumn {
                get {
                    return this.columnARR_Nazwa;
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
            public ARR_ArtykulyRodzajeRow this[int index] {
                get {
                    return ((ARR_ArtykulyRodzajeRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ARR_ArtykulyRodzajeDataTable cln = ((ARR_ArtykulyRodzajeDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ARR_ArtykulyRodzajeDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnARR_ID = base.Columns["ARR_ID"];
                this.columnARR_Nazwa = base.Columns["ARR_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnARR_ID = new global::System.Data.DataColumn("ARR_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARR_ID);
                this.columnARR_Nazwa = new global::System.Data.DataColumn("ARR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARR_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnARR_ID}, true));
                this.columnARR_ID.AllowDBNull = false;
                this.columnARR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ARR_ArtykulyRodzajeRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ARR_ArtykulyRodzajeRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ARR_ArtykulyRodzajeRow : global::System.Data.DataRow {
            
            private ARR_ArtykulyRodzajeDataTable tableARR_ArtykulyRodzaje;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ARR_ArtykulyRodzajeRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableARR_ArtykulyRodzaje = ((ARR_ArtykulyRodzajeDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte ARR_ID {
                get {
                    return ((byte)(this[this.tableARR_ArtykulyRodzaje.ARR_IDColumn]));
                }
                set {
                    this[this.tableARR_ArtykulyRodzaje.ARR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ARR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableARR_ArtykulyRodzaje.ARR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARR_Nazwa\' in table \'ARR_ArtykulyRodzaje\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARR_ArtykulyRodzaje.ARR_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
