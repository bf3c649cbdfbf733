namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSMagazyny : global::System.Data.DataSet {
        
        private MAG_MagazynyDataTable tableMAG_Magazyny;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSMagazyny() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public MAG_MagazynyDataTable MAG_Magazyny {
            get {
                return this.tableMAG_Magazyny;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSMagazyny cln = ((DSMagazyny)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableMAG_Magazyny = ((MAG_MagazynyDataTable)(base.Tables["MAG_Magazyny"]));
            if ((this.tableMAG_Magazyny != null)) {
                this.tableMAG_Magazyny.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSMagazyny";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSMagazyny.xsd";
            this.EnforceConstraints = true;
            this.tableMAG_Magazyny = new MAG_MagazynyDataTable();
            base.Tables.Add(this.tableMAG_Magazyny);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class MAG_MagazynyDataTable : global::System.Data.TypedTableBase<MAG_MagazynyRow> {
            
            private global::System.Data.DataColumn columnMAG_ID;
            
            private global::System.Data.DataColumn columnMAG_Nazwa;
            
            private global::System.Data.DataColumn columnMAG_Nr;
            
            private global::System.Data.DataColumn columnMAG_Skrot;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public MAG_MagazynyDataTable() {
                this.TableName = "MAG_Magazyny";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MAG_IDColumn {
                get {
                    return this.columnMAG_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MAG_NazwaColumn {
                get {
                    return this.columnMAG_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MAG_NrColumn {
                get {
                    return this.columnMAG_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn MAG_SkrotColumn {
                get {
                    return this.columnMAG_Skrot;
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
            public MAG_MagazynyRow this[int index] {
                get {
                    return ((MAG_MagazynyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                MAG_MagazynyDataTable cln = ((MAG_MagazynyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new MAG_MagazynyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnMAG_ID = base.Columns["MAG_ID"];
                this.columnMAG_Nazwa = base.Columns["MAG_Nazwa"];
                this.columnMAG_Nr = base.Columns["MAG_Nr"];
                this.columnMAG_Skrot = base.Columns["MAG_Skrot"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnMAG_ID = new global::System.Data.DataColumn("MAG_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAG_ID);
                this.columnMAG_Nazwa = new global::System.Data.DataColumn("MAG_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAG_Nazwa);
                this.columnMAG_Nr = new global::System.Data.DataColumn("MAG_Nr", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAG_Nr);
                this.columnMAG_Skrot = new global::System.Data.DataColumn("MAG_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMAG_Skrot);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnMAG_ID}, true));
                this.columnMAG_ID.AllowDBNull = false;
                this.columnMAG_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new MAG_MagazynyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(MAG_MagazynyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class MAG_MagazynyRow : global::System.Data.DataRow {
            
            private MAG_MagazynyDataTable tableMAG_Magazyny;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal MAG_MagazynyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableMAG_Magazyny = ((MAG_MagazynyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MAG_ID {
                get {
                    return ((int)(this[this.tableMAG_Magazyny.MAG_IDColumn]));
                }
                set {
                    this[this.tableMAG_Magazyny.MAG_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string MAG_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableMAG_Magazyny.MAG_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAG_Nazwa\' in table \'MAG_Magazyny\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMAG_Magazyny.MAG_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int MAG_Nr {
                get {
                    try {
                        return ((int)(this[this.tableMAG_Magazyny.MAG_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAG_Nr\' in table \'MAG_Magazyny\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMAG_Magazyny.MAG_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string MAG_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableMAG_Magazyny.MAG_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MAG_Skrot\' in table \'MAG_Magazyny\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableMAG_Magazyny.MAG_SkrotColumn] = value;
                }
            }
            
        }
        
    }
}
