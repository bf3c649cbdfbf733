namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSRodzajeZasobow : global::System.Data.DataSet {
        
        private ROZ_RodzajeZasobowDataTable tableROZ_RodzajeZasobow;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSRodzajeZasobow() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ROZ_RodzajeZasobowDataTable ROZ_RodzajeZasobow {
            get {
                return this.tableROZ_RodzajeZasobow;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSRodzajeZasobow cln = ((DSRodzajeZasobow)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableROZ_RodzajeZasobow = ((ROZ_RodzajeZasobowDataTable)(base.Tables["ROZ_RodzajeZasobow"]));
            if ((this.tableROZ_RodzajeZasobow != null)) {
                this.tableROZ_RodzajeZasobow.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSRodzajeZasobow";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSRodzajeZasobow.xsd";
            this.EnforceConstraints = true;
            this.tableROZ_RodzajeZasobow = new ROZ_RodzajeZasobowDataTable();
            base.Tables.Add(this.tableROZ_RodzajeZasobow);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ROZ_RodzajeZasobowDataTable : global::System.Data.TypedTableBase<ROZ_RodzajeZasobowRow> {
            
            private global::System.Data.DataColumn columnROZ_ID;
            
            private global::System.Data.DataColumn columnROZ_Nazwa;
            
            private global::System.Data.DataColumn columnROZ_LOKID;
            
            private global::System.Data.DataColumn columnROZ_KolejnoscNaGrafiku;
            
            private global::System.Data.DataColumn columnROZ_KolejnoscNaGrafikuHotel;
            
            private global::System.Data.DataColumn columnROZ_CzyPokojWHotelu;
            
            private global::System.Data.DataColumn columnROZ_CzyAktywny;
            
            private global::System.Data.DataColumn columnROZ_CzyWymagaObslugi;
            
            private global::System.Data.DataColumn columnROZ_Kolor;
            
            private global::System.Data.DataColumn columnROZ_CzyPokojWirtualny;
            
            private global::System.Data.DataColumn columnROZ_CzyDostepZdalny;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ROZ_RodzajeZasobowDataTable() {
                this.TableName = "ROZ_RodzajeZasobow";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_IDColumn {
                get {
                    return this.columnROZ_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_NazwaColumn {
                get {
                    return this.columnROZ_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_LOKIDColumn {
                get {
                    return this.columnROZ_LOKID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_KolejnoscNaGrafikuColumn {
                get {
                    return this.columnROZ_KolejnoscNaGrafiku;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_KolejnoscNaGrafikuHotelColumn {
                get {
                    return this.columnROZ_KolejnoscNaGrafikuHotel;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_CzyPokojWHoteluColumn {
                get {
                    return this.columnROZ_CzyPokojWHotelu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_CzyAktywnyColumn {
                get {
                    return this.columnROZ_CzyAktywny;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_CzyWymagaObslugiColumn {
                get {
                    return this.columnROZ_CzyWymagaObslugi;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_KolorColumn {
                get {
                    return this.columnROZ_Kolor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_CzyPokojWirtualnyColumn {
                get {
                    return this.columnROZ_CzyPokojWirtualny;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn ROZ_CzyDostepZdalnyColumn {
                get {
                    return this.columnROZ_CzyDostepZdalny;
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
            public ROZ_RodzajeZasobowRow this[int index] {
                get {
                    return ((ROZ_RodzajeZasobowRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public ROZ_RodzajeZasobowRow FindByROZ_ID(int ROZ_ID) {
                return ((ROZ_RodzajeZasobowRow)(this.Rows.Find(new object[] {
                            ROZ_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                ROZ_RodzajeZasobowDataTable cln = ((ROZ_RodzajeZasobowDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ROZ_RodzajeZasobowDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnROZ_ID = base.Columns["ROZ_ID"];
                this.columnROZ_Nazwa = base.Columns["ROZ_Nazwa"];
                this.columnROZ_LOKID = base.Columns["ROZ_LOKID"];
                this.columnROZ_KolejnoscNaGrafiku = base.Columns["ROZ_KolejnoscNaGrafiku"];
                this.columnROZ_KolejnoscNaGrafikuHotel = base.Columns["ROZ_KolejnoscNaGrafikuHotel"];
                this.columnROZ_CzyPokojWHotelu = base.Columns["ROZ_CzyPokojWHotelu"];
                this.columnROZ_CzyAktywny = base.Columns["ROZ_CzyAktywny"];
                this.columnROZ_CzyWymagaObslugi = base.Columns["ROZ_CzyWymagaObslugi"];
                this.columnROZ_Kolor = base.Columns["ROZ_Kolor"];
                this.columnROZ_CzyPokojWirtualny = base.Columns["ROZ_CzyPokojWirtualny"];
                this.columnROZ_CzyDostepZdalny = base.Columns["ROZ_CzyDostepZdalny"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnROZ_ID = new global::System.Data.DataColumn("ROZ_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_ID);
                this.columnROZ_Nazwa = new global::System.Data.DataColumn("ROZ_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_Nazwa);
                this.columnROZ_LOKID = new global::System.Data.DataColumn("ROZ_LOKID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_LOKID);
                this.columnROZ_KolejnoscNaGrafiku = new global::System.Data.DataColumn("ROZ_KolejnoscNaGrafiku", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_KolejnoscNaGrafiku);
                this.columnROZ_KolejnoscNaGrafikuHotel = new global::System.Data.DataColumn("ROZ_KolejnoscNaGrafikuHotel", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_KolejnoscNaGrafikuHotel);
                this.columnROZ_CzyPokojWHotelu = new global::System.Data.DataColumn("ROZ_CzyPokojWHotelu", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_CzyPokojWHotelu);
                this.columnROZ_CzyAktywny = new global::System.Data.DataColumn("ROZ_CzyAktywny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_CzyAktywny);
                this.columnROZ_CzyWymagaObslugi = new global::System.Data.DataColumn("ROZ_CzyWymagaObslugi", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_CzyWymagaObslugi);
                this.columnROZ_Kolor = new global::System.Data.DataColumn("ROZ_Kolor", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_Kolor);
                this.columnROZ_CzyPokojWirtualny = new global::System.Data.DataColumn("ROZ_CzyPokojWirtualny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_CzyPokojWirtualny);
                this.columnROZ_CzyDostepZdalny = new global::System.Data.DataColumn("ROZ_CzyDostepZdalny", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnROZ_CzyDostepZdalny);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnROZ_ID}, true));
                this.columnROZ_ID.AllowDBNull = false;
                this.columnROZ_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ROZ_RodzajeZasobowRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(ROZ_RodzajeZasobowRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ROZ_RodzajeZasobowRow : global::System.Data.DataRow {
            
            private ROZ_RodzajeZasobowDataTable tableROZ_RodzajeZasobow;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal ROZ_RodzajeZasobowRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableROZ_RodzajeZasobow = ((ROZ_RodzajeZasobowDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ROZ_ID {
                get {
                    return ((int)(this[this.tableROZ_RodzajeZasobow.ROZ_IDColumn]));
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string ROZ_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableROZ_RodzajeZasobow.ROZ_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_Nazwa\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ROZ_LOKID {
                get {
                    try {
                        return ((int)(this[this.tableROZ_RodzajeZasobow.ROZ_LOKIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_LOKID\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_LOKIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte ROZ_KolejnoscNaGrafiku {
                get {
                    try {
                        return ((byte)(this[this.tableROZ_RodzajeZasobow.ROZ_KolejnoscNaGrafikuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_KolejnoscNaGrafiku\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_KolejnoscNaGrafikuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public byte ROZ_KolejnoscNaGrafikuHotel {
                get {
                    try {
                        return ((byte)(this[this.tableROZ_RodzajeZasobow.ROZ_KolejnoscNaGrafikuHotelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_KolejnoscNaGrafikuHotel\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_KolejnoscNaGrafikuHotelColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ROZ_CzyPokojWHotelu {
                get {
                    try {
                        return ((bool)(this[this.tableROZ_RodzajeZasobow.ROZ_CzyPokojWHoteluColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_CzyPokojWHotelu\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_CzyPokojWHoteluColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ROZ_CzyAktywny {
                get {
                    try {
                        return ((bool)(this[this.tableROZ_RodzajeZasobow.ROZ_CzyAktywnyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_CzyAktywny\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_CzyAktywnyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ROZ_CzyWymagaObslugi {
                get {
                    try {
                        return ((bool)(this[this.tableROZ_RodzajeZasobow.ROZ_CzyWymagaObslugiColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_CzyWymagaObslugi\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_CzyWymagaObslugiColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int ROZ_Kolor {
                get {
                    try {
                        return ((int)(this[this.tableROZ_RodzajeZasobow.ROZ_KolorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_Kolor\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_KolorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ROZ_CzyPokojWirtualny {
                get {
                    try {
                        return ((bool)(this[this.tableROZ_RodzajeZasobow.ROZ_CzyPokojWirtualnyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_CzyPokojWirtualny\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_CzyPokojWirtualnyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool ROZ_CzyDostepZdalny {
                get {
                    try {
                        return ((bool)(this[this.tableROZ_RodzajeZasobow.ROZ_CzyDostepZdalnyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ROZ_CzyDostepZdalny\' in table \'ROZ_RodzajeZasobow\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableROZ_RodzajeZasobow.ROZ_CzyDostepZdalnyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsROZ_LOKIDNull() {
                return this.IsNull(this.tableROZ_RodzajeZasobow.ROZ_LOKIDColumn);
            }
            
        }
        
    }
}
