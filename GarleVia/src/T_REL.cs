/*
 * Builds a new DBTable describing REL_RecepturyLinijki, the lines of a recipe. Each row links a
 * REN_RecepturyNaglowki header to an ART_Artykuly article with a quantity. A row may also point to
 * another line of this same table that it substitutes for. CreateTable adds six columns, three
 * indexes, a check constraint keeping REL_ID above zero, and three foreign keys, one of them
 * self-referencing.
 */
namespace GarleVia
{
    public class T_REL
    {
        public static DBTable CreateTable()
    {
        DBTable ret = new DBTable();
        ret._Name="REL_RecepturyLinijki";

        
DBColumn dbColumn=new DBColumn();
dbColumn=new DBColumn();
dbColumn._name="REL_ID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._column_prefix=DBColumnPrefixes.HIDE;
dbColumn._friendly_name="Indeks";
dbColumn._description="Identyfikator linijki (składnika) receptury.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="REL_RENID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Receptura";
dbColumn._description="Identyfikator receptury, której skladnikiem jest dana linijka.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="REL_ARTID";
dbColumn._type=DBTypes.INT;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Towar";
dbColumn._description="Identyfikator towaru - składnika receptury.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="REL_IloscJMZ";
// DECIMAL(19,6) keeps six fractional digits. According to the description, the quantity is for the
// number of portions stated in the recipe header.
dbColumn._type=DBTypes.DECIMAL_19_6_;
dbColumn._is_nullable=false;
dbColumn._friendly_name="Ilość JMZ";
dbColumn._description="Ilość jednostek miary zawartości danego towaru w recepturze na ilość porcji opisanej w nagłówku";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
// Unlike the other reference columns, no nullability is set here. When filled, it holds the REL_ID
// of the line this line substitutes for.
dbColumn._name="REL_RELIDPodstawowej";
dbColumn._type=DBTypes.INT;
dbColumn._friendly_name="Do linijki";
dbColumn._description=" Wskazanie dla której linijki receptury obecna linijka receptury jest zamiennikiem.";
ret.AddColumn(dbColumn);

dbColumn=new DBColumn();
dbColumn._name="REL_Timestamp";
dbColumn._type=DBTypes.TIMESTAMP;
dbColumn._is_nullable=false;
ret.AddColumn(dbColumn);






DBIndex dbIndex=new DBIndex();
dbIndex=new DBIndex();
dbIndex._name="IX_REL_RENID";
dbIndex.AddField(1, "REL_RENID", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
// Indexing REL_Timestamp allows range lookups by row-version value without scanning the table.
dbIndex._name="IX_REL_TIMESTAMP";
dbIndex.AddField(1, "REL_Timestamp", false, false);

ret.AddIndex(dbIndex);

dbIndex=new DBIndex();
dbIndex._name="PK_REL_RecepturyLinijki";
dbIndex._is_unique=true;
dbIndex._is_primary_key=true;
dbIndex._is_clustered=true;
dbIndex._is_constraint=true;
dbIndex.AddField(1, "REL_ID", false, false);

ret.AddIndex(dbIndex);




DBCheckConstraint dbCheckConstraint=new DBCheckConstraint();

dbCheckConstraint=new DBCheckConstraint();
dbCheckConstraint._name="CK_REL_IDwiekszeOdZera";
// The server evaluates this SQL text on every insert and update. For example, REL_ID 1 passes,
// while 0 or -3 is rejected.
dbCheckConstraint._text="([REL_ID]>(0))";

ret.AddCheckConstraint(dbCheckConstraint);

DBForeignKey dbForeignKey=new DBForeignKey();
dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_CD_REL_RecepturyLinijki_REN_RecepturyNaglowki";
dbForeignKey._parent_column="REL_RENID";
dbForeignKey._referenced_object="REN_RecepturyNaglowki";
dbForeignKey._referenced_column="REN_ID";
ret.AddForeignKey(dbForeignKey);

dbForeignKey=new DBForeignKey();
dbForeignKey._name="FK_REL_REcepturyLinijki_ART_Artykuly";
dbForeignKey._parent_column="REL_ARTID";
dbForeignKey._referenced_object="ART_Artykuly";
dbForeignKey._referenced_column="ART_ID";
ret.AddForeignKey(dbForeignKey);

dbForeignKey=new DBForeignKey();
// The substituted line must be an existing REL_ID in this table. Nothing here requires it to
// belong to the same REL_RENID recipe.
dbForeignKey._name="FK_REL_RecepturyLinijki_REL_RecepturyLinijki1";
dbForeignKey._parent_column="REL_RELIDPodstawowej";
dbForeignKey._referenced_object="REL_RecepturyLinijki";
dbForeignKey._referenced_column="REL_ID";
ret.AddForeignKey(dbForeignKey);


        return ret;
    }
    }
}
