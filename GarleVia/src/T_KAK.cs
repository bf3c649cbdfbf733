/*
 * Describes KAK_KontrahenciAnonimizacjaKontrahentow, which records contractors whose data was
 * anonymised. Each row keeps a contractor id and a database identifier string. CreateTable adds
 * four non-nullable columns and a clustered primary key on KAK_ID, with no foreign keys or check
 * constraints, and returns the DBTable.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //KAK_KontrahenciAnonimizacjaKontrahentow 	 	

    //<summary>
    //Zapisy kontrahentów których dane zostały poddane anonimizacji
    //</summary>
    public class T_KAK {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "KAK_KontrahenciAnonimizacjaKontrahentow";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KAK_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            column = new DBColumn();
            // This table declares no foreign key for KAK_KONID, so the database does not check the
            // id against any contractor table.
            column._name = "KAK_KONID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            column = new DBColumn();
            // NVARCHAR(50) holds up to 50 characters of the database identifier. There is no index
            // on it, so a search by this value reads the whole table.
            column._name = "KAK_UIDBazy";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            column = new DBColumn();
            column._name = "KAK_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KAK_KontrahenciAnonimizacjaKontrahentow";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KAK_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();            

            return dbTable;
        }
    }
}
