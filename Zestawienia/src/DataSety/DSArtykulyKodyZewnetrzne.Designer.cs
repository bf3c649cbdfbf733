namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSArtykulyKodyZewnetrzne : global::System.Data.DataSet {
        
        private ARZ_ArtykulyKodyZewnetrzneDataTable tableARZ_ArtykulyKodyZewnetrzne;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSArtykulyKodyZewnetrzne() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ARZ_ArtykulyKodyZewnetrzneDataTable ARZ_ArtykulyKodyZewnetrzne {
            get {
                return this.tableARZ_ArtykulyKodyZewnetrzne;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSArtykulyKodyZewnetrzne cln = ((DSArtykulyKodyZewnetrzne)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableARZ_ArtykulyKodyZewnetrzne = ((ARZ_ArtykulyKodyZewnetrzneDataTable)(base.Tables["ARZ_ArtykulyKodyZewnetrzne"]));
            if ((this.tableARZ_ArtykulyKodyZewnetrzne != null)) {
                this.tableARZ_ArtykulyKodyZewnetrzne.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSArtykulyKodyZewnetrzne";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSArtykulyKodyZewnetrzne.xsd";
            this.EnforceConstraints = true;
            this.tableARZ_ArtykulyKodyZewnetrzne = new ARZ_ArtykulyKodyZewnetrzneDataTable();
            base.Tables.Add(this.tableARZ_ArtykulyKodyZewnetrzne);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ARZ_ArtykulyKodyZewnetrzneDataTable : global::System.Data.TypedTableBase<ARZ_ArtykulyKodyZewnetrzneRow> {
            
            private global::System.Data.DataColumn columnARZ_ID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ARZ_ArtykulyKodyZewnetrzneDataTable() {
                this.TableName = "ARZ_ArtykulyKodyZewnetrzne";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ARZ_IDColumn {
                get {
                    return this.columnARZ_ID;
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
            public ARZ_ArtykulyKodyZewnetrzneRow this[int index] {
                get {
                    return ((ARZ_ArtykulyKodyZewnetrzneRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ARZ_ArtykulyKodyZewnetrzneDataTable cln = ((ARZ_ArtykulyKodyZewnetrzneDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ARZ_ArtykulyKodyZewnetrzneDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnARZ_ID = base.Columns["ARZ_ID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnARZ_ID = new global::System.Data.DataColumn("ARZ_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARZ_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnARZ_ID}, true));
                this.columnARZ_ID.AllowDBNull = false;
                this.columnARZ_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ARZ_ArtykulyKodyZewnetrzneRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ARZ_ArtykulyKodyZewnetrzneRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ARZ_ArtykulyKodyZewnetrzneRow : global::System.Data.DataRow {
            
            private ARZ_ArtykulyKodyZewnetrzneDataTable tableARZ_ArtykulyKodyZewnetrzne;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ARZ_ArtykulyKodyZewnetrzneRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableARZ_ArtykulyKodyZewnetrzne = ((ARZ_ArtykulyKodyZewnetrzneDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ARZ_ID {
                get {
                    return ((int)(this[this.tableARZ_ArtykulyKodyZewnetrzne.ARZ_IDColumn]));
                }
                set {
                    this[this.tableARZ_ArtykulyKodyZewnetrzne.ARZ_IDColumn] = value;
                }
            }
            
        }
        
    }
}
