namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSTypyZamknieciaRachunku : global::System.Data.DataSet {
        
        private TZR_TypyZamknieciaRachunkuDataTable tableTZR_TypyZamknieciaRachunku;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSTypyZamknieciaRachunku() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TZR_TypyZamknieciaRachunkuDataTable TZR_TypyZamknieciaRachunku {
            get {
                return this.tableTZR_TypyZamknieciaRachunku;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSTypyZamknieciaRachunku cln = ((DSTypyZamknieciaRachunku)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableTZR_TypyZamknieciaRachunku = ((TZR_TypyZamknieciaRachunkuDataTable)(base.Tables["TZR_TypyZamknieciaRachunku"]));
            if ((this.tableTZR_TypyZamknieciaRachunku != null)) {
                this.tableTZR_TypyZamknieciaRachunku.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSTypyZamknieciaRachunku";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSTypyZamknieciaRachunku.xsd";
            this.EnforceConstraints = true;
            this.tableTZR_TypyZamknieciaRachunku = new TZR_TypyZamknieciaRachunkuDataTable();
            base.Tables.Add(this.tableTZR_TypyZamknieciaRachunku);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TZR_TypyZamknieciaRachunkuDataTable : global::System.Data.TypedTableBase<TZR_TypyZamknieciaRachunkuRow> {
            
            private global::System.Data.DataColumn columnTZR_ID;
            
            private global::System.Data.DataColumn columnTZR_Nazwa;
            
            private global::System.Data.DataColumn columnTZR_CzyFaktura;
            
            private global::System.Data.DataColumn columnTZR_CzyPrzypisanaDoSSP;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public TZR_TypyZamknieciaRachunkuDataTable() {
                this.TableName = "TZR_TypyZamknieciaRachunku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TZR_IDColumn {
                get {
                    return this.columnTZR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TZR_NazwaColumn {
                get {
                    return this.columnTZR_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TZR_CzyFakturaColumn {
                get {
                    return this.columnTZR_CzyFaktura;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TZR_CzyPrzypisanaDoSSPColumn {
                get {
                    return this.columnTZR_CzyPrzypisanaDoSSP;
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
            public TZR_TypyZamknieciaRachunkuRow this[int index] {
                get {
                    return ((TZR_TypyZamknieciaRachunkuRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public TZR_TypyZamknieciaRachunkuRow FindByTZR_ID(byte TZR_ID) {
                return ((TZR_TypyZamknieciaRachunkuRow)(this.Rows.Find(new object[] {
                            TZR_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                TZR_TypyZamknieciaRachunkuDataTable cln = ((TZR_TypyZamknieciaRachunkuDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TZR_TypyZamknieciaRachunkuDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnTZR_ID = base.Columns["TZR_ID"];
                this.columnTZR_Nazwa = base.Columns["TZR_Nazwa"];
                this.columnTZR_CzyFaktura = base.Columns["TZR_CzyFaktura"];
                this.columnTZR_CzyPrzypisanaDoSSP = base.Columns["TZR_CzyPrzypisanaDoSSP"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnTZR_ID = new global::System.Data.DataColumn("TZR_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTZR_ID);
                this.columnTZR_Nazwa = new global::System.Data.DataColumn("TZR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTZR_Nazwa);
                this.columnTZR_CzyFaktura = new global::System.Data.DataColumn("TZR_CzyFaktura", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTZR_CzyFaktura);
                this.columnTZR_CzyPrzypisanaDoSSP = new global::System.Data.DataColumn("TZR_CzyPrzypisanaDoSSP", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTZR_CzyPrzypisanaDoSSP);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnTZR_ID}, true));
                this.columnTZR_ID.AllowDBNull = false;
                this.columnTZR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TZR_TypyZamknieciaRachunkuRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(TZR_TypyZamknieciaRachunkuRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TZR_TypyZamknieciaRachunkuRow : global::System.Data.DataRow {
            
            private TZR_TypyZamknieciaRachunkuDataTable tableTZR_TypyZamknieciaRachunku;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal TZR_TypyZamknieciaRachunkuRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTZR_TypyZamknieciaRachunku = ((TZR_TypyZamknieciaRachunkuDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte TZR_ID {
                get {
                    return ((byte)(this[this.tableTZR_TypyZamknieciaRachunku.TZR_IDColumn]));
                }
                set {
                    this[this.tableTZR_TypyZamknieciaRachunku.TZR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string TZR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableTZR_TypyZamknieciaRachunku.TZR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TZR_Nazwa\' in table \'TZR_TypyZamknieciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTZR_TypyZamknieciaRachunku.TZR_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TZR_CzyFaktura {
                get {
                    try {
                        return ((bool)(this[this.tableTZR_TypyZamknieciaRachunku.TZR_CzyFakturaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TZR_CzyFaktura\' in table \'TZR_TypyZamknieciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTZR_TypyZamknieciaRachunku.TZR_CzyFakturaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TZR_CzyPrzypisanaDoSSP {
                get {
                    try {
                        return ((bool)(this[this.tableTZR_TypyZamknieciaRachunku.TZR_CzyPrzypisanaDoSSPColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TZR_CzyPrzypisanaDoSSP\' in table \'TZR_TypyZamknieciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTZR_TypyZamknieciaRachunku.TZR_CzyPrzypisanaDoSSPColumn] = value;
                }
            }
            
        }
        
    }
}
