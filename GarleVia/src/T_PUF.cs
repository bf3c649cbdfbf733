/*
 * Builds the DBTable definition of PUF_PulpityFunkcje with an INT id, a name and
 * PUF_EnumFunkcjeID. All three columns are non-nullable, and only the clustered primary key on
 * PUF_ID is added.
 */
namespace GarleVia
{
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
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PUF_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PUF_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PUF_EnumFunkcjeID defaults to 0 when an insert leaves it out. It is a plain INT with
            // no foreign key, so no other table checks its values here.
            column._name = "PUF_EnumFunkcjeID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._default_value = "((0))";
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key is PUF_ID alone and is unique, clustered and a constraint.
            index._name = "PK_PUF_PulpityFunkcje";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PUF_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            // Returns the definition with its single index.
            return t;
        }
    }
}
