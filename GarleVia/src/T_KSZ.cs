/*
 * Builds the DBTable definition of KSZ_KontrahenciSaldaZmiany, whose rows hold an amount, an
 * operation date and a description for a KOS_KontrahenciSalda record. CreateTable adds eight
 * columns with no friendly names or descriptions. It then adds an index on KSZ_KOSID, the
 * clustered primary key on KSZ_ID, and finally the foreign key from KSZ_KOSID to KOS_ID.
 */
namespace GarleVia
{
    public class T_KSZ
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KSZ_KontrahenciSaldaZmiany";

            // Kolumny
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KSZ_ID";
            // The row id is BIGINT, while the reference column KSZ_KOSID below is INT.
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KSZ_KOSID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // KSZ_STAID does not set _is_nullable and has no foreign key or index in this
            // definition.
            column._name = "KSZ_STAID";
            column._type = DBTypes.INT;
            t.AddColumn(column);

            column = new DBColumn();
            // The amount is required, and no check constraint limits its sign, so both positive
            // and negative values fit this definition.
            column._name = "KSZ_Kwota";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KSZ_DataOperacji";
            column._type = DBTypes.DATETIME;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KSZ_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            t.AddColumn(column);

            column = new DBColumn();
            // KSZ_CzyWyslane defaults to 0, so a newly inserted change starts with the flag
            // cleared.
            column._name = "KSZ_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KSZ_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // This index covers the foreign key column KSZ_KOSID and sets none of the unique,
            // primary key or clustered flags. Lookups of all changes for one KOS row can use it.
            index._name = "IX_KSZ_KOSID";
            index.AddField(1, "KSZ_KOSID", false, false);
            t.AddIndex(index);

            index = new DBIndex();
            index._name = "PK_KSZ_KontrahenciSaldaZmiany";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KSZ_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            fk._name = "FK_KSZ_KontrahenciSaldaDodane_KOS_KontrahenciSalda";
            // Every KSZ_KOSID value must exist as KOS_ID in KOS_KontrahenciSalda. Because
            // KSZ_KOSID is non-nullable, no row can skip the link.
            fk._parent_column = "KSZ_KOSID";
            fk._referenced_object = "KOS_KontrahenciSalda";
            fk._referenced_column = "KOS_ID";
            t.AddForeignKey(fk);


            // Returns the definition with both indexes and the foreign key attached.
            return t;
        }
    }
}
