/*
 * Builds, in CreateTable, a new DBTable description of BXS_BogXSta and returns it. It has five
 * non-nullable columns, a clustered primary key on BXS_ID, and two foreign keys. Those keys tie
 * each row to one BOG_BonownikiGrupowanie row and one STA_Stanowiska row. No state is kept between
 * calls.
 */
namespace GarleVia
{
    using TortaDor;
    
    
    /// <summary>
    /// Class that defines jobs for table BXS_BogXSta
    /// Table BXS_BogXSta - Przyporządkowanie stanowisk do grup bonowniczych (uwzględnienie wielu stanowisk w wielu grupach, ustawienie kolejności bonowników stanowisk w ramach grupy)
    /// </summary>
    public class T_BXS
    {
        /// <summary> 
        /// Static class method that defines columns, indexes and foreign keys.
        /// Should return DBTable object.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "BXS_BogXSta";

            DBColumn col = new DBColumn(); 

            // columns  
            col = new DBColumn();
            // Each column block starts from a new DBColumn, so settings such as the HIDE prefix on
            // this column do not carry over into the next one.
            col._name = "BXS_ID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = " ID";
            Table.AddColumn(col);    

            col = new DBColumn();
            // BXS_BOGID and BXS_STAID together make one group-to-station assignment. Only BXS_ID
            // is unique, so nothing in this definition stops the same pair from being stored
            // twice.
            col._name = "BXS_BOGID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._friendly_name = "Grupowanie";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "BXS_STAID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._friendly_name = "Stanowisko";
            Table.AddColumn(col);    

            col = new DBColumn();
            // The order value is a required INT with no check constraint or index. Any integer is
            // accepted, including zero, a negative number or a number repeated within one group.
            col._name = "BXS_Kolejnosc";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            col._friendly_name = "Kolejność";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "BXS_Timestamp";
            col._type = DBTypes.TIMESTAMP; 
            col._is_nullable = false;
            col._column_prefix = DBColumnPrefixes.HIDE;
            col._friendly_name = " Timestamp";
            Table.AddColumn(col);    


            // indexes
            DBIndex idx = new DBIndex();

            idx = new DBIndex();
            idx._name = "PK_BXS_BogXSta";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "BXS_ID", false, false);
            Table.AddIndex(idx);


            DBCheckConstraint check = new DBCheckConstraint();

            // foreign keys
            DBForeignKey fk = new DBForeignKey(); 

            // Both foreign keys point at the ID column of their parent table, so a row can only
            // name a group or station row that already exists.
            fk = new DBForeignKey();
            fk._name = "FK_BXS_BogXSta_BOG_BonownikiGrupowanie";
            fk._parent_column = "BXS_BOGID";
            fk._referenced_object = "BOG_BonownikiGrupowanie";
            fk._referenced_column = "BOG_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_BXS_BogXSta_STA_Stanowiska";
            fk._parent_column = "BXS_STAID";
            fk._referenced_object = "STA_Stanowiska";
            fk._referenced_column = "STA_ID";
            Table.AddForeignKey(fk);

            return Table;
        }
    }
}
