namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSCenniki : global::System.Data.DataSet {
        
        private CEN_CennikiDataTable tableCEN_Cenniki;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSCenniki() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public CEN_CennikiDataTable CEN_Cenniki {
            get {
                return this.tableCEN_Cenniki;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSCenniki cln = ((DSCenniki)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableCEN_Cenniki = ((CEN_CennikiDataTable)(base.Tables["CEN_Cenniki"]));
            if ((this.tableCEN_Cenniki != null)) {
                this.tableCEN_Cenniki.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSCenniki";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSCenniki.xsd";
            this.EnforceConstraints = true;
            this.tableCEN_Cenniki = new CEN_CennikiDataTable();
            base.Tables.Add(this.tableCEN_Cenniki);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class CEN_CennikiDataTable : global::System.Data.TypedTableBase<CEN_CennikiRow> {
            
            private global::System.Data.DataColumn columnCEN_ID;
            
            private global::System.Data.DataColumn columnCEN_Nazwa;
            
            private global::System.Data.DataColumn columnCEN_Nr;
            
            private global::System.Data.DataColumn columnCEN_Skrot;
            
            private global::System.Data.DataColumn columnCEN_CzyZablokowany;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public CEN_CennikiDataTable() {
                this.TableName = "CEN_Cenniki";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CEN_IDColumn {
                get {
                    return this.columnCEN_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CEN_NazwaColumn {
                get {
                    return this.columnCEN_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CEN_NrColumn {
                get {
                    return this.columnCEN_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CEN_SkrotColumn {
                get {
                    return this.columnCEN_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn CEN_CzyZablokowanyColumn {
                get {
                    return this.columnCEN_CzyZablokowany;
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
            public CEN_CennikiRow this[int index] {
                get {
                    return ((CEN_CennikiRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                CEN_CennikiDataTable cln = ((CEN_CennikiDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new CEN_CennikiDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnCEN_ID = base.Columns["CEN_ID"];
                this.columnCEN_Nazwa = base.Columns["CEN_Nazwa"];
                this.columnCEN_Nr = base.Columns["CEN_Nr"];
                this.columnCEN_Skrot = base.Columns["CEN_Skrot"];
                this.columnCEN_CzyZablokowany = base.Columns["CEN_CzyZablokowany"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnCEN_ID = new global::System.Data.DataColumn("CEN_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCEN_ID);
                this.columnCEN_Nazwa = new global::System.Data.DataColumn("CEN_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCEN_Nazwa);
                this.columnCEN_Nr = new global::System.Data.DataColumn("CEN_Nr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCEN_Nr);
                this.columnCEN_Skrot = new global::System.Data.DataColumn("CEN_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCEN_Skrot);
                this.columnCEN_CzyZablokowany = new global::System.Data.DataColumn("CEN_CzyZablokowany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCEN_CzyZablokowany);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnCEN_ID}, true));
                this.columnCEN_ID.AllowDBNull = false;
                this.columnCEN_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new CEN_CennikiRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(CEN_CennikiRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class CEN_CennikiRow : global::System.Data.DataRow {
            
            private CEN_CennikiDataTable tableCEN_Cenniki;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal CEN_CennikiRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableCEN_Cenniki = ((CEN_CennikiDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int CEN_ID {
                get {
                    return ((int)(this[this.tableCEN_Cenniki.CEN_IDColumn]));
                }
                set {
                    this[this.tableCEN_Cenniki.CEN_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string CEN_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableCEN_Cenniki.CEN_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CEN_Nazwa\' in table \'CEN_Cenniki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCEN_Cenniki.CEN_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int CEN_Nr {
                get {
                    try {
                        return ((int)(this[this.tableCEN_Cenniki.CEN_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CEN_Nr\' in table \'CEN_Cenniki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCEN_Cenniki.CEN_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string CEN_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableCEN_Cenniki.CEN_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CEN_Skrot\' in table \'CEN_Cenniki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCEN_Cenniki.CEN_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool CEN_CzyZablokowany {
                get {
                    try {
                        return ((bool)(this[this.tableCEN_Cenniki.CEN_CzyZablokowanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CEN_CzyZablokowany\' in table \'CEN_Cenniki\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableCEN_Cenniki.CEN_CzyZablokowanyColumn] = value;
                }
            }
            
        }
        
    }
}
