// DSKomunikaty: the messages of a transmission with the cash registers (FrmTransmisjaECR's grid).
namespace Zestawienia.DataSety {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class DSKomunikaty : global::System.Data.DataSet {

        private ListaWartosciDataTable tableListaWartosci;

        public DSKomunikaty() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ListaWartosciDataTable ListaWartosci {
            get {
                return this.tableListaWartosci;
            }
        }

        public override global::System.Data.DataSet Clone() {
            DSKomunikaty cln = ((DSKomunikaty)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableListaWartosci = ((ListaWartosciDataTable)(base.Tables["ListaWartosci"]));
            if ((this.tableListaWartosci != null)) {
                this.tableListaWartosci.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DSKomunikaty";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSKomunikaty.xsd";
            this.EnforceConstraints = true;
            this.tableListaWartosci = new ListaWartosciDataTable();
            base.Tables.Add(this.tableListaWartosci);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ListaWartosciDataTable : global::System.Data.TypedTableBase<ListaWartosciRow> {

            private global::System.Data.DataColumn columnKomunikat;

            public ListaWartosciDataTable() {
                this.TableName = "ListaWartosci";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn KomunikatColumn {
                get {
                    return this.columnKomunikat;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public ListaWartosciRow this[int index] {
                get {
                    return ((ListaWartosciRow)(this.Rows[index]));
                }
            }

            public ListaWartosciRow AddListaWartosciRow(string Komunikat) {
                ListaWartosciRow rowListaWartosciRow = ((ListaWartosciRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        Komunikat};
                rowListaWartosciRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowListaWartosciRow);
                return rowListaWartosciRow;
            }

            public override global::System.Data.DataTable Clone() {
                ListaWartosciDataTable cln = ((ListaWartosciDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new ListaWartosciDataTable();
            }

            internal void InitVars() {
                this.columnKomunikat = base.Columns["Komunikat"];
            }

            private void InitClass() {
                this.columnKomunikat = new global::System.Data.DataColumn("Komunikat", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKomunikat);
            }

            public ListaWartosciRow NewListaWartosciRow() {
                return ((ListaWartosciRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ListaWartosciRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ListaWartosciRow);
            }

            public void RemoveListaWartosciRow(ListaWartosciRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ListaWartosciRow : global::System.Data.DataRow {

            private ListaWartosciDataTable tableListaWartosci;

            internal ListaWartosciRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableListaWartosci = ((ListaWartosciDataTable)(this.Table));
            }

            public string Komunikat {
                get {
                    try {
                        return ((string)(this[this.tableListaWartosci.KomunikatColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Komunikat\' in table \'ListaWartosci\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableListaWartosci.KomunikatColumn] = value;
                }
            }

        }

    }
}
