namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSFormyRabatowania : global::System.Data.DataSet {
        
        private FRB_FormyRabatowaniaDataTable tableFRB_FormyRabatowania;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSFormyRabatowania() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FRB_FormyRabatowaniaDataTable FRB_FormyRabatowania {
            get {
                return this.tableFRB_FormyRabatowania;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSFormyRabatowania cln = ((DSFormyRabatowania)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tableFRB_FormyRabatowania = ((FRB_FormyRabatowaniaDataTable)(base.Tables["FRB_FormyRabatowania"]));
            if ((this.tableFRB_FormyRabatowania != null)) {
                this.tableFRB_FormyRabatowania.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSFormyRabatowania";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSFormyRabatowania.xsd";
            this.EnforceConstraints = true;
            this.tableFRB_FormyRabatowania = new FRB_FormyRabatowaniaDataTable();
            base.Tables.Add(this.tableFRB_FormyRabatowania);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FRB_FormyRabatowaniaDataTable : global::System.Data.TypedTableBase<FRB_FormyRabatowaniaRow> {
            
            private global::System.Data.DataColumn columnFRB_ID;
            
            private global::System.Data.DataColumn columnFRB_Nazwa;
            
            private global::System.Data.DataColumn columnFRB_Skrot;
            
            private global::System.Data.DataColumn columnFRB_ProcentRabatu;
            
            private global::System.Data.DataColumn columnFRB_Kwota;
            
            private global::System.Data.DataColumn columnFRB_CzyRabatujePobytHotelowy;
            
            private global::System.Data.DataColumn columnFRB_CzyRabatujeWyzywienieHotelowe;
            
            private global::System.Data.DataColumn columnFRB_CzyRabatujeUslugiDodatkoweHotelowe;
            
            private global::System.Data.DataColumn columnFRB_CzyRabatujeInneHotel;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public FRB_FormyRabatowaniaDataTable() {
                this.TableName = "FRB_FormyRabatowania";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_IDColumn {
                get {
                    return this.columnFRB_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_NazwaColumn {
                get {
                    return this.columnFRB_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_SkrotColumn {
                get {
                    return this.columnFRB_Skrot;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_ProcentRabatuColumn {
                get {
                    return this.columnFRB_ProcentRabatu;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_KwotaColumn {
                get {
                    return this.columnFRB_Kwota;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_CzyRabatujePobytHotelowyColumn {
                get {
                    return this.columnFRB_CzyRabatujePobytHotelowy;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_CzyRabatujeWyzywienieHoteloweColumn {
                get {
                    return this.columnFRB_CzyRabatujeWyzywienieHotelowe;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_CzyRabatujeUslugiDodatkoweHoteloweColumn {
                get {
                    return this.columnFRB_CzyRabatujeUslugiDodatkoweHotelowe;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn FRB_CzyRabatujeInneHotelColumn {
                get {
                    return this.columnFRB_CzyRabatujeInneHotel;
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
            public FRB_FormyRabatowaniaRow this[int index] {
                get {
                    return ((FRB_FormyRabatowaniaRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public FRB_FormyRabatowaniaRow FindByFRB_ID(int FRB_ID) {
                return ((FRB_FormyRabatowaniaRow)(this.Rows.Find(new object[] {
                            FRB_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                FRB_FormyRabatowaniaDataTable cln = ((FRB_FormyRabatowaniaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new FRB_FormyRabatowaniaDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnFRB_ID = base.Columns["FRB_ID"];
                this.columnFRB_Nazwa = base.Columns["FRB_Nazwa"];
                this.columnFRB_Skrot = base.Columns["FRB_Skrot"];
                this.columnFRB_ProcentRabatu = base.Columns["FRB_ProcentRabatu"];
                this.columnFRB_Kwota = base.Columns["FRB_Kwota"];
                this.columnFRB_CzyRabatujePobytHotelowy = base.Columns["FRB_CzyRabatujePobytHotelowy"];
                this.columnFRB_CzyRabatujeWyzywienieHotelowe = base.Columns["FRB_CzyRabatujeWyzywienieHotelowe"];
                this.columnFRB_CzyRabatujeUslugiDodatkoweHotelowe = base.Columns["FRB_CzyRabatujeUslugiDodatkoweHotelowe"];
                this.columnFRB_CzyRabatujeInneHotel = base.Columns["FRB_CzyRabatujeInneHotel"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnFRB_ID = new global::System.Data.DataColumn("FRB_ID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_ID);
                this.columnFRB_Nazwa = new global::System.Data.DataColumn("FRB_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_Nazwa);
                this.columnFRB_Skrot = new global::System.Data.DataColumn("FRB_Skrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_Skrot);
                this.columnFRB_ProcentRabatu = new global::System.Data.DataColumn("FRB_ProcentRabatu", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_ProcentRabatu);
                this.columnFRB_Kwota = new global::System.Data.DataColumn("FRB_Kwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_Kwota);
                this.columnFRB_CzyRabatujePobytHotelowy = new global::System.Data.DataColumn("FRB_CzyRabatujePobytHotelowy", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_CzyRabatujePobytHotelowy);
                this.columnFRB_CzyRabatujeWyzywienieHotelowe = new global::System.Data.DataColumn("FRB_CzyRabatujeWyzywienieHotelowe", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_CzyRabatujeWyzywienieHotelowe);
                this.columnFRB_CzyRabatujeUslugiDodatkoweHotelowe = new global::System.Data.DataColumn("FRB_CzyRabatujeUslugiDodatkoweHotelowe", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_CzyRabatujeUslugiDodatkoweHotelowe);
                this.columnFRB_CzyRabatujeInneHotel = new global::System.Data.DataColumn("FRB_CzyRabatujeInneHotel", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFRB_CzyRabatujeInneHotel);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnFRB_ID}, true));
                this.columnFRB_ID.AllowDBNull = false;
                this.columnFRB_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FRB_FormyRabatowaniaRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FRB_FormyRabatowaniaRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FRB_FormyRabatowaniaRow : global::System.Data.DataRow {
            
            private FRB_FormyRabatowaniaDataTable tableFRB_FormyRabatowania;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal FRB_FormyRabatowaniaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFRB_FormyRabatowania = ((FRB_FormyRabatowaniaDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public int FRB_ID {
                get {
                    return ((int)(this[this.tableFRB_FormyRabatowania.FRB_IDColumn]));
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string FRB_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tableFRB_FormyRabatowania.FRB_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_Nazwa\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string FRB_Skrot {
                get {
                    try {
                        return ((string)(this[this.tableFRB_FormyRabatowania.FRB_SkrotColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_Skrot\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_SkrotColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal FRB_ProcentRabatu {
                get {
                    try {
                        return ((decimal)(this[this.tableFRB_FormyRabatowania.FRB_ProcentRabatuColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_ProcentRabatu\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_ProcentRabatuColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public decimal FRB_Kwota {
                get {
                    try {
                        return ((decimal)(this[this.tableFRB_FormyRabatowania.FRB_KwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_Kwota\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_KwotaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FRB_CzyRabatujePobytHotelowy {
                get {
                    try {
                        return ((bool)(this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujePobytHotelowyColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_CzyRabatujePobytHotelowy\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujePobytHotelowyColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FRB_CzyRabatujeWyzywienieHotelowe {
                get {
                    try {
                        return ((bool)(this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujeWyzywienieHoteloweColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_CzyRabatujeWyzywienieHotelowe\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujeWyzywienieHoteloweColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FRB_CzyRabatujeUslugiDodatkoweHotelowe {
                get {
                    try {
                        return ((bool)(this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujeUslugiDodatkoweHoteloweColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_CzyRabatujeUslugiDodatkoweHotelowe\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujeUslugiDodatkoweHoteloweColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool FRB_CzyRabatujeInneHotel {
                get {
                    try {
                        return ((bool)(this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujeInneHotelColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FRB_CzyRabatujeInneHotel\' in table \'FRB_FormyRabatowania\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFRB_FormyRabatowania.FRB_CzyRabatujeInneHotelColumn] = value;
                }
            }
            
        }
        
    }
}
