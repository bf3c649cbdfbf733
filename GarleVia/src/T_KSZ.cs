namespace GarleVia
{
    /// <summary>
    /// Defines KSZ_KontrahenciSaldaZmiany, the log of changes to a customer balance. Each row adds
    /// a signed amount to one KOS balance row.
    /// </summary>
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
            DBColumn pr = new DBColumn();
            pr = new DBColumn();
            pr._name = "KSZ_ID";
            pr._type = DBTypes.BIGINT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // This is the only column with a foreign key. KSZ_STAID is nullable and has no foreign
            // key or index here.
            pr = new DBColumn();
            pr._name = "KSZ_KOSID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KSZ_STAID";
            pr._type = DBTypes.INT;
            t.AddColumn(pr);

            // DECIMAL(9,2) with no check constraint allows both negative and positive amounts up
            // to 9999999.99, so one column can hold both debits and credits.
            pr = new DBColumn();
            pr._name = "KSZ_Kwota";
            pr._type = DBTypes.DECIMAL_9_2_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // DATETIME is used here instead of the SMALLDATETIME used in the other tables, so
            // operation times keep seconds and milliseconds rather than being rounded to the
            // minute.
            pr = new DBColumn();
            pr._name = "KSZ_DataOperacji";
            pr._type = DBTypes.DATETIME;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KSZ_Opis";
            pr._type = DBTypes.NVARCHAR_1000_;
            t.AddColumn(pr);

            // The flag defaults to 0, so every new change starts as not sent.
            pr = new DBColumn();
            pr._name = "KSZ_CzyWyslane";
            pr._type = DBTypes.BIT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "KSZ_Timestamp";
            pr._type = DBTypes.TIMESTAMP;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "IX_KSZ_KOSID";
            id.AddField(1, "KSZ_KOSID", false, false);
            t.AddIndex(id);

            id = new DBIndex();
            id._name = "PK_KSZ_KontrahenciSaldaZmiany";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "KSZ_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();
            // The constraint name mentions a different child table than KSZ, but only the name
            // differs. It still binds KSZ_KOSID to KOS_ID.
            fk = new DBForeignKey();
            fk._name = "FK_KSZ_KontrahenciSaldaDodane_KOS_KontrahenciSalda";
            fk._parent_column = "KSZ_KOSID";
            fk._referenced_object = "KOS_KontrahenciSalda";
            fk._referenced_column = "KOS_ID";
            t.AddForeignKey(fk);


            return t;
        }
    }
}
