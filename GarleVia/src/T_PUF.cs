namespace GarleVia
{
    /// <summary>
    /// Defines PUF_PulpityFunkcje, the list of dashboard functions. It has no foreign keys and no
    /// indexes besides the primary key.
    /// </summary>
    public class T_PUF
    {
        /// <summary>
        /// Tworzy obiekt tabeli i wypełnia go definicjami
        /// </summary>
        /// <returns>Zwraca obiekt klasy DBTable</returns>
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "PUF_PulpityFunkcje";

            // Kolumny
            DBColumn pr = new DBColumn();
            // The ID is a plain INT with no identity flag set here, so inserts must supply it.
            pr = new DBColumn();
            pr._name = "PUF_ID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            t.AddColumn(pr);

            pr = new DBColumn();
            pr._name = "PUF_Nazwa";
            pr._type = DBTypes.NVARCHAR_50_;
            pr._is_nullable = false;
            t.AddColumn(pr);

            // With a default of 0, rows inserted without this value are stored with function ID 0
            // rather than NULL.
            pr = new DBColumn();
            pr._name = "PUF_EnumFunkcjeID";
            pr._type = DBTypes.INT;
            pr._is_nullable = false;
            pr._default_value = "((0))";
            t.AddColumn(pr);

            // Indeksy
            DBIndex id = new DBIndex();
            id = new DBIndex();
            id._name = "PK_PUF_PulpityFunkcje";
            id._is_unique = true;
            id._is_primary_key = true;
            id._is_clustered = true;
            id._is_constraint = true;
            id.AddField(1, "PUF_ID", false, false);
            t.AddIndex(id);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            return t;
        }
    }
}
