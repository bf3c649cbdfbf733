
/*
 * Builds a DBTable description of AXR_ArtXRoz, which links an ART_Artykuly row to a
 * ROZ_RodzajeZasobow row together with a standard quantity and a paid flag. The static CreateTable
 * fills a new object on each call: the name, six columns, a primary key index and two foreign
 * keys, which it then returns. Unlike the AXA pair table, it adds no unique index over the two
 * reference columns and no check constraint. As a result, nothing in this description stops the
 * same article and resource pair from appearing in several rows.
 */
namespace GarleVia
{
    public class T_AXR
    {        
        public static DBTable CreateTable()
        {
            DBTable _table_info = new DBTable();

            _table_info._Name = "AXR_ArtXRoz";

            DBColumn _dbcolumn = new DBColumn();
           
            {
                // A new DBColumn per block keeps flags set on one column, such as _is_nullable or
                // _column_prefix, from carrying over into the next.
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXR_ID";
                _dbcolumn._type = DBTypes.INT;
                _dbcolumn._is_nullable = false;
                _dbcolumn._column_prefix = DBColumnPrefixes.HIDE;
                _dbcolumn._friendly_name = " ID";

                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXR_ARTID";
                _dbcolumn._type = DBTypes.INT;
                _dbcolumn._is_nullable = false;
                _dbcolumn._friendly_name = "Artykuł przypisany";

                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXR_ROZID";
                // AXR_ROZID is the parent column of the second foreign key below, so its value
                // must match an existing ROZ_RodzajeZasobow.ROZ_ID.
                _dbcolumn._type = DBTypes.INT;
                _dbcolumn._is_nullable = false;
                _dbcolumn._friendly_name = "Zasób";

                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXR_Ilosc";
                // The quantity and the paid flag are both non-nullable and have no _default_value,
                // so every insert must supply them explicitly.
                _dbcolumn._type = DBTypes.DECIMAL_9_3_;
                _dbcolumn._is_nullable = false;
                _dbcolumn._friendly_name = "Ilość standardowa";

                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXR_CzyPlatny";
                _dbcolumn._type = DBTypes.BIT;
                _dbcolumn._is_nullable = false;
                _dbcolumn._friendly_name = "Czy płatny";

                _table_info.AddColumn(_dbcolumn);
            }

            {
                _dbcolumn = new DBColumn();
                _dbcolumn._name = "AXR_Timestamp";
                _dbcolumn._type = DBTypes.TIMESTAMP;
                _dbcolumn._is_nullable = false;
               
                _table_info.AddColumn(_dbcolumn);
            }
         

            DBIndex _dbindex = new DBIndex();
            {
                // This is the only index: AXR_ID as the clustered primary key. Unlike AXA_ID, it
                // has no check constraint requiring a positive value.
                _dbindex = new DBIndex();
                _dbindex._name = "PK_AXR_ArtXRoz";
                _dbindex._is_unique = true;
                _dbindex._is_primary_key = true;
                _dbindex._is_clustered = true;
                _dbindex._is_constraint = true;
                _dbindex.AddField(1, "AXR_ID", false, false);

                _table_info.AddIndex(_dbindex);
            }

            DBCheckConstraint _checkConstraint = new DBCheckConstraint();
           
            DBForeignKey _dbForeignKey = new DBForeignKey();
            {
                _dbForeignKey = new DBForeignKey();
                // AXR_ARTID must match an existing ART_Artykuly.ART_ID. The next block binds
                // AXR_ROZID to ROZ_RodzajeZasobow.ROZ_ID in the same way.
                _dbForeignKey._name = "FK_AXR_ArtXRoz_ART_Artykuly";
                _dbForeignKey._parent_column = "AXR_ARTID";
                _dbForeignKey._referenced_object = "ART_Artykuly";
                _dbForeignKey._referenced_column = "ART_ID";

                _table_info.AddForeignKey(_dbForeignKey);
            }

            {
                _dbForeignKey = new DBForeignKey();
                _dbForeignKey._name = "FK_AXR_ArtXRoz_ROZ_RodzajeZasobow";
                _dbForeignKey._parent_column = "AXR_ROZID";
                _dbForeignKey._referenced_object = "ROZ_RodzajeZasobow";
                _dbForeignKey._referenced_column = "ROZ_ID";

                _table_info.AddForeignKey(_dbForeignKey); 
            }
           
            return _table_info;
        }       
    }
}
