/*
 * Builds a new DBTable describing STZ_SrodkiTrwaleZasadyAmortyzacji, dated rows attached to a
 * header in STN_SrodkiTrwaleNaglowki. Each row holds a yearly rate, a month interval, a method
 * code and a sent flag. All eight columns are non-nullable. Besides the clustered primary key,
 * there is a composite index on header and date and one foreign key to the header.
 */
namespace GarleVia
{
    public class T_STZ
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="STZ_SrodkiTrwaleZasadyAmortyzacji";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="STZ_ID";
dbColumn._type=DBTypes.BIGINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_STNID";
dbColumn._type=DBTypes.BIGINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_Data";
dbColumn._type=DBTypes.SMALLDATETIME;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_StawkaAmortyzacjiRocznaProcent";
// DECIMAL(9,6) leaves three integer digits, so the rate can go up to 999.999999.
dbColumn._type=DBTypes.DECIMAL_9_6_;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_CoIleMiesiecyNaliczamy";
// TINYINT allows 0 to 255 months. No check constraint here excludes 0.
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_MetodaAmortyzacji";
dbColumn._type=DBTypes.TINYINT;
dbColumn._is_nullable=false;
// The default 1 is the first of the three method codes listed in the friendly name.
dbColumn._default_value="((1))";
dbColumn._friendly_name="1 - liniowa 2 - degresywana 3 - jednorazowa";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_CzyWyslane";
dbColumn._type=DBTypes.BIT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="STZ_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
// Ordering the key by header, then date, lets the rows of one header be read sorted by STZ_Data.
// The index is not unique, so two rows may share a header and a date.
dbIndex._name="IX_STZ_STNID";
dbIndex.AddField(1, "STZ_STNID", false, false);
dbIndex.AddField(2, "STZ_Data", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
dbIndex._name="PK_STZ_SrodkiTrwaleZasadyAmortyzacji";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "STZ_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_STZ_SrodkiTrwaleZasadyAmortyzacji_STN_SrodkiTrwaleNaglowki";
dbForeignKey._parent_column="STZ_STNID";
dbForeignKey._referenced_object="STN_SrodkiTrwaleNaglowki";
dbForeignKey._referenced_column="STN_ID";
ret.AddForeignKey(dbForeignKey);


        return ret;
    }
    }
}
