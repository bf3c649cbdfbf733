/*
 * Builds and returns the description of table AXS_ArtXSsp. Each row pairs an ART_Artykuly row with
 * an SSP_StanowiskaSprzedazy row and stores a number, a key number and a menu level for that
 * pairing. Two unique indexes and four check constraints enforce the rules for those values. Two
 * foreign keys tie the pairing columns to their parent tables.
 */
using TortaDor;

namespace GarleVia
{
 public class T_AXS
 {
  public static DBTable CreateTable()
   {
    DBTable table = new DBTable();
    table._Name = "AXS_ArtXSsp";
    DBColumn column;
    column = new DBColumn();
    column._name = "AXS_ID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXS_ARTID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXS_SSPID";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXS_Numer";
    column._type = DBTypes.INT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXS_NumerKlawisza";
    column._type = DBTypes.SMALLINT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXS_PoziomMenu";
    column._type = DBTypes.TINYINT;
    column._is_nullable = false;
    table.AddColumn(column);
    column = new DBColumn();
    column._name = "AXS_Timestamp";
    column._type = DBTypes.TIMESTAMP;
    column._is_nullable = false;
    table.AddColumn(column);
    DBIndex index;
    index = new DBIndex();
    // This index is unique on (AXS_ARTID, AXS_SSPID). One ARTID may appear only once per SSPID,
    // but it may appear under many different SSPID values.
    index._name = "IX_AXS_UnikalnyArtykulWKasie";
    index._is_unique = true;
    index.AddField(1, "AXS_ARTID", false, false);
    index.AddField(2, "AXS_SSPID", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    // This index is unique on (AXS_Numer, AXS_SSPID), so within one SSPID each number is used
    // once. For example, Numer 5 may exist for SSPID 1 and for SSPID 2, but not twice for SSPID 1.
    index._name = "IX_AXS_UnikalnyNumerNaKasie";
    index._is_unique = true;
    index.AddField(1, "AXS_Numer", false, false);
    index.AddField(2, "AXS_SSPID", false, false);
    table.AddIndex(index);
    index = new DBIndex();
    index._name = "PK_AXS_ArtXSsp";
    index._is_unique = true;
    index._is_primary_key = true;
    index._is_clustered = true;
    index._is_constraint = true;
    index.AddField(1, "AXS_ID", false, false);
    table.AddIndex(index);
    DBCheckConstraint check;
    // Check texts are SQL expressions kept verbatim. Together they require the key and AXS_Numer
    // to be at least 1, while AXS_NumerKlawisza may also be 0.
    check = new DBCheckConstraint();
    check._name = "CK_AXS_IDWiekszeODZera";
    check._text = "([AXS_ID]>(0))";
    table.AddCheckConstraint(check);

    check = new DBCheckConstraint();
    check._name = "CK_AXS_NumerKlawiszawWiekszyRownyZeru";
    check._text = "([AXS_NumerKlawisza]>=(0))";
    table.AddCheckConstraint(check);

    check = new DBCheckConstraint();
    check._name = "CK_AXS_NumerWiekszyOdZera";
    check._text = "([AXS_Numer]>(0))";
    table.AddCheckConstraint(check);

    check = new DBCheckConstraint();
    // The limit is strictly below 6. On a TINYINT column, which cannot hold negatives in SQL
    // Server, the allowed levels are therefore 0 through 5.
    check._name = "CK_AXS_PoziomMenuMniejszeOd6";
    check._text = "([AXS_PoziomMenu]<(6))";
    table.AddCheckConstraint(check);
    DBForeignKey   fk;
    // AXS_ARTID must match an existing ART_ID, and AXS_SSPID must match an existing SSP_ID.
    fk = new DBForeignKey();
    fk._name = "FK_CD_AXS_ArtXSsp_ART_Artykuly";
    fk._parent_column = "AXS_ARTID";
    fk._referenced_object = "ART_Artykuly";
    fk._referenced_column = "ART_ID";
    table.AddForeignKey(fk);
    fk = new DBForeignKey();
    fk._name = "FK_CD_AXS_ArtXSsp_SSP_StanowiskaSprzedazy";
    fk._parent_column = "AXS_SSPID";
    fk._referenced_object = "SSP_StanowiskaSprzedazy";
    fk._referenced_column = "SSP_ID";
    table.AddForeignKey(fk);
    return table;
   }
 }
}
