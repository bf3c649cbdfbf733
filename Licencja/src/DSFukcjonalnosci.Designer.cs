#pragma warning disable 1591

namespace Licencja {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSFukcjonalnosci : global::System.Data.DataSet {
        
        private FunkcjonalnosciDataTable tableFunkcjonalnosci;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        public DSFukcjonalnosci() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FunkcjonalnosciDataTable Funkcjonalnosci {
            get {
                return this.tableFunkcjonalnosci;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSFukcjonalnosci";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSFukcjonalnosci.xsd";
            this.EnforceConstraints = true;
            this.tableFunkcjonalnosci = new FunkcjonalnosciDataTable();
            base.Tables.Add(this.tableFunkcjonalnosci);
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FunkcjonalnosciDataTable : global::System.Data.TypedTableBase<FunkcjonalnosciRow> {
            
            private global::System.Data.DataColumn columnNumer;
            
            private global::System.Data.DataColumn columnNazwa;
            
            private global::System.Data.DataColumn columnCzyNowa;
            
            private global::System.Data.DataColumn columnCzyIlosc;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public FunkcjonalnosciDataTable() {
                this.TableName = "Funkcjonalnosci";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            public FunkcjonalnosciRow AddFunkcjonalnosciRow(int Numer, string Nazwa, bool CzyNowa, bool CzyIlosc) {
                FunkcjonalnosciRow rowFunkcjonalnosciRow = ((FunkcjonalnosciRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Numer,
                        Nazwa,
                        CzyNowa,
                        CzyIlosc};
                rowFunkcjonalnosciRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFunkcjonalnosciRow);
                return rowFunkcjonalnosciRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            private void InitClass() {
                this.columnNumer = new global::System.Data.DataColumn("Numer", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumer);
                this.columnNazwa = new global::System.Data.DataColumn("Nazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwa);
                this.columnCzyNowa = new global::System.Data.DataColumn("CzyNowa", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyNowa);
                this.columnCzyIlosc = new global::System.Data.DataColumn("CzyIlosc", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCzyIlosc);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FunkcjonalnosciRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(FunkcjonalnosciRow);
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FunkcjonalnosciRow : global::System.Data.DataRow {
            
            private FunkcjonalnosciDataTable tableFunkcjonalnosci;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "15.0.0.0")]
            internal FunkcjonalnosciRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFunkcjonalnosci = ((FunkcjonalnosciDataTable)(this.Table));
            }
        }
    }
}

#pragma warning restore 1591
