// DSOdczytKasy: what a cash register driver read from the register (sales per article, payments, cash in and out),
// and what the manual entry screen (FrmWczytanieReczne) collects.
namespace Zestawienia.DataSety {

    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    public partial class DSOdczytKasy : global::System.Data.DataSet {

        private TowaryDataTable tableTowary;

        private FinanseDataTable tableFinanse;

        private WplatyDataTable tableWplaty;

        public DSOdczytKasy() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public TowaryDataTable Towary {
            get {
                return this.tableTowary;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public FinanseDataTable Finanse {
            get {
                return this.tableFinanse;
            }
        }

        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public WplatyDataTable Wplaty {
            get {
                return this.tableWplaty;
            }
        }

        public override global::System.Data.DataSet Clone() {
            DSOdczytKasy cln = ((DSOdczytKasy)(base.Clone()));
            cln.InitVars();
            return cln;
        }

        internal void InitVars() {
            this.tableTowary = ((TowaryDataTable)(base.Tables["Towary"]));
            if ((this.tableTowary != null)) {
                this.tableTowary.InitVars();
            }
            this.tableFinanse = ((FinanseDataTable)(base.Tables["Finanse"]));
            if ((this.tableFinanse != null)) {
                this.tableFinanse.InitVars();
            }
            this.tableWplaty = ((WplatyDataTable)(base.Tables["Wplaty"]));
            if ((this.tableWplaty != null)) {
                this.tableWplaty.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "DSOdczytKasy";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSOdczytKasy.xsd";
            this.EnforceConstraints = true;
            this.tableTowary = new TowaryDataTable();
            base.Tables.Add(this.tableTowary);
            this.tableFinanse = new FinanseDataTable();
            base.Tables.Add(this.tableFinanse);
            this.tableWplaty = new WplatyDataTable();
            base.Tables.Add(this.tableWplaty);
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class TowaryDataTable : global::System.Data.TypedTableBase<TowaryRow> {

            private global::System.Data.DataColumn columnNumerArtykulu;

            private global::System.Data.DataColumn columnARTID;

            private global::System.Data.DataColumn columnIlosc;

            private global::System.Data.DataColumn columnCena;

            private global::System.Data.DataColumn columnWartosc;

            private global::System.Data.DataColumn columnRabatProcent;

            private global::System.Data.DataColumn columnRabatKwota;

            private global::System.Data.DataColumn columnStawkaVAT;

            private global::System.Data.DataColumn columnMnoznikJM;

            private global::System.Data.DataColumn columnWaga;

            public TowaryDataTable() {
                this.TableName = "Towary";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NumerArtykuluColumn {
                get {
                    return this.columnNumerArtykulu;
                }
            }

            public global::System.Data.DataColumn ARTIDColumn {
                get {
                    return this.columnARTID;
                }
            }

            public global::System.Data.DataColumn IloscColumn {
                get {
                    return this.columnIlosc;
                }
            }

            public global::System.Data.DataColumn CenaColumn {
                get {
                    return this.columnCena;
                }
            }

            public global::System.Data.DataColumn WartoscColumn {
                get {
                    return this.columnWartosc;
                }
            }

            public global::System.Data.DataColumn RabatProcentColumn {
                get {
                    return this.columnRabatProcent;
                }
            }

            public global::System.Data.DataColumn RabatKwotaColumn {
                get {
                    return this.columnRabatKwota;
                }
            }

            public global::System.Data.DataColumn StawkaVATColumn {
                get {
                    return this.columnStawkaVAT;
                }
            }

            public global::System.Data.DataColumn MnoznikJMColumn {
                get {
                    return this.columnMnoznikJM;
                }
            }

            public global::System.Data.DataColumn WagaColumn {
                get {
                    return this.columnWaga;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public TowaryRow this[int index] {
                get {
                    return ((TowaryRow)(this.Rows[index]));
                }
            }

            public TowaryRow AddTowaryRow(int NumerArtykulu, int ARTID, decimal Ilosc, decimal Cena, decimal Wartosc, decimal RabatProcent, decimal RabatKwota, int StawkaVAT, decimal MnoznikJM, decimal Waga) {
                TowaryRow rowTowaryRow = ((TowaryRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        NumerArtykulu,
                        ARTID,
                        Ilosc,
                        Cena,
                        Wartosc,
                        RabatProcent,
                        RabatKwota,
                        StawkaVAT,
                        MnoznikJM,
                        Waga};
                rowTowaryRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowTowaryRow);
                return rowTowaryRow;
            }

            public override global::System.Data.DataTable Clone() {
                TowaryDataTable cln = ((TowaryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new TowaryDataTable();
            }

            internal void InitVars() {
                this.columnNumerArtykulu = base.Columns["NumerArtykulu"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnIlosc = base.Columns["Ilosc"];
                this.columnCena = base.Columns["Cena"];
                this.columnWartosc = base.Columns["Wartosc"];
                this.columnRabatProcent = base.Columns["RabatProcent"];
                this.columnRabatKwota = base.Columns["RabatKwota"];
                this.columnStawkaVAT = base.Columns["StawkaVAT"];
                this.columnMnoznikJM = base.Columns["MnoznikJM"];
                this.columnWaga = base.Columns["Waga"];
            }

            private void InitClass() {
                this.columnNumerArtykulu = new global::System.Data.DataColumn("NumerArtykulu", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerArtykulu);
                this.columnARTID = new global::System.Data.DataColumn("ARTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnIlosc = new global::System.Data.DataColumn("Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIlosc);
                this.columnCena = new global::System.Data.DataColumn("Cena", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCena);
                this.columnWartosc = new global::System.Data.DataColumn("Wartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartosc);
                this.columnRabatProcent = new global::System.Data.DataColumn("RabatProcent", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRabatProcent);
                this.columnRabatKwota = new global::System.Data.DataColumn("RabatKwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRabatKwota);
                this.columnStawkaVAT = new global::System.Data.DataColumn("StawkaVAT", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStawkaVAT);
                this.columnMnoznikJM = new global::System.Data.DataColumn("MnoznikJM", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnMnoznikJM);
                this.columnWaga = new global::System.Data.DataColumn("Waga", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWaga);
            }

            public TowaryRow NewTowaryRow() {
                return ((TowaryRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new TowaryRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(TowaryRow);
            }

            public void RemoveTowaryRow(TowaryRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TowaryRow : global::System.Data.DataRow {

            private TowaryDataTable tableTowary;

            internal TowaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTowary = ((TowaryDataTable)(this.Table));
            }

            public int NumerArtykulu {
                get {
                    try {
                        return ((int)(this[this.tableTowary.NumerArtykuluColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NumerArtykulu\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.NumerArtykuluColumn] = value;
                }
            }

            public int ARTID {
                get {
                    try {
                        return ((int)(this[this.tableTowary.ARTIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ARTID\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.ARTIDColumn] = value;
                }
            }

            public decimal Ilosc {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.IloscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Ilosc\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.IloscColumn] = value;
                }
            }

            public decimal Cena {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.CenaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Cena\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.CenaColumn] = value;
                }
            }

            public decimal Wartosc {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.WartoscColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Wartosc\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.WartoscColumn] = value;
                }
            }

            public decimal RabatProcent {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.RabatProcentColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RabatProcent\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.RabatProcentColumn] = value;
                }
            }

            public decimal RabatKwota {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.RabatKwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RabatKwota\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.RabatKwotaColumn] = value;
                }
            }

            public int StawkaVAT {
                get {
                    try {
                        return ((int)(this[this.tableTowary.StawkaVATColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'StawkaVAT\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.StawkaVATColumn] = value;
                }
            }

            public decimal MnoznikJM {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.MnoznikJMColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'MnoznikJM\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.MnoznikJMColumn] = value;
                }
            }

            public decimal Waga {
                get {
                    try {
                        return ((decimal)(this[this.tableTowary.WagaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Waga\' in table \'Towary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTowary.WagaColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class FinanseDataTable : global::System.Data.TypedTableBase<FinanseRow> {

            private global::System.Data.DataColumn columnNrKelnera;

            private global::System.Data.DataColumn columnNumer;

            private global::System.Data.DataColumn columnKwota;

            public FinanseDataTable() {
                this.TableName = "Finanse";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NrKelneraColumn {
                get {
                    return this.columnNrKelnera;
                }
            }

            public global::System.Data.DataColumn NumerColumn {
                get {
                    return this.columnNumer;
                }
            }

            public global::System.Data.DataColumn KwotaColumn {
                get {
                    return this.columnKwota;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public FinanseRow this[int index] {
                get {
                    return ((FinanseRow)(this.Rows[index]));
                }
            }

            public FinanseRow AddFinanseRow(int NrKelnera, int Numer, decimal Kwota) {
                FinanseRow rowFinanseRow = ((FinanseRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        NrKelnera,
                        Numer,
                        Kwota};
                rowFinanseRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowFinanseRow);
                return rowFinanseRow;
            }

            public override global::System.Data.DataTable Clone() {
                FinanseDataTable cln = ((FinanseDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new FinanseDataTable();
            }

            internal void InitVars() {
                this.columnNrKelnera = base.Columns["NrKelnera"];
                this.columnNumer = base.Columns["Numer"];
                this.columnKwota = base.Columns["Kwota"];
            }

            private void InitClass() {
                this.columnNrKelnera = new global::System.Data.DataColumn("NrKelnera", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrKelnera);
                this.columnNumer = new global::System.Data.DataColumn("Numer", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumer);
                this.columnKwota = new global::System.Data.DataColumn("Kwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota);
            }

            public FinanseRow NewFinanseRow() {
                return ((FinanseRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new FinanseRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(FinanseRow);
            }

            public void RemoveFinanseRow(FinanseRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class FinanseRow : global::System.Data.DataRow {

            private FinanseDataTable tableFinanse;

            internal FinanseRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableFinanse = ((FinanseDataTable)(this.Table));
            }

            public int NrKelnera {
                get {
                    try {
                        return ((int)(this[this.tableFinanse.NrKelneraColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NrKelnera\' in table \'Finanse\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFinanse.NrKelneraColumn] = value;
                }
            }

            public int Numer {
                get {
                    try {
                        return ((int)(this[this.tableFinanse.NumerColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Numer\' in table \'Finanse\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFinanse.NumerColumn] = value;
                }
            }

            public decimal Kwota {
                get {
                    try {
                        return ((decimal)(this[this.tableFinanse.KwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Kwota\' in table \'Finanse\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableFinanse.KwotaColumn] = value;
                }
            }

        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class WplatyDataTable : global::System.Data.TypedTableBase<WplatyRow> {

            private global::System.Data.DataColumn columnNrKelnera;

            private global::System.Data.DataColumn columnRodzaj;

            private global::System.Data.DataColumn columnKwota;

            public WplatyDataTable() {
                this.TableName = "Wplaty";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public global::System.Data.DataColumn NrKelneraColumn {
                get {
                    return this.columnNrKelnera;
                }
            }

            public global::System.Data.DataColumn RodzajColumn {
                get {
                    return this.columnRodzaj;
                }
            }

            public global::System.Data.DataColumn KwotaColumn {
                get {
                    return this.columnKwota;
                }
            }

            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }

            public WplatyRow this[int index] {
                get {
                    return ((WplatyRow)(this.Rows[index]));
                }
            }

            public WplatyRow AddWplatyRow(int NrKelnera, int Rodzaj, decimal Kwota) {
                WplatyRow rowWplatyRow = ((WplatyRow)(this.NewRow()));
                object[] columnValuesArray = new object[] {
                        NrKelnera,
                        Rodzaj,
                        Kwota};
                rowWplatyRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowWplatyRow);
                return rowWplatyRow;
            }

            public override global::System.Data.DataTable Clone() {
                WplatyDataTable cln = ((WplatyDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override global::System.Data.DataTable CreateInstance() {
                return new WplatyDataTable();
            }

            internal void InitVars() {
                this.columnNrKelnera = base.Columns["NrKelnera"];
                this.columnRodzaj = base.Columns["Rodzaj"];
                this.columnKwota = base.Columns["Kwota"];
            }

            private void InitClass() {
                this.columnNrKelnera = new global::System.Data.DataColumn("NrKelnera", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNrKelnera);
                this.columnRodzaj = new global::System.Data.DataColumn("Rodzaj", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRodzaj);
                this.columnKwota = new global::System.Data.DataColumn("Kwota", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKwota);
            }

            public WplatyRow NewWplatyRow() {
                return ((WplatyRow)(this.NewRow()));
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new WplatyRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(WplatyRow);
            }

            public void RemoveWplatyRow(WplatyRow row) {
                this.Rows.Remove(row);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class WplatyRow : global::System.Data.DataRow {

            private WplatyDataTable tableWplaty;

            internal WplatyRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableWplaty = ((WplatyDataTable)(this.Table));
            }

            public int NrKelnera {
                get {
                    try {
                        return ((int)(this[this.tableWplaty.NrKelneraColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'NrKelnera\' in table \'Wplaty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWplaty.NrKelneraColumn] = value;
                }
            }

            public int Rodzaj {
                get {
                    try {
                        return ((int)(this[this.tableWplaty.RodzajColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Rodzaj\' in table \'Wplaty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWplaty.RodzajColumn] = value;
                }
            }

            public decimal Kwota {
                get {
                    try {
                        return ((decimal)(this[this.tableWplaty.KwotaColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Kwota\' in table \'Wplaty\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableWplaty.KwotaColumn] = value;
                }
            }

        }

    }
}
