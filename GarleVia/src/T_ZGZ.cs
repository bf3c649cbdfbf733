/*
 * Builds and returns the description of table ZGZ_ZywienieGrupyZywieniowe, the widest table here,
 * with display names and descriptions on most columns. The key, code, name, ZGZ_Stawka,
 * ZGZ_CzyZablokowana and TIMESTAMP are declared not nullable. The references, person count, dates,
 * text and cost columns leave nullability unset. Rules sit in a unique constraint on ZGZ_Skrot,
 * two check constraints and three foreign keys, one of which points back into this same table.
 */
using TortaDor;

namespace GarleVia
{
 public class T_ZGZ
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "ZGZ_ZywienieGrupyZywieniowe";
    DBColumn column;
    column = new DBColumn();
    column._name = "ZGZ_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    column._column_prefix = DBColumnPrefixes.HIDE;
    column._friendly_name = "Indeks";
    column._description = "Identyfikator tabeli z grupami żywieniowymi.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_Skrot";
    column._type = DBTypes.NCHAR_10_;
    column._is_nullable = false;
    column._friendly_name = "Symbol";
    column._description = "Symbol (skrót) nazwy grupy żywieniowej.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_Nazwa";
    column._type = DBTypes.NVARCHAR_50_;
    column._is_nullable = false;
    column._friendly_name = "Nazwa";
    column._description = "Nazwa grupy żywieniowej.";
    table.AddColumn(column);
    column = new DBColumn();
    // From here on several columns do not set _is_nullable. Whether they accept NULL therefore
    // depends on DBColumn's starting value, not on this method.
    column._name = "ZGZ_KONID";
    column._type = DBTypes.INT;
    column._friendly_name = "Kontrahent";
    column._description = "Identyfikator kontrahenta, relacja do tabeli KONtrahenci";
    table.AddColumn(column);
    column = new DBColumn();
    // This column is a SMALLINT, like ZXZ_ZDIID in ZXZ_ZdiXZgz, because both reference the same
    // ZDI_ID.
    column._name = "ZGZ_ZDIID";
    column._type = DBTypes.SMALLINT;
    column._friendly_name = "Dieta domyślna";
    column._description = "Identyfikator diety, relacja do tabeli ZywienieDIety";
    table.AddColumn(column);
    column = new DBColumn();
    // CK_ZGZ_StawkaCoNajmniejRownaZeru below requires this value to be zero or more, so 0 passes
    // and -0.5 is rejected.
    column._name = "ZGZ_Stawka";
    column._type = DBTypes.DECIMAL_9_3_;
    column._is_nullable = false;
    column._friendly_name = "Stawka żywieniowa";
    column._description = "Stawka żywieniowa dniowa na osobe.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_IloscOsob";
    column._type = DBTypes.INT;
    column._friendly_name = "Ilość osób";
    column._description = "Ilość osób w grupie żywieniowej.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_DataRozpoczecia";
    column._type = DBTypes.SMALLDATETIME;
    column._friendly_name = "Data od";
    column._description = "Data rozpoczęcia żywienia danej grupy żywieniowej.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_DataZakonczenia";
    column._type = DBTypes.SMALLDATETIME;
    column._friendly_name = "Data do";
    column._description = "Data zakończenia żywienia danej grupy żywieniowej.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_Opis";
    column._type = DBTypes.NVARCHAR_1000_;
    column._friendly_name = "Opis";
    column._description = "Opis grupy żywieniowej.";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_KosztOsobodnia";
    column._type = DBTypes.DECIMAL_9_2_;
    column._friendly_name = "Koszt osobodnia";
    table.AddColumn(column);
    column = new DBColumn();
    // This column holds the ZGZ_ID of another row in this table. The self-referencing foreign key
    // at the end enforces that link, which lets rows form a parent-child hierarchy.
    column._name = "ZGZ_ZGZIDNadrzedna";
    column._type = DBTypes.INT;
    column._friendly_name = "Grupa nadrzędna";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_CzyZablokowana";
    column._type = DBTypes.BIT;
    column._is_nullable = false;
    // The default ((0)) is an SQL expression, so a new row starts with ZGZ_CzyZablokowana = 0
    // unless the insert sets it.
    column._default_value = "((0))";
    column._friendly_name = "Czy zablokowana ?";
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "ZGZ_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    // This unique constraint covers ZGZ_Skrot alone. A second row with an existing code is
    // rejected even if its name differs.
    index._name = "IX_ZGZ_ZywienieGrupyZywieniowe";
    index._is_unique = true;
    index._is_constraint = true;
    index.AddField(1, "ZGZ_Skrot", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    index._name = "PK_ZGZ_ZywienieGrupyZywieniowe";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "ZGZ_ID", false, false);
    table.AddIndex(index);
    DBCheckConstraint check;
    check = new DBCheckConstraint();
    // Keys must be 1 or greater; 0 and negative values fail the check.
    check._name = "CK_ZGZ_IDWiekszeODZera";
    check._text = "([ZGZ_ID]>(0))";
    table.AddCheckConstraint(check);

    check = new DBCheckConstraint();
    check._name = "CK_ZGZ_StawkaCoNajmniejRownaZeru";
    check._text = "([ZGZ_Stawka]>=(0))";
    table.AddCheckConstraint(check);
    DBForeignKey fk;
    // ZGZ_KONID references KON_Kontrahenci and ZGZ_ZDIID references ZDI_ZywienieDiety. Where those
    // columns accept NULL, a NULL value is not checked against the parent table, as is usual for
    // SQL foreign keys.
    fk = new DBForeignKey();
    fk._name = "FK_ZGZ_ZywienieGrupyZywieniowe_KON_Kontrahenci";
    fk._parent_column = "ZGZ_KONID";
    fk._referenced_object = "KON_Kontrahenci";
    fk._referenced_column = "KON_ID";
    table.AddForeignKey(fk);
    fk = new DBForeignKey();
    fk._name = "FK_ZGZ_ZywienieGrupyZywieniowe_ZDI_ZywienieDIety";
    fk._parent_column = "ZGZ_ZDIID";
    fk._referenced_object = "ZDI_ZywienieDiety";
    fk._referenced_column = "ZDI_ID";
    table.AddForeignKey(fk);
    fk = new DBForeignKey();
    // This is a self-reference: ZGZ_ZGZIDNadrzedna must equal some ZGZ_ID in the same table. The
    // parent row must therefore already exist when a child row points at it.
    fk._name = "FK_ZGZ_ZywienieGrupyZywieniowe_ZGZ_ZywienieGrupyZywieniowe";
    fk._parent_column = "ZGZ_ZGZIDNadrzedna";
    fk._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
    fk._referenced_column = "ZGZ_ID";
    table.AddForeignKey(fk);
    return table;
   }
 }
}
