namespace GarleVia
{
    /// <summary>
    /// Defines PRT_PromocjeTypy, the promotion type dictionary. Its TINYINT key limits it to 256
    /// distinct IDs (0 to 255).
    /// </summary>
    public class T_PRT
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "PRT_PromocjeTypy";

            // Kolumny
            DBColumn pr = new DBColumn();
            pr = new DBColumn();
            pr._name = "PRT_ID";
            pr._type = DBTypes.TINYINT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PRT_Nazwa";
            pr._type = DBTypes.NVARCHAR_50_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // The description is NOT NULL with no default, so every insert must provide text, even
            // if it is only an empty string.
            pr = new DBColumn();
            pr._name = "PRT_Opis";
            pr._type = DBTypes.NVARCHAR_1000_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_PRT_PromocjeTypy";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "PRT_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            return t;
        }
    }
}
