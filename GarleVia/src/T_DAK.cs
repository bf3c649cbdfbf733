/*
 * Builds, in CreateTable, a new DBTable description of DAK_DatyKalkulacji: ten columns keyed by a
 * BIGINT DAK_ID, six indexes, and foreign keys to ART_Artykuly and MAG_Magazyny. The unique index
 * on DAK_MAGID, DAK_ARTID and DAK_CzyDostawa is the rule that shapes the data. It allows only one
 * row per warehouse and article for each DAK_CzyDostawa value. No state is kept between calls.
 */
namespace GarleVia
{
    using TortaDor;
    
    
    /// <summary>
    /// Class that defines jobs for table DAK_DatyKalkulacji
    /// Table DAK_DatyKalkulacji - Ostatnie dostawy towarów oraz daty najkrótszych terminów ważności
    /// </summary>
    public class T_DAK
    {
        /// <summary> 
        /// Static class method that defines columns, indexes and foreign keys.
        /// Should return DBTable object.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable Table = new DBTable();
            Table._Name = "DAK_DatyKalkulacji";

            DBColumn col = new DBColumn(); 

            // columns  
            col = new DBColumn();
            col._name = "DAK_ID";
            col._type = DBTypes.BIGINT; 
            col._is_nullable = false;
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_MAGID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_ARTID";
            col._type = DBTypes.INT; 
            col._is_nullable = false;
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_DataMax";
            col._type = DBTypes.SMALLDATETIME; 
            col._is_nullable = false;
            Table.AddColumn(col);    

            col = new DBColumn();
            // DAK_DMPID and DAK_PTMID are nullable BIGINT columns, and unlike DAK_MAGID and
            // DAK_ARTID they get no foreign key below. The database matches neither against a
            // parent row; each only gets its own index.
            col._name = "DAK_DMPID";
            col._type = DBTypes.BIGINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_PTMID";
            col._type = DBTypes.BIGINT; 
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_Cena";
            col._type = DBTypes.DECIMAL_19_9_; 
            col._is_nullable = false;
            // Defaults are given as SQL expression strings. A row inserted without a price stores
            // 0, and because the column is non-nullable an explicit null is refused.
            col._default_value = "((0))";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_CzyDostawa";
            // Because this column is part of the unique index, it splits rows. For example,
            // warehouse 5 and article 10 can hold one row with DAK_CzyDostawa 1 and one with 0,
            // but never two rows with 1.
            col._type = DBTypes.TINYINT; 
            col._is_nullable = false;
            col._default_value = "((1))";
            col._friendly_name = "Flaga określający czy to rzeczywista dostawa - uzyto tinyint ponieważ Bit nie nadaje się do indeksu";
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_CzyWyslane";
            col._type = DBTypes.BIT; 
            col._is_nullable = false;
            Table.AddColumn(col);    

            col = new DBColumn();
            col._name = "DAK_Timestamp";
            col._type = DBTypes.TIMESTAMP; 
            Table.AddColumn(col);    


            // indexes
            DBIndex idx = new DBIndex();

            idx = new DBIndex();
            idx._name = "DAK_IndexDodatkowy";
            idx._is_unique = true;
            idx._index_fill_factor = 70;
            // The key order puts DAK_MAGID first, so this index serves searches by warehouse, or
            // by warehouse and article. Searches by article alone rely on IX_DAK_ARTID below,
            // since they cannot seek on a key that starts with DAK_MAGID.
            idx.AddField(1, "DAK_MAGID", false, false);
            idx.AddField(2, "DAK_ARTID", false, false);
            idx.AddField(3, "DAK_CzyDostawa", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DAK_ARTID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DAK_ARTID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DAK_DMPID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DAK_DMPID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DAK_MAGID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DAK_MAGID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            idx._name = "IX_DAK_PTMID";
            idx._index_fill_factor = 75;
            idx.AddField(1, "DAK_PTMID", false, false);
            Table.AddIndex(idx);

            idx = new DBIndex();
            // The primary key on the surrogate DAK_ID is the clustered index. The unique warehouse
            // and article index above is not marked clustered and stays a separate structure.
            idx._name = "PK_DAK_DatyKalkulacji";
            idx._is_unique = true;
            idx._is_primary_key = true;
            idx._is_clustered = true;
            idx._is_constraint = true;
            idx.AddField(1, "DAK_ID", false, false);
            Table.AddIndex(idx);


            DBCheckConstraint check = new DBCheckConstraint();

            // foreign keys
            DBForeignKey fk = new DBForeignKey(); 

            // Only DAK_ARTID and DAK_MAGID are bound to parent tables. A row's article and
            // warehouse must exist in ART_Artykuly and MAG_Magazyny.
            fk = new DBForeignKey();
            fk._name = "FK_CD_DAK_DatyKalkulacji_ART_Artykuly";
            fk._parent_column = "DAK_ARTID";
            fk._referenced_object = "ART_Artykuly";
            fk._referenced_column = "ART_ID";
            Table.AddForeignKey(fk);

            fk = new DBForeignKey();
            fk._name = "FK_CD_DAK_DatyKalkulacji_MAG_Magazyny";
            fk._parent_column = "DAK_MAGID";
            fk._referenced_object = "MAG_Magazyny";
            fk._referenced_column = "MAG_ID";
            Table.AddForeignKey(fk);

            return Table;
        }
    }
}
