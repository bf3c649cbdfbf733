namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSZasoby : global::System.Data.DataSet {
        
        private ZAS_ZasobyDataTable tableZAS_Zasoby;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSZasoby() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ZAS_ZasobyDataTable ZAS_Zasoby {
            get {
                return this.tableZAS_Zasoby;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSZasoby cln = ((DSZasoby)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableZAS_Zasoby = ((ZAS_ZasobyDataTable)(base.Tables["ZAS_Zasoby"]));
            if ((this.tableZAS_Zasoby != null)) {
                this.tableZAS_Zasoby.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSZasoby";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSZasoby.xsd";
            this.EnforceConstraints = true;
            this.tableZAS_Zasoby = new ZAS_ZasobyDataTable();
            base.Tables.Add(this.tableZAS_Zasoby);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ZAS_ZasobyDataTable : global::System.Data.TypedTableBase<ZAS_ZasobyRow> {
            
            private global::System.Data.DataColumn columnZAS_ID;
            
            private global::System.Data.DataColumn columnZAS_Nazwa;
            
            private global::System.Data.DataColumn columnZAS_ROZID;
            
            private global::System.Data.DataColumn columnZAS_NumerPietra;
            
            private global::System.Data.DataColumn columnZAS_Kolor;
            
            private global::System.Data.DataColumn columnZAS_CzyZablokowany;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ZAS_ZasobyDataTable() {
                this.TableName = "ZAS_Zasoby";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ZAS_IDColumn {
                get {
                    return this.columnZAS_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ZAS_NazwaColumn {
                get {
                    return this.columnZAS_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ZAS_ROZIDColumn {
                get {
                    return this.columnZAS_ROZID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ZAS_NumerPietraColumn {
                get {
                    return this.columnZAS_NumerPietra;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ZAS_KolorColumn {
                get {
                    return this.columnZAS_Kolor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ZAS_CzyZablokowanyColumn {
                get {
                    return this.columnZAS_CzyZablokowany;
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
            public ZAS_ZasobyRow this[int index] {
                get {
                    return ((ZAS_ZasobyRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ZAS_ZasobyRow FindByZAS_ID(int ZAS_ID) {
                return ((ZAS_ZasobyRow)(this.Rows.Find(new object[] {
                            ZAS_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ZAS_ZasobyDataTable cln = ((ZAS_ZasobyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ZAS_ZasobyDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnZAS_ID = base.Columns["ZAS_ID"];
                this.columnZAS_Nazwa = base.Columns["ZAS_Nazwa"];
                this.columnZAS_ROZID = base.Columns["ZAS_ROZID"];
                this.columnZAS_NumerPietra = base.Columns["ZAS_NumerPietra"];
                this.columnZAS_Kolor = base.Columns["ZAS_Kolor"];
                this.columnZAS_CzyZablokowany = base.Columns["ZAS_CzyZablokowany"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnZAS_ID = new global::System.Data.DataColumn("ZAS_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAS_ID);
                this.columnZAS_Nazwa = new global::System.Data.DataColumn("ZAS_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAS_Nazwa);
                this.columnZAS_ROZID = new global::System.Data.DataColumn("ZAS_ROZID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAS_ROZID);
                this.columnZAS_NumerPietra = new global::System.Data.DataColumn("ZAS_NumerPietra", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAS_NumerPietra);
                this.columnZAS_Kolor = new global::System.Data.DataColumn("ZAS_Kolor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAS_Kolor);
                this.columnZAS_CzyZablokowany = new global::System.Data.DataColumn("ZAS_CzyZablokowany", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZAS_CzyZablokowany);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnZAS_ID}, true));
                this.columnZAS_ID.AllowDBNull = false;
                this.columnZAS_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ZAS_ZasobyRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ZAS_ZasobyRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ZAS_ZasobyRow : global::System.Data.DataRow {
            
            private ZAS_ZasobyDataTable tableZAS_Zasoby;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ZAS_ZasobyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableZAS_Zasoby = ((ZAS_ZasobyDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ZAS_ID {
                get {
                    return ((int)(this[this.tableZAS_Zasoby.ZAS_IDColumn]));
                }
                set {
                    this[this.tableZAS_Zasoby.ZAS_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ZAS_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableZAS_Zasoby.ZAS_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZAS_Nazwa\' in table \'ZAS_Zasoby\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableZAS_Zasoby.ZAS_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ZAS_ROZID {
                get {
                    try {
                        return ((int)(this[this.tableZAS_Zasoby.ZAS_ROZIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZAS_ROZID\' in table \'ZAS_Zasoby\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableZAS_Zasoby.ZAS_ROZIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte ZAS_NumerPietra {
                get {
                    try {
                        return ((byte)(this[this.tableZAS_Zasoby.ZAS_NumerPietraColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZAS_NumerPietra\' in table \'ZAS_Zasoby\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableZAS_Zasoby.ZAS_NumerPietraColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ZAS_Kolor {
                get {
                    try {
                        return ((int)(this[this.tableZAS_Zasoby.ZAS_KolorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZAS_Kolor\' in table \'ZAS_Zasoby\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableZAS_Zasoby.ZAS_KolorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ZAS_CzyZablokowany {
                get {
                    try {
                        return ((bool)(this[this.tableZAS_Zasoby.ZAS_CzyZablokowanyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ZAS_CzyZablokowany\' in table \'ZAS_Zasoby\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableZAS_Zasoby.ZAS_CzyZablokowanyColumn] = value;
                }
            }
            
        }
        
    }
}
