/*
 * Builds an in-memory definition of the RPN_RozliczenieProdukcjiNaglowki table and returns it from
 * one static factory method. The method fills a single DBTable in a fixed sequence: ten columns, a
 * clustered primary key, a unique two-column index, and three foreign keys. Each foreign key names
 * another table only by string. Nothing is kept between calls, and every call returns a new
 * DBTable.
 */
namespace GarleVia
{
    public class T_RPN
    {
        /// <summary>
        /// Creates the DBTable with new on each call, so callers never share a result with another
        /// caller.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable(); 
            table._Name = "RPN_RozliczenieProdukcjiNaglowki";
            
            #region Columns definition
            DBColumn col;
            
            col = new DBColumn();
            col._name = "RPN_ID";
            col._type = DBTypes.BIGINT;
            col._is_nullable = false;
            table.AddColumn(col);
            
            col = new DBColumn();
            col._name = "RPN_SSGID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);
            
            col = new DBColumn();
            col._name = "RPN_MAGID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);
            
            col = new DBColumn();
            // No _is_nullable assignment is made here, so this column keeps whatever nullability
            // DBColumn starts with. It is the source column of the foreign key to
            // DSN_DokumentySprzedazyNaglowki below.
            col._name = "RPN_DSNID";
            col._type = DBTypes.BIGINT;

            table.AddColumn(col);
            
            col = new DBColumn();
            col._name = "RPN_Data";
            col._type = DBTypes.SMALLDATETIME;
            col._is_nullable = false;
            table.AddColumn(col);
            
            col = new DBColumn();
            col._name = "RPN_Opis";
            col._type = DBTypes.NVARCHAR_1000_;
            table.AddColumn(col);
            
            col = new DBColumn();
            col._name = "RPN_OPRID";
            col._type = DBTypes.INT;
            col._is_nullable = false;
            table.AddColumn(col);
            
            col = new DBColumn();
            // Like RPN_DSNID, this column leaves nullability at the DBColumn default instead of
            // forcing it to false.
            col._name = "RPN_DataRozliczenia";
            col._type = DBTypes.SMALLDATETIME;

            table.AddColumn(col);

            col = new DBColumn();
            // Declared non-nullable with the TIMESTAMP type. In SQL Server such a column is filled
            // in by the server, so insert code does not supply it.
            col._name = "RPN_Timestamp";
            col._type = DBTypes.TIMESTAMP;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "RPN_CzyWyslane";
            col._type = DBTypes.BIT;
            col._is_nullable = false;
            table.AddColumn(col);
            #endregion
            
            #region Indexes definitions
            DBIndex idx;
            
            idx = new DBIndex();
            idx._name = "PK_RPN_RozliczenieProdukcjiNaglowki";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            // The first argument is the column's position within the key, starting at 1, as the
            // two-column index below shows.
            idx.AddField(1, "RPN_ID", false, false);
            table.AddIndex(idx);

			idx = new DBIndex();
			// Unique over the pair RPN_SSGID and RPN_Data. A second row with RPN_SSGID 4 and the
			// same RPN_Data as an existing RPN_SSGID 4 row breaks it, while the same date under
			// RPN_SSGID 5 is allowed. SMALLDATETIME keeps minutes, so only exactly equal RPN_Data
			// values collide.
			idx._name = "RPM_JednoRozliczenieDziennie";
			idx._is_unique = true;
			idx.AddField(1, "RPN_SSGID", false, false);
			idx.AddField(2, "RPN_Data", false, false);

			table.AddIndex(idx); 

            #endregion
            
            #region Check constraint definitions
            DBCheckConstraint ck;
            #endregion
            
            #region Foreign key constraint definitions
            DBForeignKey fk;

            // The child column is given here, and the referenced table and key column are given as
            // strings. Those exact names must exist when the schema is applied, or creating the
            // constraint fails.
            fk = new DBForeignKey();
            fk._name = "FK_RPN_RozliczenieProdukcjiNaglowki_DSN_DokumentySprzedazyNaglowki";
            fk._parent_column = "RPN_DSNID";
            fk._referenced_object = "DSN_DokumentySprzedazyNaglowki";
            fk._referenced_column = "DSN_ID";
            table.AddForeignKey(fk);
            
            fk = new DBForeignKey();
            fk._name = "FK_RPN_RozliczenieProdukcjiNaglowki_MAG_Magazyny";
            fk._parent_column = "RPN_MAGID";
            fk._referenced_object = "MAG_Magazyny";
            fk._referenced_column = "MAG_ID";
            table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_RPN_RozliczenieProdukcjiNaglowki_OPR_Operatorzy";
            fk._parent_column = "RPN_OPRID";
            fk._referenced_object = "OPR_Operatorzy";
            fk._referenced_column = "OPR_ID";
            table.AddForeignKey(fk);
            #endregion

                return table;
        }
    }
}
