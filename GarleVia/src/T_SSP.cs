/*
 * Defines the SSP_StanowiskaSprzedazy table as a DBTable through one static factory method. The
 * method adds columns, then indexes, then two check constraints, then foreign keys, and returns
 * the result. Most columns carry a friendly name and a description next to the type and
 * nullability, and flag and some text columns carry a SQL default expression. Nine INT columns
 * reference FVR_FakturyVATRejestry. One column references this same table, and a check constraint
 * keeps a row from pointing at itself.
 */
namespace GarleVia
{
    public class T_SSP
    {
        /// <summary>
        /// Nothing is cached: each call repeats the whole construction and returns a new DBTable.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable(); 
            table._Name = "SSP_StanowiskaSprzedazy";

            DBColumn col;
            
            // Key column, INT and non-nullable. CK_SSP_NumerWiekszyOdZera further down also
            // requires it to be above zero. DBColumnPrefixes.HIDE is set here and on
            // SSP_CzyWymusicKomunikacje only.
            col = new DBColumn();
            col._name = "SSP_ID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = "Indeks";
            col._description = "Identyfikator stanowiska sprzedazy.";
            table.AddColumn(col);
            
            col = new DBColumn();
            // CK_SSP_NumerWiekszyOdZera requires this value to be greater than zero. This method
            // declares no unique index on it.
            col._name = "SSP_Nr";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Numer";
            col._description = "Numer porządkowy stanowiska sprzedazy.";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_Skrot";
            col._type = DBTypes.NCHAR_10_;
            col._is_nullable = false;
            col._friendly_name = "Symbol";
            col._description = " Skrót nazwy (symbol) stanowiska sprzedazy.";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            col._friendly_name = "Nazwa";
            col._description = " Pełna nazwa stanowiska sprzedazy.";
            table.AddColumn(col);

            col = new DBColumn();
            // Declared SMALLINT and used as the source of the foreign key to
            // SSG_StanowiskaSprzedazyGrupy. SQL Server requires the referenced SSG_ID to have a
            // matching type for that constraint to be created.
            col._name = "SSP_SSGID";
            col._type = DBTypes.SMALLINT;
            col._is_nullable = false;
            col._friendly_name = "Grupa stanowisk sprzedazy";
            col._description = "Identyfikator grupy stanowisk sprzedazy, do której przypisane jest dane stanowisko sprzedaży.";
            table.AddColumn(col);

            col = new DBColumn();
            // Non-nullable, so every station references a CEN_Cenniki row. It is also one of only
            // three columns given a lookup index below.
            col._name = "SSP_CENID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            col._friendly_name = "Cennik";
            col._description = "Identyfikator cennika, z którego korzysta dane stanowisko sprzedazy.";
            table.AddColumn(col);

            col = new DBColumn();
            // The FVRID columns from here on set no _is_nullable, so they keep the DBColumn
            // default. Each one is linked to FVR_FakturyVATRejestry by its own numbered foreign
            // key further down.
            col._name = "SSP_FVRIDZakupu";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr zakupu";
            col._description = "Rejestr zakupu powiązany ze stanowiskiem sprzedaży";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDSprzedazy";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr sprzedaży";
            col._description = "Rejestr sprzedaży powiązany ze stanowiskiem sprzedaży";
            table.AddColumn(col);

            col = new DBColumn();
            // Source column of the foreign key to EKR_Ekrany, so any value stored here must be an
            // existing EKR_ID.
            col._name = "SSP_EKRIDStartowy";
            col._type = DBTypes.INT;
            col._friendly_name = "Ekran startowy";
            col._description = "Identyfikator ekranu, z którego uruchamia się sprzedaż na danym stanowisku sprzedazy.";
            table.AddColumn(col);

            col = new DBColumn();
            // Points back into this same table through a self-referencing foreign key.
            // CK_SSP_StanowiskoZwiazaneRozneOdPodstawowego stops a row from naming its own SSP_ID
            // here.
            col._name = "SSP_SSPIDZwiazane";
            col._type = DBTypes.INT;
            col._friendly_name = "Stanowisko powiązane z danym";
            col._description = "Tu wpisujemy stanowisko powiązane z danym w celu kopiowania danych sprzedażowych";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_CzyZablokowane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // The default is written as SQL expression text, with SQL Server's double parentheses,
            // and stored as a string. A row inserted without this column gets 0.
            col._default_value = "((0))";
            col._friendly_name = "Zablokowana";
            col._description = "Flaga okresla ze stanowisko sprzedazy jest zablokowane do pracy.";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_Opis";
            col._type = DBTypes.NVARCHAR_1000_;
            col._friendly_name = "Opis";
            col._description = "Opis stanowiska sprzedazy.";
            table.AddColumn(col);

