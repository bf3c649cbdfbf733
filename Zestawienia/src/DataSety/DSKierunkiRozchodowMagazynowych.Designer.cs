namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSKierunkiRozchodowMagazynowych : global::System.Data.DataSet {
        
        private KRM_KierunkiRozchodowMagazynowychDataTable tableKRM_KierunkiRozchodowMagazynowych;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSKierunkiRozchodowMagazynowych() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public KRM_KierunkiRozchodowMagazynowychDataTable KRM_KierunkiRozchodowMagazynowych {
            get {
                return this.tableKRM_KierunkiRozchodowMagazynowych;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSKierunkiRozchodowMagazynowych cln = ((DSKierunkiRozchodowMagazynowych)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableKRM_KierunkiRozchodowMagazynowych = ((KRM_KierunkiRozchodowMagazynowychDataTable)(base.Tables["KRM_KierunkiRozchodowMagazynowych"]));
            if ((this.tableKRM_KierunkiRozchodowMagazynowych != null)) {
                this.tableKRM_KierunkiRozchodowMagazynowych.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSKierunkiRozchodowMagazynowych";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSKierunkiRozchodowMagazynowych.xsd";
            this.EnforceConstraints = true;
            this.tableKRM_KierunkiRozchodowMagazynowych = new KRM_KierunkiRozchodowMagazynowychDataTable();
            base.Tables.Add(this.tableKRM_KierunkiRozchodowMagazynowych);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class KRM_KierunkiRozchodowMagazynowychDataTable : global::System.Data.TypedTableBase<KRM_KierunkiRozchodowMagazynowychRow> {
            
            private global::System.Data.DataColumn columnKRM_ID;
            
            private global::System.Data.DataColumn columnKRM_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public KRM_KierunkiRozchodowMagazynowychDataTable() {
                this.TableName = "KRM_KierunkiRozchodowMagazynowych";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KRM_IDColumn {
                get {
                    return this.columnKRM_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KRM_NazwaColumn {
                get {
                    return this.columnKRM_Nazwa;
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
            public KRM_KierunkiRozchodowMagazynowychRow this[int index] {
                get {
                    return ((KRM_KierunkiRozchodowMagazynowychRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                KRM_KierunkiRozchodowMagazynowychDataTable cln = ((KRM_KierunkiRozchodowMagazynowychDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new KRM_KierunkiRozchodowMagazynowychDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnKRM_ID = base.Columns["KRM_ID"];
                this.columnKRM_Nazwa = base.Columns["KRM_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnKRM_ID = new global::System.Data.DataColumn("KRM_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKRM_ID);
                this.columnKRM_Nazwa = new global::System.Data.DataColumn("KRM_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKRM_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnKRM_ID}, true));
                this.columnKRM_ID.AllowDBNull = false;
                this.columnKRM_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new KRM_KierunkiRozchodowMagazynowychRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(KRM_KierunkiRozchodowMagazynowychRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class KRM_KierunkiRozchodowMagazynowychRow : global::System.Data.DataRow {
            
            private KRM_KierunkiRozchodowMagazynowychDataTable tableKRM_KierunkiRozchodowMagazynowych;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal KRM_KierunkiRozchodowMagazynowychRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKRM_KierunkiRozchodowMagazynowych = ((KRM_KierunkiRozchodowMagazynowychDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int KRM_ID {
                get {
                    return ((int)(this[this.tableKRM_KierunkiRozchodowMagazynowych.KRM_IDColumn]));
                }
                set {
                    this[this.tableKRM_KierunkiRozchodowMagazynowych.KRM_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string KRM_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableKRM_KierunkiRozchodowMagazynowych.KRM_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KRM_Nazwa\' in table \'KRM_KierunkiRozchodowMagazynowych\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKRM_KierunkiRozchodowMagazynowych.KRM_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
