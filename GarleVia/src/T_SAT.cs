/*
 * Builds the in-memory description of the SAT_SystemyAutoryzacjiTransakcji table. A DBTable is
 * named, then four DBColumn objects are filled and passed to AddColumn. One DBIndex making SAT_ID
 * the clustered primary key goes to AddIndex. No foreign keys are added, and the finished DBTable
 * is returned to the caller.
 */
namespace GarleVia {
    public class T_SAT {
        public static DBTable CreateTable() {
            DBTable tab = new DBTable();
            tab._Name = "SAT_SystemyAutoryzacjiTransakcji";
            DBColumn field = new DBColumn();

            field = new DBColumn();
            field._name = "SAT_ID";
            // SMALLINT holds -32768 to 32767, which bounds the IDs an authorization system can
            // get.
            field._type = DBTypes.SMALLINT;
            field._is_nullable = false;
            field._column_prefix = DBColumnPrefixes.HIDE;
            field._friendly_name = "Identyfikator";
            field._description = "Identyfikator systemu autoryzującego transakcje";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SAT_Skrot";
            // NCHAR_10_ is a fixed-length type, so a shorter symbol is padded to ten characters
            // when stored.
            field._type = DBTypes.NCHAR_10_;
            field._is_nullable = false;
            field._friendly_name = "Symbol";
            field._description = "Symbol systemu autoryzacji transakcji";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SAT_Nazwa";
            field._type = DBTypes.NVARCHAR_50_;
            field._is_nullable = false;
            field._friendly_name = "Nazwa";
            field._description = "Nazwa systemu autoryzujacego transakcje";
            tab.AddColumn(field);

            field = new DBColumn();
            field._name = "SAT_CzyWysylkaDoHotelu";
            field._type = DBTypes.BIT;
            field._is_nullable = false;
            // The default is written as SQL Server expression text: ((1)) sets the flag to 1 on
            // inserts that omit it. Because the column is not nullable, it always holds 0 or 1.
            field._default_value = @"((1))";
            tab.AddColumn(field);

            DBIndex index = new DBIndex();

            index = new DBIndex();
            index._name = "PK_SAT_SystemyAutoryzacjiTransakcji";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "SAT_ID");
            tab.AddIndex(index);

            DBCheckConstraint cons = new DBCheckConstraint();



            DBForeignKey fk = new DBForeignKey();


            return tab;
        }
    }
}
