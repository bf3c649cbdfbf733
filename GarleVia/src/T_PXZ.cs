/*
 * Builds the DBTable definition of PXZ_PosXZgz, which links POS_Posilki to
 * ZGZ_ZywienieGrupyZywieniowe and stores a percentage of the rate per meal. CreateTable adds five
 * non-nullable columns and three non-primary indexes: one on each link column and one on both. It
 * then adds the clustered primary key on PXZ_ID and two foreign keys, one per link column.
 */
namespace GarleVia
{
    public class T_PXZ
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "PXZ_PosXZgz";

            // Kolumny
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PXZ_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "<H>";
            t.AddColumn(column);

            column = new DBColumn();
            // PXZ_POSID is TINYINT while PXZ_ZGZID below is INT. Both are required, so every row
            // names one meal and one group.
            column._name = "PXZ_POSID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Posiłek";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PXZ_ZGZID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PXZ_ProcentStawki";
            // The percentage is a required whole number stored as TINYINT. This definition adds no
            // check constraint on it.
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._friendly_name = "Procent stawki na posiłek";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PXZ_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_PXZ_POSID";
            index.AddField(1, "PXZ_POSID", false, false);
            t.AddIndex(index);

            index = new DBIndex();
            index._name = "IX_PXZ_ZGZID";
            index.AddField(1, "PXZ_ZGZID", false, false);
            t.AddIndex(index);

            index = new DBIndex();
            // The composite index puts PXZ_POSID at position 1 and PXZ_ZGZID at position 2. It
            // sets no unique flag, so this definition does not stop the same pair from appearing
            // twice.
            index._name = "IX_PXZ_ZGZPOSID";
            index.AddField(1, "PXZ_POSID", false, false);
            index.AddField(2, "PXZ_ZGZID", false, false);
            t.AddIndex(index);

            index = new DBIndex();
            // The clustered primary key uses PXZ_ID alone and is unique and a constraint.
            index._name = "PK_PXZ_PosXZgz";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PXZ_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            // Links PXZ_POSID to POS_ID in POS_Posilki. The next key links PXZ_ZGZID to ZGZ_ID.
            // Both parent columns are non-nullable, so every row must point at existing rows in
            // both tables.
            fk._name = "FK_CD_PXZ_PosXZgz_POS_POSilki";
            fk._parent_column = "PXZ_POSID";
            fk._referenced_object = "POS_Posilki";
            fk._referenced_column = "POS_ID";
            t.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_PXZ_PosXZgz_ZGZ_ZywienieGrupyZywieniowe";
            fk._parent_column = "PXZ_ZGZID";
            fk._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
            fk._referenced_column = "ZGZ_ID";
            t.AddForeignKey(fk);


            // Returns the definition with four indexes and two foreign keys.
            return t;
        }
    }
}
