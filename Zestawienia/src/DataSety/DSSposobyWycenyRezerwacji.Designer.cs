namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSSposobyWycenyRezerwacji : global::System.Data.DataSet {
        
        private SWR_SposobyWycenyRezerwacjiDataTable tableSWR_SposobyWycenyRezerwacji;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSSposobyWycenyRezerwacji() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SWR_SposobyWycenyRezerwacjiDataTable SWR_SposobyWycenyRezerwacji {
            get {
                return this.tableSWR_SposobyWycenyRezerwacji;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSSposobyWycenyRezerwacji cln = ((DSSposobyWycenyRezerwacji)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableSWR_SposobyWycenyRezerwacji = ((SWR_SposobyWycenyRezerwacjiDataTable)(base.Tables["SWR_SposobyWycenyRezerwacji"]));
            if ((this.tableSWR_SposobyWycenyRezerwacji != null)) {
                this.tableSWR_SposobyWycenyRezerwacji.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSSposobyWycenyRezerwacji";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSSposobyWycenyRezerwacji.xsd";
            this.EnforceConstraints = true;
            this.tableSWR_SposobyWycenyRezerwacji = new SWR_SposobyWycenyRezerwacjiDataTable();
            base.Tables.Add(this.tableSWR_SposobyWycenyRezerwacji);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SWR_SposobyWycenyRezerwacjiDataTable : global::System.Data.TypedTableBase<SWR_SposobyWycenyRezerwacjiRow> {
            
            private global::System.Data.DataColumn columnSWR_ID;
            
            private global::System.Data.DataColumn columnSWR_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SWR_SposobyWycenyRezerwacjiDataTable() {
                this.TableName = "SWR_SposobyWycenyRezerwacji";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SWR_IDColumn {
                get {
                    return this.columnSWR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SWR_NazwaColumn {
                get {
                    return this.columnSWR_Nazwa;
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
            public SWR_SposobyWycenyRezerwacjiRow this[int index] {
                get {
                    return ((SWR_SposobyWycenyRezerwacjiRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                SWR_SposobyWycenyRezerwacjiDataTable cln = ((SWR_SposobyWycenyRezerwacjiDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SWR_SposobyWycenyRezerwacjiDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnSWR_ID = base.Columns["SWR_ID"];
                this.columnSWR_Nazwa = base.Columns["SWR_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnSWR_ID = new global::System.Data.DataColumn("SWR_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSWR_ID);
                this.columnSWR_Nazwa = new global::System.Data.DataColumn("SWR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSWR_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSWR_ID}, true));
                this.columnSWR_ID.AllowDBNull = false;
                this.columnSWR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SWR_SposobyWycenyRezerwacjiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(SWR_SposobyWycenyRezerwacjiRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SWR_SposobyWycenyRezerwacjiRow : global::System.Data.DataRow {
            
            private SWR_SposobyWycenyRezerwacjiDataTable tableSWR_SposobyWycenyRezerwacji;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal SWR_SposobyWycenyRezerwacjiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSWR_SposobyWycenyRezerwacji = ((SWR_SposobyWycenyRezerwacjiDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte SWR_ID {
                get {
                    return ((byte)(this[this.tableSWR_SposobyWycenyRezerwacji.SWR_IDColumn]));
                }
                set {
                    this[this.tableSWR_SposobyWycenyRezerwacji.SWR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SWR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableSWR_SposobyWycenyRezerwacji.SWR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SWR_Nazwa\' in table \'SWR_SposobyWycenyRezerwacji\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSWR_SposobyWycenyRezerwacji.SWR_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
