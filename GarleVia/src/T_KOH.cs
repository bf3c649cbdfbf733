/*
 * Describes KOH_KategorieObiektowHotelowych, a dictionary of hotel object categories with only an
 * id and a name. CreateTable adds both as non-nullable columns, sets a clustered primary key on
 * KOH_ID and returns the DBTable.
 */
using TortaDor;

namespace GarleVia {
    //Tabela:
    //KOH_KategorieObiektowHotelowych 	 	

    //<summary>
    //Tabela słownikowa kategorii obiektów hotelowych
    //</summary>
    public class T_KOH {
        public static DBTable CreateTable()
        {
            //TABELA
            DBTable dbTable = new DBTable();
            dbTable._Name = "KOH_KategorieObiektowHotelowych";

            //KOLUMNY
            DBColumn column = new DBColumn();
            column = new DBColumn();
            // An INT id with no check constraint, so unlike FPN_ID it accepts zero and negative
            // ids. The primary key only requires that each value is distinct.
            column._name = "KOH_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;            
            dbTable.AddColumn(column);

            column = new DBColumn();
            // Names are not unique: two categories may share a name and are told apart only by
            // KOH_ID.
            column._name = "KOH_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            dbTable.AddColumn(column);

            //INDEKSY
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "PK_KOH_KategorieObiektowHotelowych";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KOH_ID", false, false);
            dbTable.AddIndex(index);

            //WAŻNE OGRANICZENIA
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
			
            //KLUCZE OBCE
            DBForeignKey foreignKey = new DBForeignKey();            

            return dbTable;
        }
    }
}
