/*
 * Describes KDD_KontrahenciDoDokumentow as a DBTable of fourteen columns. It has an INT key, a
 * required KDD_KONID link to KON_Kontrahenci, a required KDD_Nazwa1, nine further text columns
 * from KDD_Nazwa2 to KDD_Nazwisko, a bit flag defaulting to 0 and a TIMESTAMP. Every column except
 * KDD_Timestamp has a friendly name and a Polish description. KDD_KONID gets its own index and the
 * table's only foreign key, and KDD_ID is the clustered primary key.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_KDD
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "KDD_KontrahenciDoDokumentow";
            DBColumn _column = new DBColumn();
            // KDD_ID and KDD_CzyWyslane are the two columns that carry the HIDE prefix.
            _column = new DBColumn(); _column._name = "KDD_ID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = "Indeks";; _column._description = "Identyfikator kontrahenta przypisanego do dokumentu.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_KONID";_column._type = DBTypes.INT;_column._is_nullable = false;; _column._friendly_name = "Kontrahent";; _column._description = "Identyfikator kontrahenta, powiązanego z danym kontrahentem do dokumenntu.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Nazwa1";_column._type = DBTypes.NVARCHAR_50_;_column._is_nullable = false;; _column._friendly_name = "Nazwa";; _column._description = "Pierwsza część nazwy kontrahenta.";;
            dbt.AddColumn( _column);
            // Among the text columns only KDD_Nazwa1 sets _is_nullable to false; KDD_Nazwa2
            // through KDD_Nazwisko leave it unset.
            _column = new DBColumn(); _column._name = "KDD_Nazwa2";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "Nazwa cd";; _column._description = "Druga część nazwy kontrahenta.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Adres1";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "Adres";; _column._description = "Pierwsza część adresu.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Adres2";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "Adres cd";; _column._description = "Druga część adresu.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Miasto";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "Miejscowość";; _column._description = "Nazwa miejscowości (w odniesieniu do kodu pocztowego).";;
            dbt.AddColumn( _column);
            // KDD_KodPocztowy is fixed-length NCHAR(10), so a shorter code is read back padded
            // with trailing spaces to 10 characters.
            _column = new DBColumn(); _column._name = "KDD_KodPocztowy";_column._type = DBTypes.NCHAR_10_;; _column._friendly_name = "Kod pocztowy";; _column._description = " Kod pocztowy miejscowości.";;
            dbt.AddColumn( _column);
            // KDD_NIP and KDD_EUNIP are plain NVARCHAR(50) with no check constraint, so their
            // format is not enforced by the schema.
            _column = new DBColumn(); _column._name = "KDD_NIP";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "NIP";; _column._description = "NIP kontrahenta.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_EUNIP";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "EuroNIP";; _column._description = "Euro-NIP kontrahenta.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Imie";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "Imię";; _column._description = "Imię kontrahenta - osoby.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Nazwisko";_column._type = DBTypes.NVARCHAR_50_;; _column._friendly_name = "Nazwisko";; _column._description = "Nazwisko kontrahenta - osoby.";;
            dbt.AddColumn( _column);
            // The default ((0)) lets an insert omit KDD_CzyWyslane even though the column sets
            // _is_nullable to false.
            _column = new DBColumn(); _column._name = "KDD_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;; _column._default_value = "((0))"; _column._column_prefix = DBColumnPrefixes.HIDE; _column._friendly_name = "Wysłane";; _column._description = " Flaga określa czy dane kontrahenta zostały przesłane do centrali.";;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "KDD_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            // This index covers the foreign-key column, so finding the KDD rows of a
            // KON_Kontrahenci row, or checking them when that row is deleted, can use the index
            // instead of a scan.
            _index = new DBIndex(); _index._name = "IX_KDD_KONID";
_index.AddField(1, "KDD_KONID", false, false);
            dbt.AddIndex( _index);
            _index = new DBIndex(); _index._name = "PK_KDD_KontrahenciDoDokumentow"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "KDD_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            // Each KDD_KONID must match an existing KON_ID; the constraint name uses the same
            // FK_CD_ prefix seen in T_IXZ.
            _fk = new DBForeignKey(); _fk._name = "FK_CD_KDD_KontrahenciDoDokumentow_KON_Kontrahenci"; _fk._parent_column = "KDD_KONID"; _fk._referenced_object = "KON_Kontrahenci"; _fk._referenced_column = "KON_ID";
            dbt.AddForeignKey( _fk);
            return dbt;
        }
     }
}
