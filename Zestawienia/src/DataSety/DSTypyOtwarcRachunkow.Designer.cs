namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSTypyOtwarcRachunkow : global::System.Data.DataSet {
        
        private TOR_TypyOtwarciaRachunkuDataTable tableTOR_TypyOtwarciaRachunku;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSTypyOtwarcRachunkow() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TOR_TypyOtwarciaRachunkuDataTable TOR_TypyOtwarciaRachunku {
            get {
                return this.tableTOR_TypyOtwarciaRachunku;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSTypyOtwarcRachunkow cln = ((DSTypyOtwarcRachunkow)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableTOR_TypyOtwarciaRachunku = ((TOR_TypyOtwarciaRachunkuDataTable)(base.Tables["TOR_TypyOtwarciaRachunku"]));
            if ((this.tableTOR_TypyOtwarciaRachunku != null)) {
                this.tableTOR_TypyOtwarciaRachunku.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSTypyOtwarcRachunkow";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSTypyOtwarcRachunkow.xsd";
            this.EnforceConstraints = true;
            this.tableTOR_TypyOtwarciaRachunku = new TOR_TypyOtwarciaRachunkuDataTable();
            base.Tables.Add(this.tableTOR_TypyOtwarciaRachunku);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TOR_TypyOtwarciaRachunkuDataTable : global::System.Data.TypedTableBase<TOR_TypyOtwarciaRachunkuRow> {
            
            private global::System.Data.DataColumn columnTOR_ID;
            
            private global::System.Data.DataColumn columnTOR_Nazwa;
            
            private global::System.Data.DataColumn columnTOR_CzyWymagaWskazaniaStolika;
            
            private global::System.Data.DataColumn columnTOR_CzyGrupowy;
            
            private global::System.Data.DataColumn columnTOR_CzyNaWynos;
            
            private global::System.Data.DataColumn columnTOR_CzyNaKarte;
            
            private global::System.Data.DataColumn columnTOR_CzyZDostawa;
            
            private global::System.Data.DataColumn columnTOR_CzyWymagaWskazaniaKontrahenta;
            
            private global::System.Data.DataColumn columnTOR_CzyZRezerwacji;
            
            private global::System.Data.DataColumn columnTOR_IloscEgzemplarzyWydrukuRachunku;
            
            private global::System.Data.DataColumn columnTOR_SAUIDPrzedOtwarciem;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public TOR_TypyOtwarciaRachunkuDataTable() {
                this.TableName = "TOR_TypyOtwarciaRachunku";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_IDColumn {
                get {
                    return this.columnTOR_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_NazwaColumn {
                get {
                    return this.columnTOR_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyWymagaWskazaniaStolikaColumn {
                get {
                    return this.columnTOR_CzyWymagaWskazaniaStolika;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyGrupowyColumn {
                get {
                    return this.columnTOR_CzyGrupowy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyNaWynosColumn {
                get {
                    return this.columnTOR_CzyNaWynos;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyNaKarteColumn {
                get {
                    return this.columnTOR_CzyNaKarte;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyZDostawaColumn {
                get {
                    return this.columnTOR_CzyZDostawa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyWymagaWskazaniaKontrahentaColumn {
                get {
                    return this.columnTOR_CzyWymagaWskazaniaKontrahenta;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_CzyZRezerwacjiColumn {
                get {
                    return this.columnTOR_CzyZRezerwacji;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_IloscEgzemplarzyWydrukuRachunkuColumn {
                get {
                    return this.columnTOR_IloscEgzemplarzyWydrukuRachunku;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn TOR_SAUIDPrzedOtwarciemColumn {
                get {
                    return this.columnTOR_SAUIDPrzedOtwarciem;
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
            public TOR_TypyOtwarciaRachunkuRow this[int index] {
                get {
                    return ((TOR_TypyOtwarciaRachunkuRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                TOR_TypyOtwarciaRachunkuDataTable cln = ((TOR_TypyOtwarciaRachunkuDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new TOR_TypyOtwarciaRachunkuDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnTOR_ID = base.Columns["TOR_ID"];
                this.columnTOR_Nazwa = base.Columns["TOR_Nazwa"];
                this.columnTOR_CzyWymagaWskazaniaStolika = base.Columns["TOR_CzyWymagaWskazaniaStolika"];
                this.columnTOR_CzyGrupowy = base.Columns["TOR_CzyGrupowy"];
                this.columnTOR_CzyNaWynos = base.Columns["TOR_CzyNaWynos"];
                this.columnTOR_CzyNaKarte = base.Columns["TOR_CzyNaKarte"];
                this.columnTOR_CzyZDostawa = base.Columns["TOR_CzyZDostawa"];
                this.columnTOR_CzyWymagaWskazaniaKontrahenta = base.Columns["TOR_CzyWymagaWskazaniaKontrahenta"];
                this.columnTOR_CzyZRezerwacji = base.Columns["TOR_CzyZRezerwacji"];
                this.columnTOR_IloscEgzemplarzyWydrukuRachunku = base.Columns["TOR_IloscEgzemplarzyWydrukuRachunku"];
                this.columnTOR_SAUIDPrzedOtwarciem = base.Columns["TOR_SAUIDPrzedOtwarciem"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnTOR_ID = new global::System.Data.DataColumn("TOR_ID", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_ID);
                this.columnTOR_Nazwa = new global::System.Data.DataColumn("TOR_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_Nazwa);
                this.columnTOR_CzyWymagaWskazaniaStolika = new global::System.Data.DataColumn("TOR_CzyWymagaWskazaniaStolika", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyWymagaWskazaniaStolika);
                this.columnTOR_CzyGrupowy = new global::System.Data.DataColumn("TOR_CzyGrupowy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyGrupowy);
                this.columnTOR_CzyNaWynos = new global::System.Data.DataColumn("TOR_CzyNaWynos", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyNaWynos);
                this.columnTOR_CzyNaKarte = new global::System.Data.DataColumn("TOR_CzyNaKarte", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyNaKarte);
                this.columnTOR_CzyZDostawa = new global::System.Data.DataColumn("TOR_CzyZDostawa", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyZDostawa);
                this.columnTOR_CzyWymagaWskazaniaKontrahenta = new global::System.Data.DataColumn("TOR_CzyWymagaWskazaniaKontrahenta", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyWymagaWskazaniaKontrahenta);
                this.columnTOR_CzyZRezerwacji = new global::System.Data.DataColumn("TOR_CzyZRezerwacji", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_CzyZRezerwacji);
                this.columnTOR_IloscEgzemplarzyWydrukuRachunku = new global::System.Data.DataColumn("TOR_IloscEgzemplarzyWydrukuRachunku", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_IloscEgzemplarzyWydrukuRachunku);
                this.columnTOR_SAUIDPrzedOtwarciem = new global::System.Data.DataColumn("TOR_SAUIDPrzedOtwarciem", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTOR_SAUIDPrzedOtwarciem);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnTOR_ID}, true));
                this.columnTOR_ID.AllowDBNull = false;
                this.columnTOR_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TOR_TypyOtwarciaRachunkuRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(TOR_TypyOtwarciaRachunkuRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TOR_TypyOtwarciaRachunkuRow : global::System.Data.DataRow {
            
            private TOR_TypyOtwarciaRachunkuDataTable tableTOR_TypyOtwarciaRachunku;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal TOR_TypyOtwarciaRachunkuRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTOR_TypyOtwarciaRachunku = ((TOR_TypyOtwarciaRachunkuDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte TOR_ID {
                get {
                    return ((byte)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_IDColumn]));
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string TOR_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_Nazwa\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyWymagaWskazaniaStolika {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyWymagaWskazaniaStolikaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyWymagaWskazaniaStolika\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyWymagaWskazaniaStolikaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyGrupowy {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyGrupowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyGrupowy\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyGrupowyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyNaWynos {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyNaWynosColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyNaWynos\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyNaWynosColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyNaKarte {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyNaKarteColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyNaKarte\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyNaKarteColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyZDostawa {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyZDostawaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyZDostawa\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyZDostawaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyWymagaWskazaniaKontrahenta {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyWymagaWskazaniaKontrahentaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyWymagaWskazaniaKontrahenta\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyWymagaWskazaniaKontrahentaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool TOR_CzyZRezerwacji {
                get {
                    try {
                        return ((bool)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyZRezerwacjiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_CzyZRezerwacji\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_CzyZRezerwacjiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte TOR_IloscEgzemplarzyWydrukuRachunku {
                get {
                    try {
                        return ((byte)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_IloscEgzemplarzyWydrukuRachunkuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_IloscEgzemplarzyWydrukuRachunku\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_IloscEgzemplarzyWydrukuRachunkuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte TOR_SAUIDPrzedOtwarciem {
                get {
                    try {
                        return ((byte)(this[this.tableTOR_TypyOtwarciaRachunku.TOR_SAUIDPrzedOtwarciemColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOR_SAUIDPrzedOtwarciem\' in table \'TOR_TypyOtwarciaRachunku\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTOR_TypyOtwarciaRachunku.TOR_SAUIDPrzedOtwarciemColumn] = value;
                }
            }
            
        }
        
    }
}
