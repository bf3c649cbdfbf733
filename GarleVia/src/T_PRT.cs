/*
 * Builds the DBTable definition of PRT_PromocjeTypy, a lookup of promotion types. Each type has a
 * TINYINT id, a name and a description, and all three are non-nullable. Only the clustered primary
 * key on PRT_ID is added.
 */
namespace GarleVia
{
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
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PRT_ID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            column._name = "PRT_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            t.AddColumn(column);

            column = new DBColumn();
            // PRT_Opis is required here, unlike JEM_Opis and KSZ_Opis, which leave nullability
            // unset. Every type therefore needs a description.
            column._name = "PRT_Opis";
            column._type = DBTypes.NVARCHAR_1000_;
            column._is_nullable = false;
            t.AddColumn(column);

            // Indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The primary key covers PRT_ID alone and is unique, clustered and a constraint.
            index._name = "PK_PRT_PromocjeTypy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PRT_ID", false, false);
            t.AddIndex(index);

            // Ograniczenia
            DBCheckConstraint ch = new DBCheckConstraint();

            // Klucze obce
            DBForeignKey fk = new DBForeignKey();


            // Returns the three-column definition.
            return t;
        }
    }
}
