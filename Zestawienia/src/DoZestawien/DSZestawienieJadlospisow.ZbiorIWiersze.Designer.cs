namespace Zestawienia.DoZestawien {
    
    
    public partial class DSZestawienieJadlospisow : global::System.Data.DataSet {
        
        private fnZestawienieJadlospisowDataTable tablefnZestawienieJadlospisow;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public DSZestawienieJadlospisow() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public fnZestawienieJadlospisowDataTable fnZestawienieJadlospisow {
            get {
                return this.tablefnZestawienieJadlospisow;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSZestawienieJadlospisow";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSZestawienieJadlospisow.xsd";
            this.EnforceConstraints = true;
            this.tablefnZestawienieJadlospisow = new fnZestawienieJadlospisowDataTable();
            base.Tables.Add(this.tablefnZestawienieJadlospisow);
        }
        
        public partial class fnZestawienieJadlospisowDataTable : global::System.Data.TypedTableBase<fnZestawienieJadlospisowRow> {
            
            private global::System.Data.DataColumn columnDSNID;
            
            private global::System.Data.DataColumn columnDATA;
            
            private global::System.Data.DataColumn columnNumerDokumentu;
            
            private global::System.Data.DataColumn columnDietaSkrot;
            
            private global::System.Data.DataColumn columnDietaNazwa;
            
            private global::System.Data.DataColumn columnStawka;
            
            private global::System.Data.DataColumn columnIloscOsob;
            
            private global::System.Data.DataColumn columnARTNR;
            
            private global::System.Data.DataColumn columnARTNazwa;
            
            private global::System.Data.DataColumn columnKategoria;
            
            private global::System.Data.DataColumn columnIlosc;
            
            private global::System.Data.DataColumn columnZawartosc;
            
            private global::System.Data.DataColumn columnPOSNazwa;
            
            private global::System.Data.DataColumn columnPOSNR;
            
            private global::System.Data.DataColumn columnPozycja;
            
            private global::System.Data.DataColumn columnWariant;
            
            private global::System.Data.DataColumn columnReceptura;
            
            private global::System.Data.DataColumn columnNazwaCechy1;
            
            private global::System.Data.DataColumn columnWartoscCechy1;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy1;
            
            private global::System.Data.DataColumn columnNazwaCechy2;
            
            private global::System.Data.DataColumn columnWartoscCechy2;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy2;
            
            private global::System.Data.DataColumn columnNazwaCechy3;
            
            private global::System.Data.DataColumn columnWartoscCechy3;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy3;
            
            private global::System.Data.DataColumn columnNazwaCechy4;
            
            private global::System.Data.DataColumn columnWartoscCechy4;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy4;
            
            private global::System.Data.DataColumn columnNazwaCechy5;
            
            private global::System.Data.DataColumn columnWartoscCechy5;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy5;
            
            private global::System.Data.DataColumn columnNazwaCechy6;
            
            private global::System.Data.DataColumn columnWartoscCechy6;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy6;
            
            private global::System.Data.DataColumn columnNazwaCechy7;
            
            private global::System.Data.DataColumn columnWartoscCechy7;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy7;
            
            private global::System.Data.DataColumn columnNazwaCechy8;
            
            private global::System.Data.DataColumn columnWartoscCechy8;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy8;
            
            private global::System.Data.DataColumn columnNazwaCechy9;
            
            private global::System.Data.DataColumn columnWartoscCechy9;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy9;
            
            private global::System.Data.DataColumn columnNazwaCechy10;
            
            private global::System.Data.DataColumn columnWartoscCechy10;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy10;
            
            private global::System.Data.DataColumn columnNazwaCechy11;
            
            private global::System.Data.DataColumn columnWartoscCechy11;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy11;
            
            private global::System.Data.DataColumn columnNazwaCechy12;
            
            private global::System.Data.DataColumn columnWartoscCechy12;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy12;
            
            private global::System.Data.DataColumn columnNazwaCechy13;
            
            private global::System.Data.DataColumn columnWartoscCechy13;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy13;
            
            private global::System.Data.DataColumn columnNazwaCechy14;
            
            private global::System.Data.DataColumn columnWartoscCechy14;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy14;
            
            private global::System.Data.DataColumn columnNazwaCechy15;
            
            private global::System.Data.DataColumn columnWartoscCechy15;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy15;
            
            private global::System.Data.DataColumn columnNazwaCechy16;
            
            private global::System.Data.DataColumn columnWartoscCechy16;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy16;
            
            private global::System.Data.DataColumn columnNazwaCechy17;
            
            private global::System.Data.DataColumn columnWartoscCechy17;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy17;
            
            private global::System.Data.DataColumn columnNazwaCechy18;
            
            private global::System.Data.DataColumn columnWartoscCechy18;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy18;
            
            private global::System.Data.DataColumn columnNazwaCechy19;
            
            private global::System.Data.DataColumn columnWartoscCechy19;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy19;
            
            private global::System.Data.DataColumn columnNazwaCechy20;
            
            private global::System.Data.DataColumn columnWartoscCechy20;
            
            private global::System.Data.DataColumn columnWartoscTekstCechy20;
            
            private global::System.Data.DataColumn columnKoszt;
            
            private global::System.Data.DataColumn columnARTID;
            
            private global::System.Data.DataColumn columnRENID;
            
            public event fnZestawienieJadlospisowRowChangeEventHandler fnZestawienieJadlospisowRowChanging;
            
            public event fnZestawienieJadlospisowRowChangeEventHandler fnZestawienieJadlospisowRowChanged;
            
            public event fnZestawienieJadlospisowRowChangeEventHandler fnZestawienieJadlospisowRowDeleting;
            
            public event fnZestawienieJadlospisowRowChangeEventHandler fnZestawienieJadlospisowRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnZestawienieJadlospisowDataTable() {
                this.TableName = "fnZestawienieJadlospisow";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class fnZestawienieJadlospisowRow : global::System.Data.DataRow {
            
            private fnZestawienieJadlospisowDataTable tablefnZestawienieJadlospisow;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal fnZestawienieJadlospisowRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablefnZestawienieJadlospisow = ((fnZestawienieJadlospisowDataTable)(this.Table));
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public delegate void fnZestawienieJadlospisowRowChangeEventHandler(object sender, fnZestawienieJadlospisowRowChangeEvent e);
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        public class fnZestawienieJadlospisowRowChangeEvent : global::System.EventArgs {
            
            private fnZestawienieJadlospisowRow eventRow;
            
            private global::System.Data.DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnZestawienieJadlospisowRowChangeEvent(fnZestawienieJadlospisowRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnZestawienieJadlospisowRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}