            col = new DBColumn();
            // TINYINT, non-nullable, with default 1. An insert that omits it links to
            // SST_StanowiskaSprzedazyTypy row 1, which must exist or the foreign key rejects the
            // insert.
            col._name = "SSP_SSTID";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Typ stanowiska";
            col._description = "Typ stanowiska sprzedaży";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_OpisTypu";
            // VARCHAR rather than NVARCHAR, so unlike SSP_Nazwa and SSP_Opis this column is not
            // declared as a Unicode type.
            col._type = DBTypes.VARCHAR_50_;
            col._default_value = "('')";
            col._friendly_name = "Typ kasy";
            col._description = "Nazwa typu kasy dla niektórych producentów (ELZAB, SHARP)";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_OpisPolaczenia";
            // Free text of at most 200 characters. The description gives a connection string
            // format, but this method only declares the column and does not parse or check that
            // format.
            col._type = DBTypes.VARCHAR_200_;
            col._default_value = "('')";
            col._friendly_name = "Opis połączenia";
            col._description = "Opis sposobu połaczenia z kasą np. COM1,9600,8,N,1 lub IP,192.168.0.10,3000";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_CzyAutomatyczneRozmieszczeniePrzyciskow";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Automatyczne rozmieszczenie przycisków";
            col._description = "Automatyczne rozmieszczenie przycisków na ekranie startowym.";
            table.AddColumn(col);

            col = new DBColumn();
            // This column and several that follow carry a friendly name but no description.
            col._name = "SSP_FVRIDRR";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr faktur RR";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDProForma";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr faktur pro forma";
            table.AddColumn(col);

            col = new DBColumn();
            // Source column of the foreign key to LOK_Lokale, so a value must match an existing
            // LOK_ID.
            col._name = "SSP_LOKIDZamowien";
            col._type = DBTypes.INT;
            col._friendly_name = "Lokal gdzie zamawiamy towar";
            col._description = "ID lokalu gdzie kierowane sa automatyczne zamówienia z tej kasy";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDFizycznych";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr sprzedaży dla osób fizycznych";
            col._description = "Rejestr sprzedaży dla osób fizycznych.";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDWewnetrzna";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr faktur wewnętrznych";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDMarza";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr faktur VAT marża";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_CzyProgramowacGrupyTowarowe";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Czy programować grupy towarowe ?";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_PANID";
            // SMALLINT, and referenced by the foreign key to PAN_Panstwa, so the type must match
            // PAN_ID for that constraint to be created.
            col._type = DBTypes.SMALLINT;
            col._friendly_name = "Państwo sprzedaży";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_NumerWymuszanejDrukarkiFiskalnej";
            // TINYINT limits this to 0 through 255. It is non-nullable with default 0, so an
            // omitted value is stored as 0.
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Numer przypisanej drukarki fiskalnej";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_MENID";
            col._type = DBTypes.INT;
            col._friendly_name = "Menu programu";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_CzyWymusicKomunikacje";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            // Like the other non-nullable BIT flags here, this column gets default 0 so inserts
            // may omit it. It is also one of two columns in this table with DBColumnPrefixes.HIDE.
            col._default_value = "((0))";
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = " Pole wymuszenia komunikacji dla small";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_CzyDomyslneDlaOperacjiZInnychLokali";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Czy stanowisko dla operacji z zewnątrz ?";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_CzyStanowiskoDlaOperacjiZALTARENBooking";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            col._default_value = "((0))";
            col._friendly_name = "Czy stanowisko dla ZALTAREN booking ?";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDZaliczkiFirmy";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr zaliczek dla firm";
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SSP_FVRIDZaliczkiOsoby";
            col._type = DBTypes.INT;
            col._friendly_name = "Rejestr zaliczek dla os. fiz.";
            table.AddColumn(col);

            col = new DBColumn();
            // Source column of the foreign key to SSS_StanowiskaSprzedazyStruktura.
            col._name = "SSP_SSSID";
            col._type = DBTypes.INT;
            col._friendly_name = "Struktura stanowisk sprzedaży";
            table.AddColumn(col);
            
            col = new DBColumn();
            // Non-nullable TIMESTAMP column. In SQL Server its value is set by the server, not by
            // insert code.
            col._name = "SSP_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);
            
            
            DBIndex idx;
            
			// Three single-column lookup indexes on CENID, SSGID and SSTID, each also a foreign
			// key column. None of the other foreign key columns gets an index in this method.
			idx = new DBIndex();
			idx._name = "IX_SSP_CENID";
			idx.AddField(1, "SSP_CENID", false, false);
			table.AddIndex(idx);
            
			idx = new DBIndex();
			idx._name = "IX_SSP_SSGID";
			idx.AddField(1, "SSP_SSGID", false, false);
			table.AddIndex(idx);

			idx = new DBIndex();
			idx._name = "IX_SSP_SSTID";
			idx.AddField(1, "SSP_SSTID", false, false);
			table.AddIndex(idx);
            
