/*
 * Builds the definition of the BRA_Bramki table and returns it as a new DBTable: sixteen columns,
 * four indexes, one CHECK constraint and four foreign keys. Unlike in T_ACU and T_ANO, most
 * columns here also carry a friendly name and a description, and BRA_ID carries a HIDE prefix.
 * These fields are compared only by DBColumn.IsCommentEqual, so editing them changes that result
 * without changing IsEqual. Fields left unset keep DBColumn's defaults.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class T_BRA
    {
        public static DBTable CreateTable()
        {
            DBTable t_BRA = new DBTable();
            t_BRA._Name = "BRA_Bramki";
            DBColumn t_Kol = new DBColumn();
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_ID";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            // Only BRA_ID sets a column prefix; every other column keeps the enum's zero value,
            // and only IsCommentEqual sees a change of prefix.
            t_Kol._column_prefix = DBColumnPrefixes.HIDE;
            t_Kol._friendly_name = "ID BRamki";
            t_Kol._description = "ID bramki wejściowej";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_Nr";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            // BRA_Nr defaults to 1 and the unique index IX_BRA_Bramki below covers it, so a second
            // row that relies on the default collides with the first; each gate needs its own
            // number.
            t_Kol._default_value = "((1))";
            t_Kol._friendly_name = "Numer bramki";
            t_Kol._description = "Kolejny numer nadawany przez użytkownika";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_Nazwa";
            t_Kol._type = DBTypes.NVARCHAR_50_;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "Nazwa";
            t_Kol._description = "nazwa bramki";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_BRTID";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "Typ bramki";
            t_Kol._description = "Rodzaj podłączonej bramki";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_STAID";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "Stanowisko sterujace bramką";
            t_Kol._description = "ID stanowiska kóre steruje bramką";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            // The entry and exit zone columns both reference BRS_BramkiStrefy, through two
            // separate foreign keys below.
            t_Kol._name = "BRA_BRSIDSkad";
            t_Kol._type = DBTypes.INT;
            t_Kol._friendly_name = "Strefa skąd wchodzimy";
            t_Kol._description = "Nazwa strefy z jakiej bramka wpuszcza";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_BRSIDDokad";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "Strefa dokąd wchodzimy";
            t_Kol._description = "Nazwa strefy do jakiej bramka wpuszcza";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            // The controller address is stored as NVARCHAR text, so nothing in the column
            // definition checks its format.
            t_Kol._name = "BRA_IPWejscie";
            t_Kol._type = DBTypes.NVARCHAR_50_;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "IP kontrolera wejściowego";
            t_Kol._description = "Adres ip kontrolera pozwalajacego wejść do środka strefy chronionej";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            // The entry port is the only column the CHECK constraint below covers.
            t_Kol._name = "BRA_PortWejscie";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "Port kontrolera wejścia";
            t_Kol._description = "Port kontrolera wejścia";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_IPWyjscie";
            t_Kol._type = DBTypes.NVARCHAR_50_;
            t_Kol._friendly_name = "IP kontrolera wyjścia";
            t_Kol._description = "Adres IP kontrolera wyjścia";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_PortWyjscie";
            t_Kol._type = DBTypes.INT;
            t_Kol._friendly_name = "Port kontrolera wyjścia";
            t_Kol._description = "port kontrolera wyjścia";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            // The valid-ticket and invalid-ticket message columns have no default, so their text
            // comes only from what each row stores.
            t_Kol._name = "BRA_KomunikatBiletuWaznego";
            t_Kol._type = DBTypes.NVARCHAR_50_;
            t_Kol._friendly_name = "Komunikat biletu ważnego";
            t_Kol._description = "Komunikat wyświetlany w przypadku gdy odczytany bilet jest ważny";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_KomunikatBiletuNiewaznego";
            t_Kol._type = DBTypes.NVARCHAR_50_;
            t_Kol._friendly_name = "Komunikat biletu nieważnego";
            t_Kol._description = "Komunikat wyświetlany w przypadku gdy odczytany bilet jest nieważny";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_Opis";
            t_Kol._type = DBTypes.NVARCHAR_1000_;
            t_Kol._is_nullable = false;
            t_Kol._friendly_name = "Opis";
            t_Kol._description = "Opis";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            // BRA_CzyZablokowana has a default of 0 and a friendly name but no description, so its
            // description stays empty.
            t_Kol._name = "BRA_CzyZablokowana";
            t_Kol._type = DBTypes.BIT;
            t_Kol._is_nullable = false;
            t_Kol._default_value = "((0))";
            t_Kol._friendly_name = "Czy zablokowana ?";
            t_BRA.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "BRA_Timestamp";
            t_Kol._type = DBTypes.TIMESTAMP;
            t_Kol._is_nullable = false;
            t_BRA.AddColumn(t_Kol);
            DBIndex t_Ind = new DBIndex();
            t_Ind = new DBIndex();
            // The unique index on BRA_Nr makes the user-facing number a second key beside BRA_ID.
            t_Ind._name = "IX_BRA_Bramki";
            t_Ind._is_unique = true;
            t_Ind.AddField(1, "BRA_Nr", false, false);
            t_BRA.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            // Non-unique indexes cover the type and workstation foreign-key columns; the two zone
            // columns get no index of their own here.
            t_Ind._name = "IX_BRA_BRTID";
            t_Ind.AddField(1, "BRA_BRTID", false, false);
            t_BRA.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            t_Ind._name = "IX_BRA_STAID";
            t_Ind.AddField(1, "BRA_STAID", false, false);
            t_BRA.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            // The clustered primary key on BRA_ID is declared as a constraint.
            t_Ind._name = "PK_BRA_Bramki";
            t_Ind._is_unique = true;
            t_Ind._is_primary_key = true;
            t_Ind._is_clustered = true;
            t_Ind._is_constraint = true;
            t_Ind.AddField(1, "BRA_ID", false, false);
            t_BRA.AddIndex(t_Ind);
            DBCheckConstraint t_Chk = new DBCheckConstraint();
            t_Chk = new DBCheckConstraint();
            // Keep the check name exactly as written, mixed case included, because IsEqual
            // compares names ordinally. The text rejects a BRA_PortWejscie of 0 or below: 1 passes
            // and 0 fails.
            t_Chk._name = "CK_BRA_POrtWiekszyOdZera";
            t_Chk._text = "([BRA_PortWejscie]>(0))";
            t_BRA.AddCheckConstraint(t_Chk);
            DBForeignKey t_Fkey = new DBForeignKey();
            t_Fkey = new DBForeignKey();
            // Two keys reference BRS_ID from different columns, and SQL Server constraint names
            // must be unique, so the second name ends in 1. DBForeignKey.IsEqual compares both
            // names and parent columns.
            t_Fkey._name = "FK_BRA_Bramki_BRS_BramkiStrefy";
            t_Fkey._parent_column = "BRA_BRSIDSkad";
            t_Fkey._referenced_object = "BRS_BramkiStrefy";
            t_Fkey._referenced_column = "BRS_ID";
            t_BRA.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            t_Fkey._name = "FK_BRA_Bramki_BRS_BramkiStrefy1";
            t_Fkey._parent_column = "BRA_BRSIDDokad";
            t_Fkey._referenced_object = "BRS_BramkiStrefy";
            t_Fkey._referenced_column = "BRS_ID";
            t_BRA.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            // The remaining two keys tie the type and workstation columns to BRT_ID and STA_ID.
            t_Fkey._name = "FK_BRA_Bramki_BRT_BramkiTypy";
            t_Fkey._parent_column = "BRA_BRTID";
            t_Fkey._referenced_object = "BRT_BramkiTypy";
            t_Fkey._referenced_column = "BRT_ID";
            t_BRA.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            t_Fkey._name = "FK_BRA_Bramki_STA_Stanowiska";
            t_Fkey._parent_column = "BRA_STAID";
            t_Fkey._referenced_object = "STA_Stanowiska";
            t_Fkey._referenced_column = "STA_ID";
            t_BRA.AddForeignKey(t_Fkey);
            return t_BRA;
        }
    }
}
