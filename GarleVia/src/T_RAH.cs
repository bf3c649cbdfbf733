/*
 * Builds a new DBTable describing RAH_RabatyHotelowe, price-change rules tied to one row of
 * ART_Artykuly. According to the friendly names, each rule holds quantity, days-before-booking and
 * occupancy thresholds, a percentage and an amount, a validity range, and flags. Every column is
 * non-nullable. Every column except RAH_ID, RAH_Nazwa, RAH_ARTID and RAH_Timestamp carries a
 * default, so an insert needs only the first three. Besides the clustered primary key there is one
 * index and one foreign key, both on RAH_ARTID.
 */
namespace GarleVia
{
    public class T_RAH
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="RAH_RabatyHotelowe";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="RAH_ID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name=" ID";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_Nazwa";
dbColumn._type=DBTypes.NVARCHAR_50_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Nazwa rabatu";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_ARTID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Artykuł sprzedawany";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_Ilosc";
// DECIMAL(9,3) allows six integer and three fractional digits, for example 123456.789. The default
// 0 means any quantity above zero meets the "greater than" threshold in the friendly name.
dbColumn._type=DBTypes.DECIMAL_9_3_;
dbColumn._is_nullable=false;
dbColumn._default_value="((0))";
dbColumn._friendly_name="Ilość sprzedana większa od";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_IloscDniDoRezerwacji";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._default_value="((0))";
dbColumn._friendly_name="Ilość dni do rezerwacji większa niż";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_ProcentOblozenia";
// DECIMAL(9,4) reaches 99999.9999, which covers a percentage with four decimals. The column is
// hidden but still defaulted to 0.
dbColumn._type=DBTypes.DECIMAL_9_4_;
dbColumn._is_nullable=false;
dbColumn._default_value="((0))";
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="Procent obłożenia hotelu mniejszy niż";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_ProcentRabatu";
dbColumn._type=DBTypes.DECIMAL_9_4_;
dbColumn._is_nullable=false;
dbColumn._default_value="((0))";
// NEGATIVE_VALUE marks a column where the friendly name says the sign carries meaning: -10 is a
// discount and 10 is a surcharge.
dbColumn._column_prefix=DBColumnPrefixes.NEGATIVE_VALUE;
dbColumn._friendly_name="Procent rabatu (znak -) lub narzutu";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_DataOd";
dbColumn._type=DBTypes.SMALLDATETIME;
dbColumn._is_nullable=false;
// The default is written as an unambiguous date literal (yyyymmdd), so SQL Server reads it as a
// calendar date. The same applies to RAH_DataDo.
dbColumn._default_value="('20150101')";
dbColumn._friendly_name="Obowiązuje od dnia";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_DataDo";
dbColumn._type=DBTypes.SMALLDATETIME;
dbColumn._is_nullable=false;
dbColumn._default_value="('20491231')";
dbColumn._friendly_name="Obowiązuje do dnia";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_CzyZablokowany";
dbColumn._type=DBTypes.BIT;
dbColumn._is_nullable=false;
// With the default 0, a new rule starts out not blocked.
dbColumn._default_value="((0))";
dbColumn._friendly_name="Czy zablokowany ?";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_KwotaZmianyCeny";
// DECIMAL(9,2) holds amounts up to 9999999.99. According to its friendly name, a minus sign lowers
// the price.
dbColumn._type=DBTypes.DECIMAL_9_2_;
dbColumn._is_nullable=false;
dbColumn._default_value="((0))";
dbColumn._column_prefix=DBColumnPrefixes.NEGATIVE_VALUE;
dbColumn._friendly_name="Kwota zmiany ceny (znak - obniża cenę)";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_CzyLiczycTylkoPrzekroczone";
dbColumn._type=DBTypes.BIT;
dbColumn._is_nullable=false;
dbColumn._default_value="((0))";
dbColumn._friendly_name="Czy liczyć tylko po przekroczeniu ilości ?";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="RAH_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name=" Timestamp";
ret.AddColumn(dbColumn);







DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
// This non-unique index on the article column lets several rules share one article and lets
// lookups by article avoid a full scan.
dbIndex._name="IX_RAH_ARTID";
dbIndex.AddField(1, "RAH_ARTID", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
dbIndex._name="PK_RAH_RabatyHotelowe";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "RAH_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_RAH_RabatyHotelowe_ART_Artykuly";
dbForeignKey._parent_column="RAH_ARTID";
dbForeignKey._referenced_object="ART_Artykuly";
dbForeignKey._referenced_column="ART_ID";
ret.AddForeignKey(dbForeignKey);


        return ret;
    }
    }
}
