
/*
 * Describes the workstation table as data: CreateTable makes a new DBTable, adds its columns one
 * block at a time, then its indexes, check constraints and foreign keys, and returns it. Each
 * block creates one object, sets its fields and passes it to the table, so the order of the blocks
 * is the order in which items reach the table. Two rules span several objects. The unique index
 * and two checks together bound STA_Nr, and one foreign key points back at this table's own key.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the workstation table; each workstation belongs to one sales point and may have a
    /// parent workstation.
    /// </summary>
    public class T_STA
    {
        /// <summary>
        /// Each call builds and returns a new DBTable, so separate callers never share one object.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "STA_Stanowiska";

            { //STA_ID
                DBColumn column = new DBColumn();
                column._name = "STA_ID";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // The key has no default or identity setting here, so every insert must supply
                // STA_ID. The check constraint below rejects 0 or any negative id.
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Indeks";
                column._description = "Identyfikator tabeli stanowisk.";
                table.AddColumn(column);
            }

            { //STA_Nr
                DBColumn column = new DBColumn();
                column._name = "STA_Nr";
                column._type = DBTypes.INT;
                column._is_nullable = false;
                // The default of 1 works together with the unique index on STA_Nr. The first row
                // may rely on it, but a second row inserted without an explicit number also gets 1
                // and is rejected as a duplicate.
                column._default_value = "((1))";
                column._friendly_name = "Numer stanowiska";
                column._description = "Numer stanowiska prezentowany klientowi";
                table.AddColumn(column);
            }

            { //STA_Skrot
                DBColumn column = new DBColumn();
                column._name = "STA_Skrot";
                // NCHAR(10) is fixed length, so a symbol such as POS1 comes back padded with
                // trailing spaces to ten characters.
                column._type = DBTypes.NCHAR_10_;
                column._is_nullable = false;
                column._friendly_name = "Symbol";
                column._description = "Symbol (skrót nazwy) stanowiska.";
                table.AddColumn(column);
            }

            { //STA_Nazwa
                DBColumn column = new DBColumn();
                column._name = "STA_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                column._friendly_name = "Nazwa";
                column._description = " Pełna nazwa stanowiska";
                table.AddColumn(column);
            }

            { //STA_SSPID
                DBColumn column = new DBColumn();
                column._name = "STA_SSPID";
                column._type = DBTypes.INT;
                // NOT NULL and backed by the foreign key below, so every workstation must point at
                // an existing SSP_StanowiskaSprzedazy row.
                column._is_nullable = false;
                column._friendly_name = "Stanowisko sprzedaży";
                column._description = " Stanowisko sprzedaży, z którym związane jest dane stanowisko.";
                table.AddColumn(column);
            }

            { //STA_NazwaKomputera
                DBColumn column = new DBColumn();
                column._name = "STA_NazwaKomputera"; 
                column._type = DBTypes.NVARCHAR_50_;
                // Not marked NOT NULL, so a row may have no computer name. Its index is not
                // unique, so two rows may also share one.
                column._friendly_name = "Nazwa komputera";
                column._description = " Nazwa komputera z którym stanowisko jest związane.";
                table.AddColumn(column);
            }

            { //STA_DataOstatniejAktywnosci
                DBColumn column = new DBColumn();
                column._name = "STA_DataOstatniejAktywnosci";
                column._type = DBTypes.SMALLDATETIME;
                // getdate() fills the date only when an insert omits it; later activity must be
                // written by an update. SMALLDATETIME keeps whole minutes, so 10:15:29 is stored
                // as 10:15 and 10:15:30 as 10:16.
                column._default_value = "(getdate())";
                column._column_prefix = DBColumnPrefixes.READ_ONLY;
                column._friendly_name = "Data ostatniej aktywności";
                table.AddColumn(column);
            }

            { //STA_Opis
                DBColumn column = new DBColumn();
                column._name = "STA_Opis";
                column._type = DBTypes.NVARCHAR_1000_;
                column._friendly_name = "Opis";
                column._description = "Opis stanowiska.";
                table.AddColumn(column);
            }

            { //STA_CzyAutomatycznePobieranieDanych
                DBColumn column = new DBColumn();
                column._name = "STA_CzyAutomatycznePobieranieDanych";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                // This flag and STA_CzyPobieracDane below both default to 1, so a new workstation
                // starts with both switched on until they are set to 0.
                column._default_value = "((1))";
                column._friendly_name = "Czy automatycznie pobierać dane";
                column._description = "Czy stanowisko POS ma automatycznie pobierać zmienione dane z serwera SQL";
                table.AddColumn(column);
            }

            { //STA_CzyPobieracDane
                DBColumn column = new DBColumn();
                column._name = "STA_CzyPobieracDane";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                column._default_value = "((1))";
                column._friendly_name = "Czy pobierać dane";
                column._description = "Czy dla stanowiska POS przygotowane są dane do pobrania. Istotne gdy nie jest włączona opcja automatycznego pobierania danych.";
                table.AddColumn(column);
            }

            { //STA_OPRIDOstatnioZalogowany
                DBColumn column = new DBColumn();
                column._name = "STA_OPRIDOstatnioZalogowany";
                column._type = DBTypes.INT;
                // Nullable, and this definition declares no foreign key for it, so the id is not
                // matched against any operator table here.
                column._column_prefix = DBColumnPrefixes.HIDE;
                column._friendly_name = "Id operatora";
                column._description = "Identyfikator ostatnio zalogowanego operatora";
                table.AddColumn(column);
            }

            { //STA_STAIDNadrzedne
                DBColumn column = new DBColumn();
                // NULL means the workstation has no parent. A non-NULL value must be an existing
                // STA_ID because of the self-referencing key at the end of this method.
                column._name = "STA_STAIDNadrzedne";
                column._type = DBTypes.INT;
                column._friendly_name = "Nadrzędne stanowisko dla bonownika";
                column._description = "Tutaj przypisujemy stanowisko bonownika gdzie drukujemy rachunki i paragony.";
                table.AddColumn(column);
            }

            { //STA_CzyStanowiskoPowiadomienCRM
                DBColumn column = new DBColumn();
                column._name = "STA_CzyStanowiskoPowiadomienCRM";
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                // Defaults to 0, so CRM notification handling stays off unless a row sets it.
                column._default_value = "((0))";
                column._friendly_name = "Czy obsługa wysyłek powiadomień CRM";
                table.AddColumn(column);
            }

            { //STA_NumerSeryjnyTerminala
                DBColumn column = new DBColumn();
                // Nullable and covered only by the non-unique IX_STA_NumerSeryjny, so several
                // workstations may have no serial number or may share one.
                column._name = "STA_NumerSeryjnyTerminala";
                column._type = DBTypes.NVARCHAR_50_;
                column._friendly_name = "Numer seryjny terminala";
                table.AddColumn(column);
            }

            { //STA_Timestamp
                DBColumn column = new DBColumn();
                column._name = "STA_Timestamp";
                // SQL Server fills a TIMESTAMP column itself and changes it whenever the row
                // changes, so inserts and updates must not write it. Comparing it shows whether a
                // row was edited in the meantime.
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //IX_STA_DATAOSTATNIEJAKTYWNOSCI
                DBIndex index = new DBIndex();
                index._name = "IX_STA_DATAOSTATNIEJAKTYWNOSCI";
                index.AddField(1, "STA_DataOstatniejAktywnosci");
                table.AddIndex(index);
            }

            { //IX_STA_NazwaKomputera
                DBIndex index = new DBIndex();
                index._name = "IX_STA_NazwaKomputera";
                index.AddField(1, "STA_NazwaKomputera");
                table.AddIndex(index);
            }

            { //IX_STA_NumerSeryjny
                DBIndex index = new DBIndex();
                index._name = "IX_STA_NumerSeryjny";
                index.AddField(1, "STA_NumerSeryjnyTerminala");
                table.AddIndex(index);
            }

            { //IX_STA_SSPID
                // Covers lookups of all workstations of one sales point by the column the foreign
                // key to SSP_StanowiskaSprzedazy uses.
                DBIndex index = new DBIndex();
                index._name = "IX_STA_SSPID";
                index.AddField(1, "STA_SSPID");
                table.AddIndex(index);
            }

            { //IX_STA_Stanowiska_STA_Nr
                DBIndex index = new DBIndex();
                index._name = "IX_STA_Stanowiska_STA_Nr";
                // Unique, so no two workstations share a number. With the two checks below, STA_Nr
                // must lie between 1 and 9999.
                index._is_unique = true;
                index.AddField(1, "STA_Nr");
                table.AddIndex(index);
            }

            { //PK_STA_Stanowiska
                DBIndex index = new DBIndex();
                index._name = "PK_STA_Stanowiska";
                index._is_unique = true;
                // As the clustered primary key, it stores rows in STA_ID order. It is also the
                // target of this table's self-reference and of SUS_StronyUstawienia's foreign key.
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "STA_ID");
                table.AddIndex(index);
            }

            { //CK_STA_NumerStanowiskaMniejszyOd10000
                DBCheckConstraint constraint = new DBCheckConstraint();
                constraint._name = "CK_STA_NumerStanowiskaMniejszyOd10000";
                // Together with the next check, 9999 passes, 10000 fails here and 0 fails there.
                constraint._text = @"([STA_Nr]<(10000))";
                table.AddCheckConstraint(constraint);
            }

            { //CK_STA_NumerStanowiskaWiekszyOdZera
                DBCheckConstraint constraint = new DBCheckConstraint();
                constraint._name = "CK_STA_NumerStanowiskaWiekszyOdZera";
                // This check also requires STA_ID to be above zero, so an id of 0 is rejected even
                // when STA_Nr is valid.
                constraint._text = @"([STA_ID]>(0) AND [STA_Nr]>(0))";
                table.AddCheckConstraint(constraint);
            }

            { //FK_STA_Stanowiska_SSP_StanowiskaSprzedazy
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_STA_Stanowiska_SSP_StanowiskaSprzedazy";
                key._parent_column = "STA_SSPID";
                // SQL Server creates this key only if SSP_StanowiskaSprzedazy already exists with
                // a primary key or unique constraint on SSP_ID, so that table has to be built
                // first.
                key._referenced_object = "SSP_StanowiskaSprzedazy";
                key._referenced_column = "SSP_ID";
                table.AddForeignKey(key);
            }

            { //FK_STA_Stanowiska_STA_Stanowiska
                DBForeignKey key = new DBForeignKey();
                key._name = "FK_STA_Stanowiska_STA_Stanowiska";
                key._parent_column = "STA_STAIDNadrzedne";
                // This key points back at the same table. It can only be created once
                // PK_STA_Stanowiska exists, and a parent workstation must be inserted before any
                // row that names it.
                key._referenced_object = "STA_Stanowiska";
                key._referenced_column = "STA_ID";
                table.AddForeignKey(key);
            }

            return table;
        }
    }
}
