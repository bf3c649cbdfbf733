namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSKontrahenci : global::System.Data.DataSet {
        
        private KOG_KontrahenciGrupyDataTable tableKOG_KontrahenciGrupy;
        
        private KOT_KontrahenciTypyDataTable tableKOT_KontrahenciTypy;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSKontrahenci() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public KOG_KontrahenciGrupyDataTable KOG_KontrahenciGrupy {
            get {
                return this.tableKOG_KontrahenciGrupy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public KOT_KontrahenciTypyDataTable KOT_KontrahenciTypy {
            get {
                return this.tableKOT_KontrahenciTypy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSKontrahenci cln = ((DSKontrahenci)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableKOG_KontrahenciGrupy = ((KOG_KontrahenciGrupyDataTable)(base.Tables["KOG_KontrahenciGrupy"]));
            if ((this.tableKOG_KontrahenciGrupy != null)) {
                this.tableKOG_KontrahenciGrupy.InitVars();
            }
            this.tableKOT_KontrahenciTypy = ((KOT_KontrahenciTypyDataTable)(base.Tables["KOT_KontrahenciTypy"]));
            if ((this.tableKOT_KontrahenciTypy != null)) {
                this.tableKOT_KontrahenciTypy.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSKontrahenci";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSKontrahenci.xsd";
            this.EnforceConstraints = true;
            this.tableKOG_KontrahenciGrupy = new KOG_KontrahenciGrupyDataTable();
            base.Tables.Add(this.tableKOG_KontrahenciGrupy);
            this.tableKOT_KontrahenciTypy = new KOT_KontrahenciTypyDataTable();
            base.Tables.Add(this.tableKOT_KontrahenciTypy);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class KOG_KontrahenciGrupyDataTable : global::System.Data.TypedTableBase<KOG_KontrahenciGrupyRow> {
            
            private global::System.Data.DataColumn columnKOG_ID;
            
            private global::System.Data.DataColumn columnKOG_Nazwa;
            
            private global::System.Data.DataColumn columnKOG_Skrot;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public KOG_KontrahenciGrupyDataTable() {
                this.TableName = "KOG_KontrahenciGrupy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KOG_IDColumn {
                get {
                    return this.columnKOG_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KOG_NazwaColumn {
                get {
                    return this.columnKOG_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KOG_SkrotColumn {
                get {
                    return this.columnKOG_Skrot;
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
            public KOG_KontrahenciGrupyRow this[int index] {
                get {
                    return ((KOG_KontrahenciGrupyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                KOG_KontrahenciGrupyDataTable cln = ((KOG_KontrahenciGrupyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new KOG_KontrahenciGrupyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnKOG_ID = base.Columns["KOG_ID"];
                this.columnKOG_Nazwa = base.Columns["KOG_Nazwa"];
                this.columnKOG_Skrot = base.Columns["KOG_Skrot"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnKOG_ID = new global::System.Data.DataColumn("KOG_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOG_ID);
                this.columnKOG_Nazwa = new global::System.Data.DataColumn("KOG_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOG_Nazwa);
                this.columnKOG_Skrot = new global::System.Data.DataColumn("KOG_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOG_Skrot);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnKOG_ID}, true));
                this.columnKOG_ID.AllowDBNull = false;
                this.columnKOG_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new KOG_KontrahenciGrupyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(KOG_KontrahenciGrupyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class KOG_KontrahenciGrupyRow : global::System.Data.DataRow {
            
            private KOG_KontrahenciGrupyDataTable tableKOG_KontrahenciGrupy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal KOG_KontrahenciGrupyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKOG_KontrahenciGrupy = ((KOG_KontrahenciGrupyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int KOG_ID {
                get {
                    return ((int)(this[this.tableKOG_KontrahenciGrupy.KOG_IDColumn]));
                }
                set {
                    this[this.tableKOG_KontrahenciGrupy.KOG_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string KOG_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableKOG_KontrahenciGrupy.KOG_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOG_Nazwa\' in table \'KOG_KontrahenciGrupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKOG_KontrahenciGrupy.KOG_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string KOG_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableKOG_KontrahenciGrupy.KOG_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOG_Skrot\' in table \'KOG_KontrahenciGrupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKOG_KontrahenciGrupy.KOG_SkrotColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class KOT_KontrahenciTypyDataTable : global::System.Data.TypedTableBase<KOT_KontrahenciTypyRow> {
            
            private global::System.Data.DataColumn columnKOT_ID;
            
            private global::System.Data.DataColumn columnKOT_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public KOT_KontrahenciTypyDataTable() {
                this.TableName = "KOT_KontrahenciTypy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KOT_IDColumn {
                get {
                    return this.columnKOT_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn KOT_NazwaColumn {
                get {
                    return this.columnKOT_Nazwa;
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
            public KOT_KontrahenciTypyRow this[int index] {
                get {
                    return ((KOT_KontrahenciTypyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                KOT_KontrahenciTypyDataTable cln = ((KOT_KontrahenciTypyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new KOT_KontrahenciTypyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnKOT_ID = base.Columns["KOT_ID"];
                this.columnKOT_Nazwa = base.Columns["KOT_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnKOT_ID = new global::System.Data.DataColumn("KOT_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOT_ID);
                this.columnKOT_Nazwa = new global::System.Data.DataColumn("KOT_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKOT_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnKOT_ID}, true));
                this.columnKOT_ID.AllowDBNull = false;
                this.columnKOT_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new KOT_KontrahenciTypyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(KOT_KontrahenciTypyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class KOT_KontrahenciTypyRow : global::System.Data.DataRow {
            
            private KOT_KontrahenciTypyDataTable tableKOT_KontrahenciTypy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal KOT_KontrahenciTypyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKOT_KontrahenciTypy = ((KOT_KontrahenciTypyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte KOT_ID {
                get {
                    return ((byte)(this[this.tableKOT_KontrahenciTypy.KOT_IDColumn]));
                }
                set {
                    this[this.tableKOT_KontrahenciTypy.KOT_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string KOT_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableKOT_KontrahenciTypy.KOT_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KOT_Nazwa\' in table \'KOT_KontrahenciTypy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKOT_KontrahenciTypy.KOT_NazwaColumn] = value;
                }
            }
            
        }
        
    }
}
