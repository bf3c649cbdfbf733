/*
 * Builds a DBTable that describes FPT_FormyPlatnosciTypy, a lookup of payment-form types with an
 * id, a short symbol and a name. It declares only the primary key: no other index, no check
 * constraint and no foreign key.
 */
using TortaDor;

namespace GarleVia
{
    public class T_FPT
    {
        static public DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "FPT_FormyPlatnosciTypy";


            DBColumn column = new DBColumn();
            column = new DBColumn();
            // FPT_ID is a TINYINT, which holds 0 to 255 in SQL, so at most 256 distinct type ids
            // fit.
            column._name = "FPT_ID";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "Indeks";
            column._description = " Klucz główny tabeli typów formy płatności";
            table.AddColumn(column);
            column = new DBColumn();
            // FPT_Skrot is a fixed-length NCHAR_10_, so a shorter symbol is stored padded to 10
            // characters. Neither Skrot nor Nazwa has a unique index, so duplicate symbols or
            // names are allowed.
            column._name = "FPT_Skrot";
            column._type = DBTypes.NCHAR_10_;
            column._is_nullable = false;
            column._friendly_name = "Symbol";
            column._description = " Symbol typu formy formy płatności.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "FPT_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = " Nazwa typu formy płatności";
            table.AddColumn(column);


            DBIndex index = new DBIndex();
            index = new DBIndex();
            // FPT_ID is the only field of the clustered primary key.
            index._name = "PK_FPT_FormyPlatnosciTypy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "FPT_ID", false, false);
            table.AddIndex(index);


            DBCheckConstraint checkConstraint = new DBCheckConstraint();


            DBForeignKey foreignKey = new DBForeignKey();



            return table;


        }


    }
}
