/*
 * Builds a new DBTable describing OPZ_OpisyZdefiniowane: text rows tied to a row of
 * SSP_StanowiskaSprzedazy and, optionally, to a row of KAT_Kategorie. CreateTable adds five
 * columns, a clustered primary key on OPZ_ID and two foreign keys, in that order, and returns the
 * table.
 */
namespace GarleVia
{
    public class T_OPZ
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="OPZ_OpisyZdefiniowane";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="OPZ_ID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="<H>";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="OPZ_SSPID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Stanowisko";
ret.AddColumn(dbColumn);

// Unlike OPZ_SSPID, no nullability is set here, so the category link is left optional at this
// level.
dbColumn=new DBColumn();
dbColumn._name="OPZ_KATID";
dbColumn._type=DBTypes.INT;
dbColumn._friendly_name="Kategoria";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="OPZ_Tekst";
dbColumn._type=DBTypes.NVARCHAR_50_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Treść opisu";
ret.AddColumn(dbColumn);

// In SQL Server, a TIMESTAMP column is a row-version value that the server sets on each write. It
// is not a date. Nullability is not set here either.
dbColumn=new DBColumn();
dbColumn._name="OPZ_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="PK_OPZ_OpisyZdefiniowane";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "OPZ_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();
// Foreign keys name this table's column and the referenced table and column as plain strings.
// Those strings must match how the referenced tables are defined, because nothing here checks
// them.
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_OPZ_OpisyZdefiniowane_KAT_Kategorie";
dbForeignKey._parent_column="OPZ_KATID";
dbForeignKey._referenced_object="KAT_Kategorie";
dbForeignKey._referenced_column="KAT_ID";
ret.AddForeignKey(dbForeignKey);

dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_OPZ_OpisyZdefiniowane_SSP_StanowiskaSprzedazy";
dbForeignKey._parent_column="OPZ_SSPID";
dbForeignKey._referenced_object="SSP_StanowiskaSprzedazy";
dbForeignKey._referenced_column="SSP_ID";
ret.AddForeignKey(dbForeignKey);


        return ret;
    }
    }
}
