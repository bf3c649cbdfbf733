namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSOperatorzy : global::System.Data.DataSet {
        
        private SPO_StanowiskaPracyOperatorowDataTable tableSPO_StanowiskaPracyOperatorow;
        
        private OPR_OperatorzyDataTable tableOPR_Operatorzy;
        
        private OPG_OperatorzyGrupyDataTable tableOPG_OperatorzyGrupy;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSOperatorzy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public SPO_StanowiskaPracyOperatorowDataTable SPO_StanowiskaPracyOperatorow {
            get {
                return this.tableSPO_StanowiskaPracyOperatorow;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OPR_OperatorzyDataTable OPR_Operatorzy {
            get {
                return this.tableOPR_Operatorzy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public OPG_OperatorzyGrupyDataTable OPG_OperatorzyGrupy {
            get {
                return this.tableOPG_OperatorzyGrupy;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSOperatorzy cln = ((DSOperatorzy)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableSPO_StanowiskaPracyOperatorow = ((SPO_StanowiskaPracyOperatorowDataTable)(base.Tables["SPO_StanowiskaPracyOperatorow"]));
            if ((this.tableSPO_StanowiskaPracyOperatorow != null)) {
                this.tableSPO_StanowiskaPracyOperatorow.InitVars();
            }
            this.tableOPR_Operatorzy = ((OPR_OperatorzyDataTable)(base.Tables["OPR_Operatorzy"]));
            if ((this.tableOPR_Operatorzy != null)) {
                this.tableOPR_Operatorzy.InitVars();
            }
            this.tableOPG_OperatorzyGrupy = ((OPG_OperatorzyGrupyDataTable)(base.Tables["OPG_OperatorzyGrupy"]));
            if ((this.tableOPG_OperatorzyGrupy != null)) {
                this.tableOPG_OperatorzyGrupy.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSOperatorzy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSOperatorzy.xsd";
            this.EnforceConstraints = true;
            this.tableSPO_StanowiskaPracyOperatorow = new SPO_StanowiskaPracyOperatorowDataTable();
            base.Tables.Add(this.tableSPO_StanowiskaPracyOperatorow);
            this.tableOPR_Operatorzy = new OPR_OperatorzyDataTable();
            base.Tables.Add(this.tableOPR_Operatorzy);
            this.tableOPG_OperatorzyGrupy = new OPG_OperatorzyGrupyDataTable();
            base.Tables.Add(this.tableOPG_OperatorzyGrupy);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SPO_StanowiskaPracyOperatorowDataTable : global::System.Data.TypedTableBase<SPO_StanowiskaPracyOperatorowRow> {
            
            private global::System.Data.DataColumn columnSPO_ID;
            
            private global::System.Data.DataColumn columnSPO_Nazwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public SPO_StanowiskaPracyOperatorowDataTable() {
                this.TableName = "SPO_StanowiskaPracyOperatorow";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SPO_IDColumn {
                get {
                    return this.columnSPO_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn SPO_NazwaColumn {
                get {
                    return this.columnSPO_Nazwa;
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
            public SPO_StanowiskaPracyOperatorowRow this[int index] {
                get {
                    return ((SPO_StanowiskaPracyOperatorowRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                SPO_StanowiskaPracyOperatorowDataTable cln = ((SPO_StanowiskaPracyOperatorowDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new SPO_StanowiskaPracyOperatorowDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnSPO_ID = base.Columns["SPO_ID"];
                this.columnSPO_Nazwa = base.Columns["SPO_Nazwa"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnSPO_ID = new global::System.Data.DataColumn("SPO_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPO_ID);
                this.columnSPO_Nazwa = new global::System.Data.DataColumn("SPO_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSPO_Nazwa);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSPO_ID}, true));
                this.columnSPO_ID.AllowDBNull = false;
                this.columnSPO_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SPO_StanowiskaPracyOperatorowRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(SPO_StanowiskaPracyOperatorowRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SPO_StanowiskaPracyOperatorowRow : global::System.Data.DataRow {
            
            private SPO_StanowiskaPracyOperatorowDataTable tableSPO_StanowiskaPracyOperatorow;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal SPO_StanowiskaPracyOperatorowRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSPO_StanowiskaPracyOperatorow = ((SPO_StanowiskaPracyOperatorowDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int SPO_ID {
                get {
                    return ((int)(this[this.tableSPO_StanowiskaPracyOperatorow.SPO_IDColumn]));
                }
                set {
                    this[this.tableSPO_StanowiskaPracyOperatorow.SPO_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string SPO_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableSPO_StanowiskaPracyOperatorow.SPO_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SPO_Nazwa\' in table \'SPO_StanowiskaPracyOperatorow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSPO_StanowiskaPracyOperatorow.SPO_NazwaColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OPR_OperatorzyDataTable : global::System.Data.TypedTableBase<OPR_OperatorzyRow> {
            
            private global::System.Data.DataColumn columnOPR_ID;
            
            private global::System.Data.DataColumn columnOPR_Skrot;
            
            private global::System.Data.DataColumn columnOPR_Imie;
            
            private global::System.Data.DataColumn columnOPR_Nazwisko;
            
            private global::System.Data.DataColumn columnOPR_Telefon;
            
            private global::System.Data.DataColumn columnOPR_OPGID;
            
            private global::System.Data.DataColumn columnOPR_JEZID;
            
            private global::System.Data.DataColumn columnOPR_Login;
            
            private global::System.Data.DataColumn columnOPR_Karta;
            
            private global::System.Data.DataColumn columnOPR_CzyUsuniety;
            
            private global::System.Data.DataColumn columnOPR_Email;
            
            private global::System.Data.DataColumn columnOPR_CzyMozliwaAutoryzacjaPrzezInternet;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public OPR_OperatorzyDataTable() {
                this.TableName = "OPR_Operatorzy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_IDColumn {
                get {
                    return this.columnOPR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_SkrotColumn {
                get {
                    return this.columnOPR_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_ImieColumn {
                get {
                    return this.columnOPR_Imie;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_NazwiskoColumn {
                get {
                    return this.columnOPR_Nazwisko;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_TelefonColumn {
                get {
                    return this.columnOPR_Telefon;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_OPGIDColumn {
                get {
                    return this.columnOPR_OPGID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_JEZIDColumn {
                get {
                    return this.columnOPR_JEZID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_LoginColumn {
                get {
                    return this.columnOPR_Login;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_KartaColumn {
                get {
                    return this.columnOPR_Karta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_CzyUsunietyColumn {
                get {
                    return this.columnOPR_CzyUsuniety;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_EmailColumn {
                get {
                    return this.columnOPR_Email;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPR_CzyMozliwaAutoryzacjaPrzezInternetColumn {
                get {
                    return this.columnOPR_CzyMozliwaAutoryzacjaPrzezInternet;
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
            public OPR_OperatorzyRow this[int index] {
                get {
                    return ((OPR_OperatorzyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public OPR_OperatorzyRow FindByOPR_ID(int OPR_ID) {
                return ((OPR_OperatorzyRow)(this.Rows.Find(new object[] {
                            OPR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                OPR_OperatorzyDataTable cln = ((OPR_OperatorzyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OPR_OperatorzyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnOPR_ID = base.Columns["OPR_ID"];
                this.columnOPR_Skrot = base.Columns["OPR_Skrot"];
                this.columnOPR_Imie = base.Columns["OPR_Imie"];
                this.columnOPR_Nazwisko = base.Columns["OPR_Nazwisko"];
                this.columnOPR_Telefon = base.Columns["OPR_Telefon"];
                this.columnOPR_OPGID = base.Columns["OPR_OPGID"];
                this.columnOPR_JEZID = base.Columns["OPR_JEZID"];
                this.columnOPR_Login = base.Columns["OPR_Login"];
                this.columnOPR_Karta = base.Columns["OPR_Karta"];
                this.columnOPR_CzyUsuniety = base.Columns["OPR_CzyUsuniety"];
                this.columnOPR_Email = base.Columns["OPR_Email"];
                this.columnOPR_CzyMozliwaAutoryzacjaPrzezInternet = base.Columns["OPR_CzyMozliwaAutoryzacjaPrzezInternet"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnOPR_ID = new global::System.Data.DataColumn("OPR_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_ID);
                this.columnOPR_Skrot = new global::System.Data.DataColumn("OPR_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Skrot);
                this.columnOPR_Imie = new global::System.Data.DataColumn("OPR_Imie", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Imie);
                this.columnOPR_Nazwisko = new global::System.Data.DataColumn("OPR_Nazwisko", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Nazwisko);
                this.columnOPR_Telefon = new global::System.Data.DataColumn("OPR_Telefon", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Telefon);
                this.columnOPR_OPGID = new global::System.Data.DataColumn("OPR_OPGID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_OPGID);
                this.columnOPR_JEZID = new global::System.Data.DataColumn("OPR_JEZID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_JEZID);
                this.columnOPR_Login = new global::System.Data.DataColumn("OPR_Login", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Login);
                this.columnOPR_Karta = new global::System.Data.DataColumn("OPR_Karta", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Karta);
                this.columnOPR_CzyUsuniety = new global::System.Data.DataColumn("OPR_CzyUsuniety", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_CzyUsuniety);
                this.columnOPR_Email = new global::System.Data.DataColumn("OPR_Email", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_Email);
                this.columnOPR_CzyMozliwaAutoryzacjaPrzezInternet = new global::System.Data.DataColumn("OPR_CzyMozliwaAutoryzacjaPrzezInternet", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPR_CzyMozliwaAutoryzacjaPrzezInternet);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnOPR_ID}, true));
                this.columnOPR_ID.AllowDBNull = false;
                this.columnOPR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OPR_OperatorzyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(OPR_OperatorzyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OPR_OperatorzyRow : global::System.Data.DataRow {
            
            private OPR_OperatorzyDataTable tableOPR_Operatorzy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal OPR_OperatorzyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableOPR_Operatorzy = ((OPR_OperatorzyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int OPR_ID {
                get {
                    return ((int)(this[this.tableOPR_Operatorzy.OPR_IDColumn]));
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Skrot\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Imie {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_ImieColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Imie\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_ImieColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Nazwisko {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_NazwiskoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Nazwisko\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_NazwiskoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Telefon {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_TelefonColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Telefon\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_TelefonColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int OPR_OPGID {
                get {
                    try {
                        return ((int)(this[this.tableOPR_Operatorzy.OPR_OPGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_OPGID\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_OPGIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte OPR_JEZID {
                get {
                    try {
                        return ((byte)(this[this.tableOPR_Operatorzy.OPR_JEZIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_JEZID\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_JEZIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Login {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_LoginColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Login\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_LoginColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Karta {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_KartaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Karta\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_KartaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool OPR_CzyUsuniety {
                get {
                    try {
                        return ((bool)(this[this.tableOPR_Operatorzy.OPR_CzyUsunietyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_CzyUsuniety\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_CzyUsunietyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPR_Email {
                get {
                    try {
                        return ((string)(this[this.tableOPR_Operatorzy.OPR_EmailColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_Email\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_EmailColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool OPR_CzyMozliwaAutoryzacjaPrzezInternet {
                get {
                    try {
                        return ((bool)(this[this.tableOPR_Operatorzy.OPR_CzyMozliwaAutoryzacjaPrzezInternetColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPR_CzyMozliwaAutoryzacjaPrzezInternet\' in table \'OPR_Operatorzy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPR_Operatorzy.OPR_CzyMozliwaAutoryzacjaPrzezInternetColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class OPG_OperatorzyGrupyDataTable : global::System.Data.TypedTableBase<OPG_OperatorzyGrupyRow> {
            
            private global::System.Data.DataColumn columnOPG_ID;
            
            private global::System.Data.DataColumn columnOPG_Nazwa;
            
            private global::System.Data.DataColumn columnOPG_Skrot;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public OPG_OperatorzyGrupyDataTable() {
                this.TableName = "OPG_OperatorzyGrupy";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPG_IDColumn {
                get {
                    return this.columnOPG_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPG_NazwaColumn {
                get {
                    return this.columnOPG_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn OPG_SkrotColumn {
                get {
                    return this.columnOPG_Skrot;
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
            public OPG_OperatorzyGrupyRow this[int index] {
                get {
                    return ((OPG_OperatorzyGrupyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                OPG_OperatorzyGrupyDataTable cln = ((OPG_OperatorzyGrupyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new OPG_OperatorzyGrupyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnOPG_ID = base.Columns["OPG_ID"];
                this.columnOPG_Nazwa = base.Columns["OPG_Nazwa"];
                this.columnOPG_Skrot = base.Columns["OPG_Skrot"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnOPG_ID = new global::System.Data.DataColumn("OPG_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPG_ID);
                this.columnOPG_Nazwa = new global::System.Data.DataColumn("OPG_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPG_Nazwa);
                this.columnOPG_Skrot = new global::System.Data.DataColumn("OPG_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnOPG_Skrot);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnOPG_ID}, true));
                this.columnOPG_ID.AllowDBNull = false;
                this.columnOPG_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new OPG_OperatorzyGrupyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(OPG_OperatorzyGrupyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class OPG_OperatorzyGrupyRow : global::System.Data.DataRow {
            
            private OPG_OperatorzyGrupyDataTable tableOPG_OperatorzyGrupy;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal OPG_OperatorzyGrupyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableOPG_OperatorzyGrupy = ((OPG_OperatorzyGrupyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int OPG_ID {
                get {
                    return ((int)(this[this.tableOPG_OperatorzyGrupy.OPG_IDColumn]));
                }
                set {
                    this[this.tableOPG_OperatorzyGrupy.OPG_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPG_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableOPG_OperatorzyGrupy.OPG_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPG_Nazwa\' in table \'OPG_OperatorzyGrupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPG_OperatorzyGrupy.OPG_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string OPG_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableOPG_OperatorzyGrupy.OPG_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'OPG_Skrot\' in table \'OPG_OperatorzyGrupy\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableOPG_OperatorzyGrupy.OPG_SkrotColumn] = value;
                }
            }
            
        }
        
    }
}
