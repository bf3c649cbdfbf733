namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSArtykulyCechy : global::System.Data.DataSet {
        
        private ARC_ArtykulyCechyDataTable tableARC_ArtykulyCechy;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSArtykulyCechy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ARC_ArtykulyCechyDataTable ARC_ArtykulyCechy {
            get {
                return this.tableARC_ArtykulyCechy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSArtykulyCechy cln = ((DSArtykulyCechy)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableARC_ArtykulyCechy = ((ARC_ArtykulyCechyDataTable)(base.Tables["ARC_ArtykulyCechy"]));
            if ((this.tableARC_ArtykulyCechy != null)) {
                this.tableARC_ArtykulyCechy.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSArtykulyCechy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSArtykulyCechy.xsd";
            this.EnforceConstraints = true;
            this.tableARC_ArtykulyCechy = new ARC_ArtykulyCechyDataTable();
            base.Tables.Add(this.tableARC_ArtykulyCechy);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ARC_ArtykulyCechyDataTable : global::System.Data.TypedTableBase<ARC_ArtykulyCechyRow> {
            
            private global::System.Data.DataColumn columnARC_ID;
            
            private global::System.Data.DataColumn columnARC_Nazwa;
            
            private global::System.Data.DataColumn columnARC_Nr;
            
            private global::System.Data.DataColumn columnARC_Skrot;
            
            private global::System.Data.DataColumn columnARC_CzyKalkulowac;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ARC_ArtykulyCechyDataTable() {
                this.TableName = "ARC_ArtykulyCechy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARC_IDColumn {
                get {
                    return this.columnARC_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARC_NazwaColumn {
                get {
                    return this.columnARC_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARC_NrColumn {
                get {
                    return this.columnARC_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARC_SkrotColumn {
                get {
                    return this.columnARC_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARC_CzyKalkulowacColumn {
                get {
                    return this.columnARC_CzyKalkulowac;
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
            public ARC_ArtykulyCechyRow this[int index] {
                get {
                    return ((ARC_ArtykulyCechyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ARC_ArtykulyCechyDataTable cln = ((ARC_ArtykulyCechyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ARC_ArtykulyCechyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnARC_ID = base.Columns["ARC_ID"];
                this.columnARC_Nazwa = base.Columns["ARC_Nazwa"];
                this.columnARC_Nr = base.Columns["ARC_Nr"];
                this.columnARC_Skrot = base.Columns["ARC_Skrot"];
                this.columnARC_CzyKalkulowac = base.Columns["ARC_CzyKalkulowac"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnARC_ID = new global::System.Data.DataColumn("ARC_ID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARC_ID);
                this.columnARC_Nazwa = new global::System.Data.DataColumn("ARC_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARC_Nazwa);
                this.columnARC_Nr = new global::System.Data.DataColumn("ARC_Nr", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARC_Nr);
                this.columnARC_Skrot = new global::System.Data.DataColumn("ARC_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARC_Skrot);
                this.columnARC_CzyKalkulowac = new global::System.Data.DataColumn("ARC_CzyKalkulowac", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARC_CzyKalkulowac);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnARC_ID}, true));
                this.columnARC_ID.AllowDBNull = false;
                this.columnARC_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ARC_ArtykulyCechyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ARC_ArtykulyCechyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ARC_ArtykulyCechyRow : global::System.Data.DataRow {
            
            private ARC_ArtykulyCechyDataTable tableARC_ArtykulyCechy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ARC_ArtykulyCechyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableARC_ArtykulyCechy = ((ARC_ArtykulyCechyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short ARC_ID {
                get {
                    return ((short)(this[this.tableARC_ArtykulyCechy.ARC_IDColumn]));
                }
                set {
                    this[this.tableARC_ArtykulyCechy.ARC_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ARC_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableARC_ArtykulyCechy.ARC_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARC_Nazwa\' in table \'ARC_ArtykulyCechy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARC_ArtykulyCechy.ARC_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short ARC_Nr {
                get {
                    try {
                        return ((short)(this[this.tableARC_ArtykulyCechy.ARC_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARC_Nr\' in table \'ARC_ArtykulyCechy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARC_ArtykulyCechy.ARC_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ARC_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableARC_ArtykulyCechy.ARC_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARC_Skrot\' in table \'ARC_ArtykulyCechy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARC_ArtykulyCechy.ARC_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ARC_CzyKalkulowac {
                get {
                    try {
                        return ((bool)(this[this.tableARC_ArtykulyCechy.ARC_CzyKalkulowacColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARC_CzyKalkulowac\' in table \'ARC_ArtykulyCechy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableARC_ArtykulyCechy.ARC_CzyKalkulowacColumn] = value;
                }
            }
            
        }
        
    }
}
