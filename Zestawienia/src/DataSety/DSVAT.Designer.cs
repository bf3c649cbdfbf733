namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSVAT : global::System.Data.DataSet {
        
        private VAT_VATDataTable tableVAT_VAT;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSVAT() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public VAT_VATDataTable VAT_VAT {
            get {
                return this.tableVAT_VAT;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSVAT cln = ((DSVAT)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableVAT_VAT = ((VAT_VATDataTable)(base.Tables["VAT_VAT"]));
            if ((this.tableVAT_VAT != null)) {
                this.tableVAT_VAT.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSVAT";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSVAT.xsd";
            this.EnforceConstraints = true;
            this.tableVAT_VAT = new VAT_VATDataTable();
            base.Tables.Add(this.tableVAT_VAT);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class VAT_VATDataTable : global::System.Data.TypedTableBase<VAT_VATRow> {
            
            private global::System.Data.DataColumn columnVAT_ID;
            
            private global::System.Data.DataColumn columnVAT_Okres;
            
            private global::System.Data.DataColumn columnVAT_Nr;
            
            private global::System.Data.DataColumn columnVAT_Symbol;
            
            private global::System.Data.DataColumn columnVAT_Procent;
            
            private global::System.Data.DataColumn columnVAT_DataOd;
            
            private global::System.Data.DataColumn columnVAT_DataDo;
            
            private global::System.Data.DataColumn columnVAT_CzyZwolniona;
            
            private global::System.Data.DataColumn columnVAT_CzyNiePodlega;
            
            private global::System.Data.DataColumn columnVAT_CzyStawkaDlaRolnika;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public VAT_VATDataTable() {
                this.TableName = "VAT_VAT";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_IDColumn {
                get {
                    return this.columnVAT_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_OkresColumn {
                get {
                    return this.columnVAT_Okres;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_NrColumn {
                get {
                    return this.columnVAT_Nr;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_SymbolColumn {
                get {
                    return this.columnVAT_Symbol;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_ProcentColumn {
                get {
                    return this.columnVAT_Procent;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_DataOdColumn {
                get {
                    return this.columnVAT_DataOd;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_DataDoColumn {
                get {
                    return this.columnVAT_DataDo;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_CzyZwolnionaColumn {
                get {
                    return this.columnVAT_CzyZwolniona;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_CzyNiePodlegaColumn {
                get {
                    return this.columnVAT_CzyNiePodlega;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn VAT_CzyStawkaDlaRolnikaColumn {
                get {
                    return this.columnVAT_CzyStawkaDlaRolnika;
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
            public VAT_VATRow this[int index] {
                get {
                    return ((VAT_VATRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void AddVAT_VATRow(VAT_VATRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public VAT_VATRow AddVAT_VATRow(int VAT_ID, int VAT_Okres, byte VAT_Nr, string VAT_Symbol, decimal VAT_Procent, global::System.DateTime VAT_DataOd, global::System.DateTime VAT_DataDo, bool VAT_CzyZwolniona, bool VAT_CzyNiePodlega, bool VAT_CzyStawkaDlaRolnika) {
                VAT_VATRow rowVAT_VATRow = ((VAT_VATRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        VAT_ID,
                        VAT_Okres,
                        VAT_Nr,
                        VAT_Symbol,
                        VAT_Procent,
                        VAT_DataOd,
                        VAT_DataDo,
                        VAT_CzyZwolniona,
                        VAT_CzyNiePodlega,
                        VAT_CzyStawkaDlaRolnika};
                rowVAT_VATRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowVAT_VATRow);
                return rowVAT_VATRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                VAT_VATDataTable cln = ((VAT_VATDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new VAT_VATDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnVAT_ID = base.Columns["VAT_ID"];
                this.columnVAT_Okres = base.Columns["VAT_Okres"];
                this.columnVAT_Nr = base.Columns["VAT_Nr"];
                this.columnVAT_Symbol = base.Columns["VAT_Symbol"];
                this.columnVAT_Procent = base.Columns["VAT_Procent"];
                this.columnVAT_DataOd = base.Columns["VAT_DataOd"];
                this.columnVAT_DataDo = base.Columns["VAT_DataDo"];
                this.columnVAT_CzyZwolniona = base.Columns["VAT_CzyZwolniona"];
                this.columnVAT_CzyNiePodlega = base.Columns["VAT_CzyNiePodlega"];
                this.columnVAT_CzyStawkaDlaRolnika = base.Columns["VAT_CzyStawkaDlaRolnika"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnVAT_ID = new global::System.Data.DataColumn("VAT_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_ID);
                this.columnVAT_Okres = new global::System.Data.DataColumn("VAT_Okres", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_Okres);
                this.columnVAT_Nr = new global::System.Data.DataColumn("VAT_Nr", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_Nr);
                this.columnVAT_Symbol = new global::System.Data.DataColumn("VAT_Symbol", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_Symbol);
                this.columnVAT_Procent = new global::System.Data.DataColumn("VAT_Procent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_Procent);
                this.columnVAT_DataOd = new global::System.Data.DataColumn("VAT_DataOd", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_DataOd);
                this.columnVAT_DataDo = new global::System.Data.DataColumn("VAT_DataDo", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_DataDo);
                this.columnVAT_CzyZwolniona = new global::System.Data.DataColumn("VAT_CzyZwolniona", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_CzyZwolniona);
                this.columnVAT_CzyNiePodlega = new global::System.Data.DataColumn("VAT_CzyNiePodlega", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_CzyNiePodlega);
                this.columnVAT_CzyStawkaDlaRolnika = new global::System.Data.DataColumn("VAT_CzyStawkaDlaRolnika", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnVAT_CzyStawkaDlaRolnika);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnVAT_ID}, true));
                this.columnVAT_ID.AllowDBNull = false;
                this.columnVAT_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public VAT_VATRow NewVAT_VATRow() {
                return ((VAT_VATRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new VAT_VATRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(VAT_VATRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class VAT_VATRow : global::System.Data.DataRow {
            
            private VAT_VATDataTable tableVAT_VAT;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal VAT_VATRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableVAT_VAT = ((VAT_VATDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int VAT_ID {
                get {
                    return ((int)(this[this.tableVAT_VAT.VAT_IDColumn]));
                }
                set {
                    this[this.tableVAT_VAT.VAT_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int VAT_Okres {
                get {
                    try {
                        return ((int)(this[this.tableVAT_VAT.VAT_OkresColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_Okres\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_OkresColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte VAT_Nr {
                get {
                    try {
                        return ((byte)(this[this.tableVAT_VAT.VAT_NrColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_Nr\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_NrColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string VAT_Symbol {
                get {
                    try {
                        return ((string)(this[this.tableVAT_VAT.VAT_SymbolColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_Symbol\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_SymbolColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal VAT_Procent {
                get {
                    try {
                        return ((decimal)(this[this.tableVAT_VAT.VAT_ProcentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_Procent\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_ProcentColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.DateTime VAT_DataOd {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableVAT_VAT.VAT_DataOdColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_DataOd\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_DataOdColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.DateTime VAT_DataDo {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableVAT_VAT.VAT_DataDoColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_DataDo\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_DataDoColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool VAT_CzyZwolniona {
                get {
                    try {
                        return ((bool)(this[this.tableVAT_VAT.VAT_CzyZwolnionaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_CzyZwolniona\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_CzyZwolnionaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool VAT_CzyNiePodlega {
                get {
                    try {
                        return ((bool)(this[this.tableVAT_VAT.VAT_CzyNiePodlegaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_CzyNiePodlega\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_CzyNiePodlegaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool VAT_CzyStawkaDlaRolnika {
                get {
                    try {
                        return ((bool)(this[this.tableVAT_VAT.VAT_CzyStawkaDlaRolnikaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VAT_CzyStawkaDlaRolnika\' in table \'VAT_VAT\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableVAT_VAT.VAT_CzyStawkaDlaRolnikaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVAT_OkresNull() {
                return this.IsNull(this.tableVAT_VAT.VAT_OkresColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsVAT_DataDoNull() {
                return this.IsNull(this.tableVAT_VAT.VAT_DataDoColumn);
            }
            
        }
        
    }
}
