/*
 * Builds a new DBTable describing PXP_PpnXPpn. Each row pairs a PXP_PPNIDNadrzedny row with a
 * PXP_PPNIDPodrzedny row, both in PPN_ProcesyProdukcyjneNaglowki, and stores a quantity and a sent
 * flag. All six columns are non-nullable. The table gets four indexes and two foreign keys, and
 * both keys reference the same table.
 */
namespace GarleVia
{
    public class T_PXP
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="PXP_PpnXPpn";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="PXP_ID";
dbColumn._type=DBTypes.BIGINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PXP_PPNIDNadrzedny";
dbColumn._type=DBTypes.BIGINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PXP_PPNIDPodrzedny";
dbColumn._type=DBTypes.BIGINT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PXP_Ilosc";
// DECIMAL(19,9) keeps nine fractional digits, which leaves ten digits for the integer part.
dbColumn._type=DBTypes.DECIMAL_19_9_;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PXP_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="PXP_CzyWyslane";
dbColumn._type=DBTypes.BIT;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="IX_PXP_Podrzedny";
// A fill factor of 75 leaves about a quarter of each leaf page free when the index is built.
dbIndex._index_fill_factor=75;
dbIndex.AddField(1, "PXP_PPNIDPodrzedny", false, false);

ret.AddIndex(dbIndex);

// This index has the same single key column as IX_PXP_Podrzedny and differs only in its name and
// in fill factor 70.
dbIndex=new DBIndex();
dbIndex._name="IX_PXP_PPNIDPodrzedny";
dbIndex._index_fill_factor=70;
dbIndex.AddField(1, "PXP_PPNIDPodrzedny", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
// The unique composite index allows each pair only once. For example, parent 5 with child 7 can
// appear in a single row, while parent 5 with child 8 is a separate, allowed row.
dbIndex._name="IX_PXP_UNIKALNY";
dbIndex._is_unique=true;
dbIndex._index_fill_factor=75;
dbIndex.AddField(1, "PXP_PPNIDNadrzedny", false, false);
dbIndex.AddField(2, "PXP_PPNIDPodrzedny", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
dbIndex._name="PK_PXP_PpnXPpn";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "PXP_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_PXP_PpnXPpn_PPN_ProcesyProdukcyjneNaglowki";
dbForeignKey._parent_column="PXP_PPNIDNadrzedny";
dbForeignKey._referenced_object="PPN_ProcesyProdukcyjneNaglowki";
dbForeignKey._referenced_column="PPN_ID";
ret.AddForeignKey(dbForeignKey);

// Both foreign keys point to PPN_ID, so each end of the pair must be an existing row. The trailing
// 1 keeps the two constraint names distinct.
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_PXP_PpnXPpn_PPN_ProcesyProdukcyjneNaglowki1";
dbForeignKey._parent_column="PXP_PPNIDPodrzedny";
dbForeignKey._referenced_object="PPN_ProcesyProdukcyjneNaglowki";
dbForeignKey._referenced_column="PPN_ID";
ret.AddForeignKey(dbForeignKey);


        return ret;
    }
    }
}