			idx = new DBIndex();
            // The clustered primary key on SSP_ID is added last among the indexes. It is also the
            // target of the self-referencing foreign key below.
            idx._name = "PK_SSP_StanowiskaSprzedazy";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "SSP_ID", false, false);
            table.AddIndex(idx);


            DBCheckConstraint ck;

            // The check text is passed as raw SQL. With SSP_ID 2 and SSP_Nr 0 the AND fails, so a
            // row needs both values above zero.
            ck = new DBCheckConstraint();
            ck._name = "CK_SSP_NumerWiekszyOdZera";
            ck._text = "([SSP_ID]>(0) AND [SSP_Nr]>(0))";
            table.AddCheckConstraint(ck);

            ck = new DBCheckConstraint();
            ck._name = "CK_SSP_StanowiskoZwiazaneRozneOdPodstawowego";
            // isnull turns a missing link into 0, which can never equal SSP_ID because the
            // previous check forces SSP_ID above 0. With SSP_ID 5, a link of NULL or 7 passes, and
            // a link of 5 fails.
            ck._text = "(isnull([SSP_SSPIDZwiazane],(0))<>[SSP_ID])";
            table.AddCheckConstraint(ck);


            DBForeignKey fk;

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_CEN_Cenniki";
            fk._parent_column = "SSP_CENID";
            fk._referenced_object = "CEN_Cenniki";
            fk._referenced_column = "CEN_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_EKR_Ekrany";
            fk._parent_column = "SSP_EKRIDStartowy";
            fk._referenced_object = "EKR_Ekrany";
            fk._referenced_column = "EKR_ID";
            table.AddForeignKey(fk);

            // This is the second of nine foreign keys to FVR_ID. SQL Server needs distinct
            // constraint names, so each one after the first has a numeric suffix from 1 to 8. A
            // suffix is tied to its column only by the strings here, not by column order: suffix 2
            // goes with SSP_FVRIDProForma and suffix 3 with SSP_FVRIDRR.
            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry";
            fk._parent_column = "SSP_FVRIDZakupu";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry1";
            fk._parent_column = "SSP_FVRIDSprzedazy";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry2";
            fk._parent_column = "SSP_FVRIDProForma";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry3";
            fk._parent_column = "SSP_FVRIDRR";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry4";
            fk._parent_column = "SSP_FVRIDFizycznych";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry5";
            fk._parent_column = "SSP_FVRIDWewnetrzna";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry6";
            fk._parent_column = "SSP_FVRIDMarza";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry7";
            fk._parent_column = "SSP_FVRIDZaliczkiFirmy";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_FVR_FakturyVATRejestry8";
            fk._parent_column = "SSP_FVRIDZaliczkiOsoby";
            fk._referenced_object = "FVR_FakturyVATRejestry";
            fk._referenced_column = "FVR_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_LOK_Lokale";
            fk._parent_column = "SSP_LOKIDZamowien";
            fk._referenced_object = "LOK_Lokale";
            fk._referenced_column = "LOK_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_MEN_Menu";
            fk._parent_column = "SSP_MENID";
            fk._referenced_object = "MEN_Menu";
            fk._referenced_column = "MEN_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_PAN_Panstwa";
            fk._parent_column = "SSP_PANID";
            fk._referenced_object = "PAN_Panstwa";
            fk._referenced_column = "PAN_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_SSG_StanowiskaSprzedazyGrupy";
            fk._parent_column = "SSP_SSGID";
            fk._referenced_object = "SSG_StanowiskaSprzedazyGrupy";
            fk._referenced_column = "SSG_ID";
            table.AddForeignKey(fk);

            // Parent and referenced table are the same, so a linked station must already exist as
            // a row here. A link to a missing SSP_ID is refused by this key, and a link to the
            // row's own ID by the check constraint above.
            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_SSP_StanowiskaSprzedazy";
            fk._parent_column = "SSP_SSPIDZwiazane";
            fk._referenced_object = "SSP_StanowiskaSprzedazy";
            fk._referenced_column = "SSP_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_SSS_StanowiskaSprzedazyStruktura";
            fk._parent_column = "SSP_SSSID";
            fk._referenced_object = "SSS_StanowiskaSprzedazyStruktura";
            fk._referenced_column = "SSS_ID";
            table.AddForeignKey(fk);

            // Pairs with the default of 1 on SSP_SSTID: inserts that omit the type depend on
            // SST_ID 1 existing.
            fk = new DBForeignKey();
            fk._name = "FK_SSP_StanowiskaSprzedazy_SST_StanowiskaSprzedazyTypy";
            fk._parent_column = "SSP_SSTID";
            fk._referenced_object = "SST_StanowiskaSprzedazyTypy";
            fk._referenced_column = "SST_ID";
            table.AddForeignKey(fk);
            
			return table;
        }
    }
}
