/*
 * Builds and returns the description of a link table whose rows pair a ZXP_ZGZID value with a
 * ZXP_OPRID value and carry one edit flag. Each call to the static CreateTable creates a new
 * DBTable. The method adds five columns, three indexes and two foreign keys in that order,
 * configuring each object before adding it.
 */
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_ZXP
     {
    

        public static DBTable CreateTable()
        {

            DBTable oTab = new DBTable();
            oTab._Name = "ZXP_ZgzXOpr";
           

              DBColumn oColumn = new DBColumn();
            oColumn = new DBColumn();
            // ZXP_ID is the clustered primary key of the table. It is the only column covered by a
            // unique index.
            oColumn._name = "ZXP_ID";
            oColumn._type = DBTypes.INT;
            oColumn._is_nullable = false;
            oColumn._friendly_name = "Indeks";
            oColumn._description = "Indeks w tabeli powiązań operatorów z grupami żywienia";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            // Each of the two link columns has its own non-unique index and its own foreign key.
            // Lookups can therefore start from either side of the pair, and both ids must exist in
            // their referenced tables.
            oColumn._name = "ZXP_ZGZID";
            oColumn._type = DBTypes.INT;
            oColumn._is_nullable = false;
            oColumn._friendly_name = "Grupa żywionych";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            oColumn._name = "ZXP_OPRID";
            oColumn._type = DBTypes.INT;
            oColumn._is_nullable = false;
            oColumn._friendly_name = "Operator";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            oColumn._name = "ZXP_CzyMaPrawoEdycji";
            oColumn._type = DBTypes.BIT;
            oColumn._is_nullable = false;
            // The "((0))" default means a row inserted without this flag stores 0.
            oColumn._default_value = "((0))";
            oColumn._friendly_name = "Czy może edytować?";
            oTab.AddColumn(oColumn);

            oColumn = new DBColumn();
            oColumn._name = "ZXP_Timestamp";
            // SQL Server TIMESTAMP is rowversion. The server changes it on every write to the row,
            // and it is not part of the key.
            oColumn._type = DBTypes.TIMESTAMP;
            oColumn._is_nullable = false;
            oTab.AddColumn(oColumn);

            

			DBIndex oIndex = new DBIndex();
            oIndex = new DBIndex();
            oIndex._name = "IX_ZXP_OPRID";
            // Both secondary indexes cover a single column and are non-unique, so several rows may
            // share the same ZXP_OPRID or the same ZXP_ZGZID.
            oIndex.AddField(1, "ZXP_OPRID", false, false);
            oTab.AddIndex(oIndex);
            oIndex = new DBIndex();
            oIndex._name = "IX_ZXP_ZGZID";
            oIndex.AddField(1, "ZXP_ZGZID", false, false);
            oTab.AddIndex(oIndex);
            oIndex = new DBIndex();
            // The unique, clustered primary-key constraint on ZXP_ID orders the rows physically by
            // that id.
            oIndex._name = "PK_ZXP_ZgzXOpr";
            oIndex._is_unique = true;
            oIndex._is_primary_key = true;
            oIndex._is_clustered = true;
            oIndex._is_constraint = true;
            oIndex.AddField(1, "ZXP_ID", false, false);
            oTab.AddIndex(oIndex);
			
			
			

            DBCheckConstraint oCheck = new DBCheckConstraint();
            
	   



		 


          

            DBForeignKey oFK = new DBForeignKey();
            oFK = new DBForeignKey();
            // Every ZXP_OPRID must match an OPR_ID in OPR_Operatorzy, otherwise the database
            // rejects the insert or update.
            oFK._name = "FK_CD_ZXP_ZgzXOpr_OPR_Operatorzy";
            oFK._parent_column = "ZXP_OPRID";
            oFK._referenced_object = "OPR_Operatorzy";
            oFK._referenced_column = "OPR_ID";
            oTab.AddForeignKey(oFK);
            oFK = new DBForeignKey();
            // Every ZXP_ZGZID must likewise exist as ZGZ_ID in ZGZ_ZywienieGrupyZywieniowe.
            oFK._name = "FK_CD_ZXP_ZgzXOpr_ZGZ_ZywienieGrupyZywieniowe";
            oFK._parent_column = "ZXP_ZGZID";
            oFK._referenced_object = "ZGZ_ZywienieGrupyZywieniowe";
            oFK._referenced_column = "ZGZ_ID";
            oTab.AddForeignKey(oFK);


            return oTab;
		}

	}
}
