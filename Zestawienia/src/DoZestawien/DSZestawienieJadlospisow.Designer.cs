namespace Zestawienia.DoZestawien {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSZestawienieJadlospisow : global::System.Data.DataSet {
        public partial class fnZestawienieJadlospisowDataTable : global::System.Data.TypedTableBase<fnZestawienieJadlospisowRow> {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            internal void InitVars() {
                this.columnDSNID = base.Columns["DSNID"];
                this.columnDATA = base.Columns["DATA"];
                this.columnNumerDokumentu = base.Columns["NumerDokumentu"];
                this.columnDietaSkrot = base.Columns["DietaSkrot"];
                this.columnDietaNazwa = base.Columns["DietaNazwa"];
                this.columnStawka = base.Columns["Stawka"];
                this.columnIloscOsob = base.Columns["IloscOsob"];
                this.columnARTNR = base.Columns["ARTNR"];
                this.columnARTNazwa = base.Columns["ARTNazwa"];
                this.columnKategoria = base.Columns["Kategoria"];
                this.columnIlosc = base.Columns["Ilosc"];
                this.columnZawartosc = base.Columns["Zawartosc"];
                this.columnPOSNazwa = base.Columns["POSNazwa"];
                this.columnPOSNR = base.Columns["POSNR"];
                this.columnPozycja = base.Columns["Pozycja"];
                this.columnWariant = base.Columns["Wariant"];
                this.columnReceptura = base.Columns["Receptura"];
                this.columnNazwaCechy1 = base.Columns["NazwaCechy1"];
                this.columnWartoscCechy1 = base.Columns["WartoscCechy1"];
                this.columnWartoscTekstCechy1 = base.Columns["WartoscTekstCechy1"];
                this.columnNazwaCechy2 = base.Columns["NazwaCechy2"];
                this.columnWartoscCechy2 = base.Columns["WartoscCechy2"];
                this.columnWartoscTekstCechy2 = base.Columns["WartoscTekstCechy2"];
                this.columnNazwaCechy3 = base.Columns["NazwaCechy3"];
                this.columnWartoscCechy3 = base.Columns["WartoscCechy3"];
                this.columnWartoscTekstCechy3 = base.Columns["WartoscTekstCechy3"];
                this.columnNazwaCechy4 = base.Columns["NazwaCechy4"];
                this.columnWartoscCechy4 = base.Columns["WartoscCechy4"];
                this.columnWartoscTekstCechy4 = base.Columns["WartoscTekstCechy4"];
                this.columnNazwaCechy5 = base.Columns["NazwaCechy5"];
                this.columnWartoscCechy5 = base.Columns["WartoscCechy5"];
                this.columnWartoscTekstCechy5 = base.Columns["WartoscTekstCechy5"];
                this.columnNazwaCechy6 = base.Columns["NazwaCechy6"];
                this.columnWartoscCechy6 = base.Columns["WartoscCechy6"];
                this.columnWartoscTekstCechy6 = base.Columns["WartoscTekstCechy6"];
                this.columnNazwaCechy7 = base.Columns["NazwaCechy7"];
                this.columnWartoscCechy7 = base.Columns["WartoscCechy7"];
                this.columnWartoscTekstCechy7 = base.Columns["WartoscTekstCechy7"];
                this.columnNazwaCechy8 = base.Columns["NazwaCechy8"];
                this.columnWartoscCechy8 = base.Columns["WartoscCechy8"];
                this.columnWartoscTekstCechy8 = base.Columns["WartoscTekstCechy8"];
                this.columnNazwaCechy9 = base.Columns["NazwaCechy9"];
                this.columnWartoscCechy9 = base.Columns["WartoscCechy9"];
                this.columnWartoscTekstCechy9 = base.Columns["WartoscTekstCechy9"];
                this.columnNazwaCechy10 = base.Columns["NazwaCechy10"];
                this.columnWartoscCechy10 = base.Columns["WartoscCechy10"];
                this.columnWartoscTekstCechy10 = base.Columns["WartoscTekstCechy10"];
                this.columnNazwaCechy11 = base.Columns["NazwaCechy11"];
                this.columnWartoscCechy11 = base.Columns["WartoscCechy11"];
                this.columnWartoscTekstCechy11 = base.Columns["WartoscTekstCechy11"];
                this.columnNazwaCechy12 = base.Columns["NazwaCechy12"];
                this.columnWartoscCechy12 = base.Columns["WartoscCechy12"];
                this.columnWartoscTekstCechy12 = base.Columns["WartoscTekstCechy12"];
                this.columnNazwaCechy13 = base.Columns["NazwaCechy13"];
                this.columnWartoscCechy13 = base.Columns["WartoscCechy13"];
                this.columnWartoscTekstCechy13 = base.Columns["WartoscTekstCechy13"];
                this.columnNazwaCechy14 = base.Columns["NazwaCechy14"];
                this.columnWartoscCechy14 = base.Columns["WartoscCechy14"];
                this.columnWartoscTekstCechy14 = base.Columns["WartoscTekstCechy14"];
                this.columnNazwaCechy15 = base.Columns["NazwaCechy15"];
                this.columnWartoscCechy15 = base.Columns["WartoscCechy15"];
                this.columnWartoscTekstCechy15 = base.Columns["WartoscTekstCechy15"];
                this.columnNazwaCechy16 = base.Columns["NazwaCechy16"];
                this.columnWartoscCechy16 = base.Columns["WartoscCechy16"];
                this.columnWartoscTekstCechy16 = base.Columns["WartoscTekstCechy16"];
                this.columnNazwaCechy17 = base.Columns["NazwaCechy17"];
                this.columnWartoscCechy17 = base.Columns["WartoscCechy17"];
                this.columnWartoscTekstCechy17 = base.Columns["WartoscTekstCechy17"];
                this.columnNazwaCechy18 = base.Columns["NazwaCechy18"];
                this.columnWartoscCechy18 = base.Columns["WartoscCechy18"];
                this.columnWartoscTekstCechy18 = base.Columns["WartoscTekstCechy18"];
                this.columnNazwaCechy19 = base.Columns["NazwaCechy19"];
                this.columnWartoscCechy19 = base.Columns["WartoscCechy19"];
                this.columnWartoscTekstCechy19 = base.Columns["WartoscTekstCechy19"];
                this.columnNazwaCechy20 = base.Columns["NazwaCechy20"];
                this.columnWartoscCechy20 = base.Columns["WartoscCechy20"];
                this.columnWartoscTekstCechy20 = base.Columns["WartoscTekstCechy20"];
                this.columnKoszt = base.Columns["Koszt"];
                this.columnARTID = base.Columns["ARTID"];
                this.columnRENID = base.Columns["RENID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            private void InitClass() {
                this.columnDSNID = new global::System.Data.DataColumn("DSNID", typeof(long), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDSNID);
                this.columnDATA = new global::System.Data.DataColumn("DATA", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDATA);
                this.columnNumerDokumentu = new global::System.Data.DataColumn("NumerDokumentu", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNumerDokumentu);
                this.columnDietaSkrot = new global::System.Data.DataColumn("DietaSkrot", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDietaSkrot);
                this.columnDietaNazwa = new global::System.Data.DataColumn("DietaNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnDietaNazwa);
                this.columnStawka = new global::System.Data.DataColumn("Stawka", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStawka);
                this.columnIloscOsob = new global::System.Data.DataColumn("IloscOsob", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIloscOsob);
                this.columnARTNR = new global::System.Data.DataColumn("ARTNR", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTNR);
                this.columnARTNazwa = new global::System.Data.DataColumn("ARTNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTNazwa);
                this.columnKategoria = new global::System.Data.DataColumn("Kategoria", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKategoria);
                this.columnIlosc = new global::System.Data.DataColumn("Ilosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnIlosc);
                this.columnZawartosc = new global::System.Data.DataColumn("Zawartosc", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnZawartosc);
                this.columnPOSNazwa = new global::System.Data.DataColumn("POSNazwa", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOSNazwa);
                this.columnPOSNR = new global::System.Data.DataColumn("POSNR", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPOSNR);
                this.columnPozycja = new global::System.Data.DataColumn("Pozycja", typeof(short), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPozycja);
                this.columnWariant = new global::System.Data.DataColumn("Wariant", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWariant);
                this.columnReceptura = new global::System.Data.DataColumn("Receptura", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnReceptura);
                this.columnNazwaCechy1 = new global::System.Data.DataColumn("NazwaCechy1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy1);
                this.columnWartoscCechy1 = new global::System.Data.DataColumn("WartoscCechy1", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy1);
                this.columnWartoscTekstCechy1 = new global::System.Data.DataColumn("WartoscTekstCechy1", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy1);
                this.columnNazwaCechy2 = new global::System.Data.DataColumn("NazwaCechy2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy2);
                this.columnWartoscCechy2 = new global::System.Data.DataColumn("WartoscCechy2", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy2);
                this.columnWartoscTekstCechy2 = new global::System.Data.DataColumn("WartoscTekstCechy2", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy2);
                this.columnNazwaCechy3 = new global::System.Data.DataColumn("NazwaCechy3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy3);
                this.columnWartoscCechy3 = new global::System.Data.DataColumn("WartoscCechy3", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy3);
                this.columnWartoscTekstCechy3 = new global::System.Data.DataColumn("WartoscTekstCechy3", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy3);
                this.columnNazwaCechy4 = new global::System.Data.DataColumn("NazwaCechy4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy4);
                this.columnWartoscCechy4 = new global::System.Data.DataColumn("WartoscCechy4", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy4);
                this.columnWartoscTekstCechy4 = new global::System.Data.DataColumn("WartoscTekstCechy4", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy4);
                this.columnNazwaCechy5 = new global::System.Data.DataColumn("NazwaCechy5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy5);
                this.columnWartoscCechy5 = new global::System.Data.DataColumn("WartoscCechy5", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy5);
                this.columnWartoscTekstCechy5 = new global::System.Data.DataColumn("WartoscTekstCechy5", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy5);
                this.columnNazwaCechy6 = new global::System.Data.DataColumn("NazwaCechy6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy6);
                this.columnWartoscCechy6 = new global::System.Data.DataColumn("WartoscCechy6", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy6);
                this.columnWartoscTekstCechy6 = new global::System.Data.DataColumn("WartoscTekstCechy6", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy6);
                this.columnNazwaCechy7 = new global::System.Data.DataColumn("NazwaCechy7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy7);
                this.columnWartoscCechy7 = new global::System.Data.DataColumn("WartoscCechy7", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy7);
                this.columnWartoscTekstCechy7 = new global::System.Data.DataColumn("WartoscTekstCechy7", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy7);
                this.columnNazwaCechy8 = new global::System.Data.DataColumn("NazwaCechy8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy8);
                this.columnWartoscCechy8 = new global::System.Data.DataColumn("WartoscCechy8", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy8);
                this.columnWartoscTekstCechy8 = new global::System.Data.DataColumn("WartoscTekstCechy8", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy8);
                this.columnNazwaCechy9 = new global::System.Data.DataColumn("NazwaCechy9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy9);
                this.columnWartoscCechy9 = new global::System.Data.DataColumn("WartoscCechy9", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy9);
                this.columnWartoscTekstCechy9 = new global::System.Data.DataColumn("WartoscTekstCechy9", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy9);
                this.columnNazwaCechy10 = new global::System.Data.DataColumn("NazwaCechy10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy10);
                this.columnWartoscCechy10 = new global::System.Data.DataColumn("WartoscCechy10", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy10);
                this.columnWartoscTekstCechy10 = new global::System.Data.DataColumn("WartoscTekstCechy10", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy10);
                this.columnNazwaCechy11 = new global::System.Data.DataColumn("NazwaCechy11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy11);
                this.columnWartoscCechy11 = new global::System.Data.DataColumn("WartoscCechy11", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy11);
                this.columnWartoscTekstCechy11 = new global::System.Data.DataColumn("WartoscTekstCechy11", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy11);
                this.columnNazwaCechy12 = new global::System.Data.DataColumn("NazwaCechy12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy12);
                this.columnWartoscCechy12 = new global::System.Data.DataColumn("WartoscCechy12", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy12);
                this.columnWartoscTekstCechy12 = new global::System.Data.DataColumn("WartoscTekstCechy12", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy12);
                this.columnNazwaCechy13 = new global::System.Data.DataColumn("NazwaCechy13", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy13);
                this.columnWartoscCechy13 = new global::System.Data.DataColumn("WartoscCechy13", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy13);
                this.columnWartoscTekstCechy13 = new global::System.Data.DataColumn("WartoscTekstCechy13", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy13);
                this.columnNazwaCechy14 = new global::System.Data.DataColumn("NazwaCechy14", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy14);
                this.columnWartoscCechy14 = new global::System.Data.DataColumn("WartoscCechy14", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy14);
                this.columnWartoscTekstCechy14 = new global::System.Data.DataColumn("WartoscTekstCechy14", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy14);
                this.columnNazwaCechy15 = new global::System.Data.DataColumn("NazwaCechy15", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy15);
                this.columnWartoscCechy15 = new global::System.Data.DataColumn("WartoscCechy15", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy15);
                this.columnWartoscTekstCechy15 = new global::System.Data.DataColumn("WartoscTekstCechy15", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy15);
                this.columnNazwaCechy16 = new global::System.Data.DataColumn("NazwaCechy16", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy16);
                this.columnWartoscCechy16 = new global::System.Data.DataColumn("WartoscCechy16", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy16);
                this.columnWartoscTekstCechy16 = new global::System.Data.DataColumn("WartoscTekstCechy16", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy16);
                this.columnNazwaCechy17 = new global::System.Data.DataColumn("NazwaCechy17", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy17);
                this.columnWartoscCechy17 = new global::System.Data.DataColumn("WartoscCechy17", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy17);
                this.columnWartoscTekstCechy17 = new global::System.Data.DataColumn("WartoscTekstCechy17", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy17);
                this.columnNazwaCechy18 = new global::System.Data.DataColumn("NazwaCechy18", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy18);
                this.columnWartoscCechy18 = new global::System.Data.DataColumn("WartoscCechy18", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy18);
                this.columnWartoscTekstCechy18 = new global::System.Data.DataColumn("WartoscTekstCechy18", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy18);
                this.columnNazwaCechy19 = new global::System.Data.DataColumn("NazwaCechy19", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy19);
                this.columnWartoscCechy19 = new global::System.Data.DataColumn("WartoscCechy19", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy19);
                this.columnWartoscTekstCechy19 = new global::System.Data.DataColumn("WartoscTekstCechy19", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy19);
                this.columnNazwaCechy20 = new global::System.Data.DataColumn("NazwaCechy20", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnNazwaCechy20);
                this.columnWartoscCechy20 = new global::System.Data.DataColumn("WartoscCechy20", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscCechy20);
                this.columnWartoscTekstCechy20 = new global::System.Data.DataColumn("WartoscTekstCechy20", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWartoscTekstCechy20);
                this.columnKoszt = new global::System.Data.DataColumn("Koszt", typeof(decimal), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnKoszt);
                this.columnARTID = new global::System.Data.DataColumn("ARTID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnARTID);
                this.columnRENID = new global::System.Data.DataColumn("RENID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnRENID);
                this.columnNumerDokumentu.MaxLength = 50;
                this.columnDietaSkrot.MaxLength = 10;
                this.columnDietaNazwa.MaxLength = 50;
                this.columnARTNazwa.MaxLength = 50;
                this.columnKategoria.MaxLength = 50;
                this.columnPOSNazwa.MaxLength = 50;
                this.columnWariant.MaxLength = 50;
                this.columnReceptura.MaxLength = 50;
                this.columnNazwaCechy1.MaxLength = 50;
                this.columnWartoscTekstCechy1.MaxLength = 50;
                this.columnNazwaCechy2.MaxLength = 50;
                this.columnWartoscTekstCechy2.MaxLength = 50;
                this.columnNazwaCechy3.MaxLength = 50;
                this.columnWartoscTekstCechy3.MaxLength = 50;
                this.columnNazwaCechy4.MaxLength = 50;
                this.columnWartoscTekstCechy4.MaxLength = 50;
                this.columnNazwaCechy5.MaxLength = 50;
                this.columnWartoscTekstCechy5.MaxLength = 50;
                this.columnNazwaCechy6.MaxLength = 50;
                this.columnWartoscTekstCechy6.MaxLength = 50;
                this.columnNazwaCechy7.MaxLength = 50;
                this.columnWartoscTekstCechy7.MaxLength = 50;
                this.columnNazwaCechy8.MaxLength = 50;
                this.columnWartoscTekstCechy8.MaxLength = 50;
                this.columnNazwaCechy9.MaxLength = 50;
                this.columnWartoscTekstCechy9.MaxLength = 50;
                this.columnNazwaCechy10.MaxLength = 50;
                this.columnWartoscTekstCechy10.MaxLength = 50;
                this.columnNazwaCechy11.MaxLength = 50;
                this.columnWartoscTekstCechy11.MaxLength = 50;
                this.columnNazwaCechy12.MaxLength = 50;
                this.columnWartoscTekstCechy12.MaxLength = 50;
                this.columnNazwaCechy13.MaxLength = 50;
                this.columnWartoscTekstCechy13.MaxLength = 50;
                this.columnNazwaCechy14.MaxLength = 50;
                this.columnWartoscTekstCechy14.MaxLength = 50;
                this.columnNazwaCechy15.MaxLength = 50;
                this.columnWartoscTekstCechy15.MaxLength = 50;
                this.columnNazwaCechy16.MaxLength = 50;
                this.columnWartoscTekstCechy16.MaxLength = 50;
                this.columnNazwaCechy17.MaxLength = 50;
                this.columnWartoscTekstCechy17.MaxLength = 50;
                this.columnNazwaCechy18.MaxLength = 50;
                this.columnWartoscTekstCechy18.MaxLength = 50;
                this.columnNazwaCechy19.MaxLength = 50;
                this.columnWartoscTekstCechy19.MaxLength = 50;
                this.columnNazwaCechy20.MaxLength = 50;
                this.columnWartoscTekstCechy20.MaxLength = 50;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public fnZestawienieJadlospisowRow NewfnZestawienieJadlospisowRow() {
                return ((fnZestawienieJadlospisowRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new fnZestawienieJadlospisowRow(builder);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override global::System.Type GetRowType() {
                return typeof(fnZestawienieJadlospisowRow);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.fnZestawienieJadlospisowRowChanged != null)) {
                    this.fnZestawienieJadlospisowRowChanged(this, new fnZestawienieJadlospisowRowChangeEvent(((fnZestawienieJadlospisowRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.fnZestawienieJadlospisowRowChanging != null)) {
                    this.fnZestawienieJadlospisowRowChanging(this, new fnZestawienieJadlospisowRowChangeEvent(((fnZestawienieJadlospisowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.fnZestawienieJadlospisowRowDeleted != null)) {
                    this.fnZestawienieJadlospisowRowDeleted(this, new fnZestawienieJadlospisowRowChangeEvent(((fnZestawienieJadlospisowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.fnZestawienieJadlospisowRowDeleting != null)) {
                    this.fnZestawienieJadlospisowRowDeleting(this, new fnZestawienieJadlospisowRowChangeEvent(((fnZestawienieJadlospisowRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
            public void RemovefnZestawienieJadlospisowRow(fnZestawienieJadlospisowRow row) {
                this.Rows.Remove(row);
            }
        }
    }
}

#pragma warning restore 1591
