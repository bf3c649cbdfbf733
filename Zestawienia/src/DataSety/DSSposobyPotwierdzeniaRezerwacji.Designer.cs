namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSSposobyPotwierdzeniaRezerwacji : global::System.Data.DataSet {
        
        private SPR_SposobyPotwierdzeniaRezerwacjiDataTable tableSPR_SposobyPotwierdzeniaRezerwacji;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSSposobyPotwierdzeniaRezerwacji() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SPR_SposobyPotwierdzeniaRezerwacjiDataTable SPR_SposobyPotwierdzeniaRezerwacji {
            get {
                return this.tableSPR_SposobyPotwierdzeniaRezerwacji;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSSposobyPotwierdzeniaRezerwacji cln = ((DSSposobyPotwierdzeniaRezerwacji)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableSPR_SposobyPotwierdzeniaRezerwacji = ((SPR_SposobyPotwierdzeniaRezerwacjiDataTable)(base.Tables["SPR_SposobyPotwierdzeniaRezerwacji"]));
            if ((this.tableSPR_SposobyPotwierdzeniaRezerwacji != null)) {
                this.tableSPR_SposobyPotwierdzeniaRezerwacji.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSSposobyPotwierdzeniaRezerwacji";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSSposobyPotwierdzeniaRezerwacji.xsd";
            this.EnforceConstraints = true;
            this.tableSPR_SposobyPotwierdzeniaRezerwacji = new SPR_SposobyPotwierdzeniaRezerwacjiDataTable();
            base.Tables.Add(this.tableSPR_SposobyPotwierdzeniaRezerwacji);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SPR_SposobyPotwierdzeniaRezerwacjiDataTable : global::System.Data.TypedTableBase<SPR_SposobyPotwierdzeniaRezerwacjiRow> {
            
            private global::System.Data.DataColumn columnSPR_ID;
            
            private global::System.Data.DataColumn columnSPR_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SPR_SposobyPotwierdzeniaRezerwacjiDataTable() {
                this.TableName = "SPR_SposobyPotwierdzeniaRezerwacji";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SPR_IDColumn {
                get {
                    return this.columnSPR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SPR_NazwaColumn {
                get {
                    return this.columnSPR_Nazwa;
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
            public SPR_SposobyPotwierdzeniaRezerwacjiRow this[int index] {
                get {
                    return ((SPR_SposobyPotwierdzeniaRezerwacjiRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                SPR_SposobyPotwierdzeniaRezerwacjiDataTable cln = ((SPR_SposobyPotwierdzeniaRezerwacjiDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SPR_SposobyPotwierdzeniaRezerwacjiDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnSPR_ID = base.Columns["SPR_ID"];
                this.columnSPR_Nazwa = base.Columns["SPR_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnSPR_ID = new global::System.Data.DataColumn("SPR_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPR_ID);
                this.columnSPR_Nazwa = new global::System.Data.DataColumn("SPR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPR_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSPR_ID}, true));
                this.columnSPR_ID.AllowDBNull = false;
                this.columnSPR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SPR_SposobyPotwierdzeniaRezerwacjiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(SPR_SposobyPotwierdzeniaRezerwacjiRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SPR_SposobyPotwierdzeniaRezerwacjiRow : global::System.Data.DataRow {
            
            private SPR_SposobyPotwierdzeniaRezerwacjiDataTable tableSPR_SposobyPotwierdzeniaRezerwacji;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal SPR_SposobyPotwierdzeniaRezerwacjiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSPR_SposobyPotwierdzeniaRezerwacji = ((SPR_SposobyPotwierdzeniaRezerwacjiDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SPR_ID {
                get {
                    return ((int)(this[this.tableSPR_SposobyPotwierdzeniaRezerwacji.SPR_IDColumn]));
                }
                set {
                    this[this.tableSPR_SposobyPotwierdzeniaRezerwacji.SPR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SPR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableSPR_SposobyPotwierdzeniaRezerwacji.SPR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPR_Nazwa\' in table \'SPR_SposobyPotwierdzeniaRezerwacji\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSPR_SposobyPotwierdzeniaRezerwacji.SPR_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
