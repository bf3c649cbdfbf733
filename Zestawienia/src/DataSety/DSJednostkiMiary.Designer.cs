namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSJednostkiMiary : global::System.Data.DataSet {
        
        private JEM_JednostkiMiaryDataTable tableJEM_JednostkiMiary;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSJednostkiMiary() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public JEM_JednostkiMiaryDataTable JEM_JednostkiMiary {
            get {
                return this.tableJEM_JednostkiMiary;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSJednostkiMiary cln = ((DSJednostkiMiary)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableJEM_JednostkiMiary = ((JEM_JednostkiMiaryDataTable)(base.Tables["JEM_JednostkiMiary"]));
            if ((this.tableJEM_JednostkiMiary != null)) {
                this.tableJEM_JednostkiMiary.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSJednostkiMiary";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSJednostkiMiary.xsd";
            this.EnforceConstraints = true;
            this.tableJEM_JednostkiMiary = new JEM_JednostkiMiaryDataTable();
            base.Tables.Add(this.tableJEM_JednostkiMiary);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class JEM_JednostkiMiaryDataTable : global::System.Data.TypedTableBase<JEM_JednostkiMiaryRow> {
            
            private global::System.Data.DataColumn columnJEM_ID;
            
            private global::System.Data.DataColumn columnJEM_Nazwa;
            
            private global::System.Data.DataColumn columnJEM_Opis;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public JEM_JednostkiMiaryDataTable() {
                this.TableName = "JEM_JednostkiMiary";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn JEM_IDColumn {
                get {
                    return this.columnJEM_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn JEM_NazwaColumn {
                get {
                    return this.columnJEM_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn JEM_OpisColumn {
                get {
                    return this.columnJEM_Opis;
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
            public JEM_JednostkiMiaryRow this[int index] {
                get {
                    return ((JEM_JednostkiMiaryRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                JEM_JednostkiMiaryDataTable cln = ((JEM_JednostkiMiaryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new JEM_JednostkiMiaryDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnJEM_ID = base.Columns["JEM_ID"];
                this.columnJEM_Nazwa = base.Columns["JEM_Nazwa"];
                this.columnJEM_Opis = base.Columns["JEM_Opis"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnJEM_ID = new global::System.Data.DataColumn("JEM_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJEM_ID);
                this.columnJEM_Nazwa = new global::System.Data.DataColumn("JEM_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJEM_Nazwa);
                this.columnJEM_Opis = new global::System.Data.DataColumn("JEM_Opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnJEM_Opis);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnJEM_ID}, true));
                this.columnJEM_ID.AllowDBNull = false;
                this.columnJEM_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new JEM_JednostkiMiaryRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(JEM_JednostkiMiaryRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class JEM_JednostkiMiaryRow : global::System.Data.DataRow {
            
            private JEM_JednostkiMiaryDataTable tableJEM_JednostkiMiary;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal JEM_JednostkiMiaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableJEM_JednostkiMiary = ((JEM_JednostkiMiaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte JEM_ID {
                get {
                    return ((byte)(this[this.tableJEM_JednostkiMiary.JEM_IDColumn]));
                }
                set {
                    this[this.tableJEM_JednostkiMiary.JEM_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string JEM_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableJEM_JednostkiMiary.JEM_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JEM_Nazwa\' in table \'JEM_JednostkiMiary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJEM_JednostkiMiary.JEM_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string JEM_Opis {
                get {
                    try {
                        return ((string)(this[this.tableJEM_JednostkiMiary.JEM_OpisColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'JEM_Opis\' in table \'JEM_JednostkiMiary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableJEM_JednostkiMiary.JEM_OpisColumn] = value;
                }
            }
            
        }
        
    }
}
