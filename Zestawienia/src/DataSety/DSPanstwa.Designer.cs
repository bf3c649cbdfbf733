namespace Zestawienia.DataSety {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
    public partial class DSPanstwa : global::System.Data.DataSet {
        
        private PAN_PanstwaDataTable tablePAN_Panstwa;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSPanstwa() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PAN_PanstwaDataTable PAN_Panstwa {
            get {
                return this.tablePAN_Panstwa;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSPanstwa cln = ((DSPanstwa)(base.Clone()));
            cln.InitVars();
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.tablePAN_Panstwa = ((PAN_PanstwaDataTable)(base.Tables["PAN_Panstwa"]));
            if ((this.tablePAN_Panstwa != null)) {
                this.tablePAN_Panstwa.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSPanstwa";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSPanstwa.xsd";
            this.EnforceConstraints = true;
            this.tablePAN_Panstwa = new PAN_PanstwaDataTable();
            base.Tables.Add(this.tablePAN_Panstwa);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class PAN_PanstwaDataTable : global::System.Data.TypedTableBase<PAN_PanstwaRow> {
            
            private global::System.Data.DataColumn columnPAN_ID;
            
            private global::System.Data.DataColumn columnPAN_Nazwa;
            
            private global::System.Data.DataColumn columnPAN_CzyDomyslne;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PAN_PanstwaDataTable() {
                this.TableName = "PAN_Panstwa";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PAN_IDColumn {
                get {
                    return this.columnPAN_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PAN_NazwaColumn {
                get {
                    return this.columnPAN_Nazwa;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataColumn PAN_CzyDomyslneColumn {
                get {
                    return this.columnPAN_CzyDomyslne;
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
            public PAN_PanstwaRow this[int index] {
                get {
                    return ((PAN_PanstwaRow)(this.Rows[index]));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public PAN_PanstwaRow FindByPAN_ID(short PAN_ID) {
                return ((PAN_PanstwaRow)(this.Rows.Find(new object[] {
                            PAN_ID})));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public override global::System.Data.DataTable Clone() {
                PAN_PanstwaDataTable cln = ((PAN_PanstwaDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PAN_PanstwaDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnPAN_ID = base.Columns["PAN_ID"];
                this.columnPAN_Nazwa = base.Columns["PAN_Nazwa"];
                this.columnPAN_CzyDomyslne = base.Columns["PAN_CzyDomyslne"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnPAN_ID = new global::System.Data.DataColumn("PAN_ID", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPAN_ID);
                this.columnPAN_Nazwa = new global::System.Data.DataColumn("PAN_Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPAN_Nazwa);
                this.columnPAN_CzyDomyslne = new global::System.Data.DataColumn("PAN_CzyDomyslne", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPAN_CzyDomyslne);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnPAN_ID}, true));
                this.columnPAN_ID.AllowDBNull = false;
                this.columnPAN_ID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PAN_PanstwaRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(PAN_PanstwaRow);
            }
            
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class PAN_PanstwaRow : global::System.Data.DataRow {
            
            private PAN_PanstwaDataTable tablePAN_Panstwa;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal PAN_PanstwaRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePAN_Panstwa = ((PAN_PanstwaDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public short PAN_ID {
                get {
                    return ((short)(this[this.tablePAN_Panstwa.PAN_IDColumn]));
                }
                set {
                    this[this.tablePAN_Panstwa.PAN_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public string PAN_Nazwa {
                get {
                    try {
                        return ((string)(this[this.tablePAN_Panstwa.PAN_NazwaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PAN_Nazwa\' in table \'PAN_Panstwa\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePAN_Panstwa.PAN_NazwaColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool PAN_CzyDomyslne {
                get {
                    try {
                        return ((bool)(this[this.tablePAN_Panstwa.PAN_CzyDomyslneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PAN_CzyDomyslne\' in table \'PAN_Panstwa\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePAN_Panstwa.PAN_CzyDomyslneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public bool IsPAN_CzyDomyslneNull() {
                return this.IsNull(this.tablePAN_Panstwa.PAN_CzyDomyslneColumn);
            }
            
        }
        
    }
}
