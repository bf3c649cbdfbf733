/*
 * Builds a new DBTable describing SXM_SspXMag. Each row links one row of SSP_StanowiskaSprzedazy
 * and one of KRM_KierunkiRozchodowMagazynowych to a row of MAG_Magazyny. All five columns are
 * non-nullable. Each of the three reference columns gets its own non-unique index and its own
 * foreign key, and the primary key is clustered on SXM_ID.
 */
namespace GarleVia
{
    public class T_SXM
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="SXM_SspXMag";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="SXM_ID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="Indeks";
dbColumn._description="Identyfikator powiązania kasy z magazynem.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="SXM_SSPID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Stanowisko sprzedaży";
dbColumn._description="Identyfikator stanowiska sprzedaży dla którego wykonuje się powiązanie. ";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="SXM_KRMID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Kierunek";
dbColumn._description="Identyfikator kierunku rozchodów magazynowych dla którego wykonuje się powiązanie stanowiska sprzedaży z magazynem.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="SXM_MAGID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Magazyn";
dbColumn._description="Identyfikator magazynu.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="SXM_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="IX_SSM_KRMID";
dbIndex.AddField(1, "SXM_KRMID", false, false);

ret.AddIndex(dbIndex);

// None of the three indexes is unique, and no index covers station and direction together. As a
// result, the table itself allows several warehouses for the same station and direction pair.
dbIndex=new DBIndex();
dbIndex._name="IX_SSP_SSPID";
dbIndex.AddField(1, "SXM_SSPID", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
dbIndex._name="IX_SXM_MAGID";
dbIndex.AddField(1, "SXM_MAGID", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
dbIndex._name="PK_SXM_SspXMag";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "SXM_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();


DBForeignKey dbForeignKey=new DBForeignKey();
// Each foreign key requires its id to exist in the referenced table, so those rows must exist
// before a link row referring to them is inserted.
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_CD_SXM_SspXMag_KRM_KierunkiRozchodowMagazynowych";
dbForeignKey._parent_column="SXM_KRMID";
dbForeignKey._referenced_object="KRM_KierunkiRozchodowMagazynowych";
dbForeignKey._referenced_column="KRM_ID";
ret.AddForeignKey(dbForeignKey);

dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_CD_SXM_SspXMag_MAG_Magazyny";
dbForeignKey._parent_column="SXM_MAGID";
dbForeignKey._referenced_object="MAG_Magazyny";
dbForeignKey._referenced_column="MAG_ID";
ret.AddForeignKey(dbForeignKey);

dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_CD_SXM_SspXMag_SSP_StanowiskaSprzedazy";
dbForeignKey._parent_column="SXM_SSPID";
dbForeignKey._referenced_object="SSP_StanowiskaSprzedazy";
dbForeignKey._referenced_column="SSP_ID";
ret.AddForeignKey(dbForeignKey);


        return ret;
    }
    }
}
