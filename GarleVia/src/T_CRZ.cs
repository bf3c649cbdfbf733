/*
 * Describes CRZ_CRMZalaczniki as a DBTable of nine columns, all setting _is_nullable to false. It
 * holds a BIGINT key, a link to a CRM_CRMNaglowki row, a VARBINARY payload with its file name, an
 * OPR_Operatorzy id, an add time, a text, a bit flag and a TIMESTAMP. Besides the clustered
 * primary key on CRZ_ID it declares two foreign keys and no secondary indexes.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.SqlTypes;

using TortaDor;


namespace GarleVia
{
  public class T_CRZ
    {
        public static DBTable CreateTable()
        {
            DBTable dbt = new DBTable();
            dbt._Name = "CRZ_CRMZalaczniki";
            DBColumn _column = new DBColumn();
            _column = new DBColumn(); _column._name = "CRZ_ID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "CRZ_CRMID";_column._type = DBTypes.BIGINT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // CRZ_Zalacznik and CRZ_NazwaPliku are both required, so a row cannot be stored
            // without the binary content and a file name of at most 1000 characters.
            _column = new DBColumn(); _column._name = "CRZ_Zalacznik";_column._type = DBTypes.VARBINARY;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "CRZ_NazwaPliku";_column._type = DBTypes.NVARCHAR_1000_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "CRZ_OPRID";_column._type = DBTypes.INT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // SMALLDATETIME keeps time only to the minute, so the seconds of the add time are not
            // kept.
            _column = new DBColumn(); _column._name = "CRZ_CzasDodano";_column._type = DBTypes.SMALLDATETIME;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "CRZ_Opis";_column._type = DBTypes.NVARCHAR_200_;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            // This flag sets no _default_value, so an insert has to supply it.
            _column = new DBColumn(); _column._name = "CRZ_CzyWyslane";_column._type = DBTypes.BIT;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            _column = new DBColumn(); _column._name = "CRZ_Timestamp";_column._type = DBTypes.TIMESTAMP;_column._is_nullable = false;;
            dbt.AddColumn( _column);
            DBIndex _index = new DBIndex();
            _index = new DBIndex(); _index._name = "PK_CRZ_CRMZalaczniki"; _index._is_unique = true;_index._is_primary_key = true;_index._is_clustered = true;_index._is_constraint = true;;
_index.AddField(1, "CRZ_ID", false, false);
            dbt.AddIndex( _index);
            DBCheckConstraint _check = new DBCheckConstraint();
            DBForeignKey _fk = new DBForeignKey();
            // The two foreign keys tie CRZ_CRMID to CRM_ID and CRZ_OPRID to OPR_ID;
            // CRM_CRMNaglowki and OPR_Operatorzy must already exist with those columns before
            // these constraints can be created.
            _fk = new DBForeignKey(); _fk._name = "FK_CRZ_CRMZalaczniki_CRM_CRMNaglowki"; _fk._parent_column = "CRZ_CRMID"; _fk._referenced_object = "CRM_CRMNaglowki"; _fk._referenced_column = "CRM_ID";
            dbt.AddForeignKey( _fk);
            _fk = new DBForeignKey(); _fk._name = "FK_CRZ_CRMZalaczniki_OPR_Operatorzy"; _fk._parent_column = "CRZ_OPRID"; _fk._referenced_object = "OPR_Operatorzy"; _fk._referenced_column = "OPR_ID";
            dbt.AddForeignKey( _fk);
            return dbt;
        }
     }
}
