/*
 * Builds the DBTable definition of KMC_KomunikacjaCzasy, the table of communication times.
 * CreateTable adds five non-nullable columns, then the clustered primary key on KMC_ID, then one
 * foreign key linking KMC_KMSID to KMS_ID in KMS_KomunikacjaSterowanie. The index and the key
 * refer to columns by name, and those columns are added earlier in the same call.
 */
namespace GarleVia
{
    public class T_KMC
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KMC_KomunikacjaCzasy";

            // Kolumny
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KMC_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = "Indeks w tabeli czasów komunikacji";
            t.AddColumn(column);

            column = new DBColumn();
            // KMC_KMSID is non-nullable and is the parent column of the only foreign key below, so
            // every row must point at an existing KMS_ID.
            column._name = "KMC_KMSID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Obiekt";
            column._description = "Lokal lub stanowisko którego definicja czasu komunikacji dotyczy";
            t.AddColumn(column);

            column = new DBColumn();
            // Start and Stop are separate required SMALLDATETIME columns, and this definition adds
            // no constraint between them.
            column._name = "KMC_Start";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._friendly_name = "Start";
            column._description = "Czas rozpoczęcia komunikacji";
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "KMC_Stop";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._friendly_name = "Stop";
            column._description = "Czas zakończenia komunikacji";
            t.AddColumn(column);

            column = new DBColumn();
            // The interval is a required INT with no _default_value, so nothing here fills it in
            // when an insert leaves it out.
            column._name = "KMC_InterwalMinut";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Interwal";
            column._description = "Interwał minutowy między kolejnymi komunikacjami";
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The key covers the single column KMC_ID. It is unique, clustered and created as a
            // constraint.
            index._name = "PK_KMC_KomunikacjaCzasy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KMC_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            fk = new DBForeignKey();
            // The parent column and the referenced table and column are plain strings, so they
            // must match, as spelled, KMC_KMSID above and the KMS_ID column of
            // KMS_KomunikacjaSterowanie.
            fk._name = "FK_KMC_KomunikacjaCzasy_KMS_KomunikacjaSterowanie";
            fk._parent_column = "KMC_KMSID";
            fk._referenced_object = "KMS_KomunikacjaSterowanie";
            fk._referenced_column = "KMS_ID";
            t.AddForeignKey(fk);


            // Returns the finished definition with its columns, primary key and foreign key.
            return t;
        }
    }
}
