namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSFormyPlatnosci : global::System.Data.DataSet {
        
        private FPL_FormyPlatnosciDataTable tableFPL_FormyPlatnosci;
        
        private FPN_FormyPlatnosciNominalyDataTable tableFPN_FormyPlatnosciNominaly;
        
        private FXO_FplXOpgDataTable tableFXO_FplXOpg;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSFormyPlatnosci() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FPL_FormyPlatnosciDataTable FPL_FormyPlatnosci {
            get {
                return this.tableFPL_FormyPlatnosci;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FPN_FormyPlatnosciNominalyDataTable FPN_FormyPlatnosciNominaly {
            get {
                return this.tableFPN_FormyPlatnosciNominaly;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FXO_FplXOpgDataTable FXO_FplXOpg {
            get {
                return this.tableFXO_FplXOpg;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSFormyPlatnosci cln = ((DSFormyPlatnosci)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableFPL_FormyPlatnosci = ((FPL_FormyPlatnosciDataTable)(base.Tables["FPL_FormyPlatnosci"]));
            if ((this.tableFPL_FormyPlatnosci != null)) {
                this.tableFPL_FormyPlatnosci.InitVars();
            }
            this.tableFPN_FormyPlatnosciNominaly = ((FPN_FormyPlatnosciNominalyDataTable)(base.Tables["FPN_FormyPlatnosciNominaly"]));
            if ((this.tableFPN_FormyPlatnosciNominaly != null)) {
                this.tableFPN_FormyPlatnosciNominaly.InitVars();
            }
            this.tableFXO_FplXOpg = ((FXO_FplXOpgDataTable)(base.Tables["FXO_FplXOpg"]));
            if ((this.tableFXO_FplXOpg != null)) {
                this.tableFXO_FplXOpg.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSFormyPlatnosci";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSFormyPlatnosci.xsd";
            this.EnforceConstraints = true;
            this.tableFPL_FormyPlatnosci = new FPL_FormyPlatnosciDataTable();
            base.Tables.Add(this.tableFPL_FormyPlatnosci);
            this.tableFPN_FormyPlatnosciNominaly = new FPN_FormyPlatnosciNominalyDataTable();
            base.Tables.Add(this.tableFPN_FormyPlatnosciNominaly);
            this.tableFXO_FplXOpg = new FXO_FplXOpgDataTable();
            base.Tables.Add(this.tableFXO_FplXOpg);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FPL_FormyPlatnosciDataTable : global::System.Data.TypedTableBase<FPL_FormyPlatnosciRow> {
            
            private global::System.Data.DataColumn columnFPL_ID;
            
            private global::System.Data.DataColumn columnFPL_Nazwa;
            
            private global::System.Data.DataColumn columnFPL_Nr;
            
            private global::System.Data.DataColumn columnFPL_Skrot;
            
            private global::System.Data.DataColumn columnFPL_FPTID;
            
            private global::System.Data.DataColumn columnFPL_FRBID;
            
            private global::System.Data.DataColumn columnFPL_TZRID;
            
            private global::System.Data.DataColumn columnFPL_TerminPlatnosciDni;
            
            private global::System.Data.DataColumn columnFPL_Opis;
            
            private global::System.Data.DataColumn columnFPL_WALID;
            
            private global::System.Data.DataColumn columnFPL_CzyWymagaPodaniaNominalow;
            
            private global::System.Data.DataColumn columnFPL_SAUID;
            
            private global::System.Data.DataColumn columnFPL_CzyWymagaPodaniaNumeru;
            
            private global::System.Data.DataColumn columnFPL_CzyZastrzezona;
            
            private global::System.Data.DataColumn columnFPL_IlePunktowKosztujeGrosz;
            
            private global::System.Data.DataColumn columnFPL_IleGroszyKosztujePunkt;
            
            private global::System.Data.DataColumn columnFPL_CzyOpisujeStraty;
            
            private global::System.Data.DataColumn columnFPL_CzyPytacOKwoteWPos;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public FPL_FormyPlatnosciDataTable() {
                this.TableName = "FPL_FormyPlatnosci";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_IDColumn {
                get {
                    return this.columnFPL_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_NazwaColumn {
                get {
                    return this.columnFPL_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_NrColumn {
                get {
                    return this.columnFPL_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_SkrotColumn {
                get {
                    return this.columnFPL_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_FPTIDColumn {
                get {
                    return this.columnFPL_FPTID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_FRBIDColumn {
                get {
                    return this.columnFPL_FRBID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_TZRIDColumn {
                get {
                    return this.columnFPL_TZRID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_TerminPlatnosciDniColumn {
                get {
                    return this.columnFPL_TerminPlatnosciDni;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_OpisColumn {
                get {
                    return this.columnFPL_Opis;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_WALIDColumn {
                get {
                    return this.columnFPL_WALID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_CzyWymagaPodaniaNominalowColumn {
                get {
                    return this.columnFPL_CzyWymagaPodaniaNominalow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_SAUIDColumn {
                get {
                    return this.columnFPL_SAUID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_CzyWymagaPodaniaNumeruColumn {
                get {
                    return this.columnFPL_CzyWymagaPodaniaNumeru;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_CzyZastrzezonaColumn {
                get {
                    return this.columnFPL_CzyZastrzezona;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_IlePunktowKosztujeGroszColumn {
                get {
                    return this.columnFPL_IlePunktowKosztujeGrosz;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_IleGroszyKosztujePunktColumn {
                get {
                    return this.columnFPL_IleGroszyKosztujePunkt;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_CzyOpisujeStratyColumn {
                get {
                    return this.columnFPL_CzyOpisujeStraty;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPL_CzyPytacOKwoteWPosColumn {
                get {
                    return this.columnFPL_CzyPytacOKwoteWPos;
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
            public FPL_FormyPlatnosciRow this[int index] {
                get {
                    return ((FPL_FormyPlatnosciRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FPL_FormyPlatnosciDataTable cln = ((FPL_FormyPlatnosciDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FPL_FormyPlatnosciDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnFPL_ID = base.Columns["FPL_ID"];
                this.columnFPL_Nazwa = base.Columns["FPL_Nazwa"];
                this.columnFPL_Nr = base.Columns["FPL_Nr"];
                this.columnFPL_Skrot = base.Columns["FPL_Skrot"];
                this.columnFPL_FPTID = base.Columns["FPL_FPTID"];
                this.columnFPL_FRBID = base.Columns["FPL_FRBID"];
                this.columnFPL_TZRID = base.Columns["FPL_TZRID"];
                this.columnFPL_TerminPlatnosciDni = base.Columns["FPL_TerminPlatnosciDni"];
                this.columnFPL_Opis = base.Columns["FPL_Opis"];
                this.columnFPL_WALID = base.Columns["FPL_WALID"];
                this.columnFPL_CzyWymagaPodaniaNominalow = base.Columns["FPL_CzyWymagaPodaniaNominalow"];
                this.columnFPL_SAUID = base.Columns["FPL_SAUID"];
                this.columnFPL_CzyWymagaPodaniaNumeru = base.Columns["FPL_CzyWymagaPodaniaNumeru"];
                this.columnFPL_CzyZastrzezona = base.Columns["FPL_CzyZastrzezona"];
                this.columnFPL_IlePunktowKosztujeGrosz = base.Columns["FPL_IlePunktowKosztujeGrosz"];
                this.columnFPL_IleGroszyKosztujePunkt = base.Columns["FPL_IleGroszyKosztujePunkt"];
                this.columnFPL_CzyOpisujeStraty = base.Columns["FPL_CzyOpisujeStraty"];
                this.columnFPL_CzyPytacOKwoteWPos = base.Columns["FPL_CzyPytacOKwoteWPos"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFPL_ID = new global::System.Data.DataColumn("FPL_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_ID);
                this.columnFPL_Nazwa = new global::System.Data.DataColumn("FPL_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_Nazwa);
                this.columnFPL_Nr = new global::System.Data.DataColumn("FPL_Nr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_Nr);
                this.columnFPL_Skrot = new global::System.Data.DataColumn("FPL_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_Skrot);
                this.columnFPL_FPTID = new global::System.Data.DataColumn("FPL_FPTID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_FPTID);
                this.columnFPL_FRBID = new global::System.Data.DataColumn("FPL_FRBID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_FRBID);
                this.columnFPL_TZRID = new global::System.Data.DataColumn("FPL_TZRID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_TZRID);
                this.columnFPL_TerminPlatnosciDni = new global::System.Data.DataColumn("FPL_TerminPlatnosciDni", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_TerminPlatnosciDni);
                this.columnFPL_Opis = new global::System.Data.DataColumn("FPL_Opis", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_Opis);
                this.columnFPL_WALID = new global::System.Data.DataColumn("FPL_WALID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_WALID);
                this.columnFPL_CzyWymagaPodaniaNominalow = new global::System.Data.DataColumn("FPL_CzyWymagaPodaniaNominalow", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_CzyWymagaPodaniaNominalow);
                this.columnFPL_SAUID = new global::System.Data.DataColumn("FPL_SAUID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_SAUID);
                this.columnFPL_CzyWymagaPodaniaNumeru = new global::System.Data.DataColumn("FPL_CzyWymagaPodaniaNumeru", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_CzyWymagaPodaniaNumeru);
                this.columnFPL_CzyZastrzezona = new global::System.Data.DataColumn("FPL_CzyZastrzezona", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_CzyZastrzezona);
                this.columnFPL_IlePunktowKosztujeGrosz = new global::System.Data.DataColumn("FPL_IlePunktowKosztujeGrosz", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_IlePunktowKosztujeGrosz);
                this.columnFPL_IleGroszyKosztujePunkt = new global::System.Data.DataColumn("FPL_IleGroszyKosztujePunkt", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_IleGroszyKosztujePunkt);
                this.columnFPL_CzyOpisujeStraty = new global::System.Data.DataColumn("FPL_CzyOpisujeStraty", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_CzyOpisujeStraty);
                this.columnFPL_CzyPytacOKwoteWPos = new global::System.Data.DataColumn("FPL_CzyPytacOKwoteWPos", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPL_CzyPytacOKwoteWPos);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFPL_ID}, true));
                this.columnFPL_ID.AllowDBNull = false;
                this.columnFPL_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FPL_FormyPlatnosciRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FPL_FormyPlatnosciRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FPL_FormyPlatnosciRow : global::System.Data.DataRow {
            
            private FPL_FormyPlatnosciDataTable tableFPL_FormyPlatnosci;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal FPL_FormyPlatnosciRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFPL_FormyPlatnosci = ((FPL_FormyPlatnosciDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_ID {
                get {
                    return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_IDColumn]));
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string FPL_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableFPL_FormyPlatnosci.FPL_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_Nazwa\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_Nr {
                get {
                    try {
                        return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_Nr\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string FPL_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableFPL_FormyPlatnosci.FPL_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_Skrot\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_FPTID {
                get {
                    try {
                        return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_FPTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_FPTID\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_FPTIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FPL_FRBID {
                get {
                    try {
                        return ((int)(this[this.tableFPL_FormyPlatnosci.FPL_FRBIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_FRBID\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_FRBIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_TZRID {
                get {
                    try {
                        return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_TZRIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_TZRID\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_TZRIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_TerminPlatnosciDni {
                get {
                    try {
                        return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_TerminPlatnosciDniColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_TerminPlatnosciDni\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_TerminPlatnosciDniColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string FPL_Opis {
                get {
                    try {
                        return ((string)(this[this.tableFPL_FormyPlatnosci.FPL_OpisColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_Opis\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_OpisColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_WALID {
                get {
                    try {
                        return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_WALIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_WALID\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_WALIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FPL_CzyWymagaPodaniaNominalow {
                get {
                    try {
                        return ((bool)(this[this.tableFPL_FormyPlatnosci.FPL_CzyWymagaPodaniaNominalowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_CzyWymagaPodaniaNominalow\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_CzyWymagaPodaniaNominalowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte FPL_SAUID {
                get {
                    try {
                        return ((byte)(this[this.tableFPL_FormyPlatnosci.FPL_SAUIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_SAUID\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_SAUIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FPL_CzyWymagaPodaniaNumeru {
                get {
                    try {
                        return ((bool)(this[this.tableFPL_FormyPlatnosci.FPL_CzyWymagaPodaniaNumeruColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_CzyWymagaPodaniaNumeru\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_CzyWymagaPodaniaNumeruColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FPL_CzyZastrzezona {
                get {
                    try {
                        return ((bool)(this[this.tableFPL_FormyPlatnosci.FPL_CzyZastrzezonaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_CzyZastrzezona\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_CzyZastrzezonaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FPL_IlePunktowKosztujeGrosz {
                get {
                    try {
                        return ((int)(this[this.tableFPL_FormyPlatnosci.FPL_IlePunktowKosztujeGroszColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_IlePunktowKosztujeGrosz\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_IlePunktowKosztujeGroszColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FPL_IleGroszyKosztujePunkt {
                get {
                    try {
                        return ((int)(this[this.tableFPL_FormyPlatnosci.FPL_IleGroszyKosztujePunktColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_IleGroszyKosztujePunkt\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_IleGroszyKosztujePunktColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FPL_CzyOpisujeStraty {
                get {
                    try {
                        return ((bool)(this[this.tableFPL_FormyPlatnosci.FPL_CzyOpisujeStratyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_CzyOpisujeStraty\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_CzyOpisujeStratyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FPL_CzyPytacOKwoteWPos {
                get {
                    try {
                        return ((bool)(this[this.tableFPL_FormyPlatnosci.FPL_CzyPytacOKwoteWPosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FPL_CzyPytacOKwoteWPos\' in table \'FPL_FormyPlatnosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFPL_FormyPlatnosci.FPL_CzyPytacOKwoteWPosColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsFPL_SAUIDNull() {
                return this.IsNull(this.tableFPL_FormyPlatnosci.FPL_SAUIDColumn);
            }
            
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FPN_FormyPlatnosciNominalyDataTable : global::System.Data.TypedTableBase<FPN_FormyPlatnosciNominalyRow> {
            
            private global::System.Data.DataColumn columnFPN_ID;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public FPN_FormyPlatnosciNominalyDataTable() {
                this.TableName = "FPN_FormyPlatnosciNominaly";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FPN_IDColumn {
                get {
                    return this.columnFPN_ID;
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
            public FPN_FormyPlatnosciNominalyRow this[int index] {
                get {
                    return ((FPN_FormyPlatnosciNominalyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FPN_FormyPlatnosciNominalyDataTable cln = ((FPN_FormyPlatnosciNominalyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FPN_FormyPlatnosciNominalyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnFPN_ID = base.Columns["FPN_ID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFPN_ID = new global::System.Data.DataColumn("FPN_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFPN_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFPN_ID}, true));
                this.columnFPN_ID.AllowDBNull = false;
                this.columnFPN_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FPN_FormyPlatnosciNominalyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FPN_FormyPlatnosciNominalyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FPN_FormyPlatnosciNominalyRow : global::System.Data.DataRow {
            
            private FPN_FormyPlatnosciNominalyDataTable tableFPN_FormyPlatnosciNominaly;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal FPN_FormyPlatnosciNominalyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFPN_FormyPlatnosciNominaly = ((FPN_FormyPlatnosciNominalyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FPN_ID {
                get {
                    return ((int)(this[this.tableFPN_FormyPlatnosciNominaly.FPN_IDColumn]));
                }
                set {
                    this[this.tableFPN_FormyPlatnosciNominaly.FPN_IDColumn] = value;
                }
            }
            
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FXO_FplXOpgDataTable : global::System.Data.TypedTableBase<FXO_FplXOpgRow> {
            
            private global::System.Data.DataColumn columnFXO_ID;
            
            private global::System.Data.DataColumn columnFXO_OPGID;
            
            private global::System.Data.DataColumn columnFXO_Kwota;
            
            private global::System.Data.DataColumn columnFXO_MinimalnaKwota;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public FXO_FplXOpgDataTable() {
                this.TableName = "FXO_FplXOpg";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FXO_IDColumn {
                get {
                    return this.columnFXO_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FXO_OPGIDColumn {
                get {
                    return this.columnFXO_OPGID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FXO_KwotaColumn {
                get {
                    return this.columnFXO_Kwota;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FXO_MinimalnaKwotaColumn {
                get {
                    return this.columnFXO_MinimalnaKwota;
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
            public FXO_FplXOpgRow this[int index] {
                get {
                    return ((FXO_FplXOpgRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FXO_FplXOpgDataTable cln = ((FXO_FplXOpgDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FXO_FplXOpgDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnFXO_ID = base.Columns["FXO_ID"];
                this.columnFXO_OPGID = base.Columns["FXO_OPGID"];
                this.columnFXO_Kwota = base.Columns["FXO_Kwota"];
                this.columnFXO_MinimalnaKwota = base.Columns["FXO_MinimalnaKwota"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFXO_ID = new global::System.Data.DataColumn("FXO_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFXO_ID);
                this.columnFXO_OPGID = new global::System.Data.DataColumn("FXO_OPGID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFXO_OPGID);
                this.columnFXO_Kwota = new global::System.Data.DataColumn("FXO_Kwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFXO_Kwota);
                this.columnFXO_MinimalnaKwota = new global::System.Data.DataColumn("FXO_MinimalnaKwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFXO_MinimalnaKwota);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFXO_ID}, true));
                this.columnFXO_ID.AllowDBNull = false;
                this.columnFXO_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FXO_FplXOpgRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FXO_FplXOpgRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FXO_FplXOpgRow : global::System.Data.DataRow {
            
            private FXO_FplXOpgDataTable tableFXO_FplXOpg;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal FXO_FplXOpgRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFXO_FplXOpg = ((FXO_FplXOpgDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FXO_ID {
                get {
                    return ((int)(this[this.tableFXO_FplXOpg.FXO_IDColumn]));
                }
                set {
                    this[this.tableFXO_FplXOpg.FXO_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FXO_OPGID {
                get {
                    try {
                        return ((int)(this[this.tableFXO_FplXOpg.FXO_OPGIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FXO_OPGID\' in table \'FXO_FplXOpg\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFXO_FplXOpg.FXO_OPGIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal FXO_Kwota {
                get {
                    try {
                        return ((decimal)(this[this.tableFXO_FplXOpg.FXO_KwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FXO_Kwota\' in table \'FXO_FplXOpg\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFXO_FplXOpg.FXO_KwotaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal FXO_MinimalnaKwota {
                get {
                    try {
                        return ((decimal)(this[this.tableFXO_FplXOpg.FXO_MinimalnaKwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FXO_MinimalnaKwota\' in table \'FXO_FplXOpg\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFXO_FplXOpg.FXO_MinimalnaKwotaColumn] = value;
                }
            }
            
        }
        
    }
}
