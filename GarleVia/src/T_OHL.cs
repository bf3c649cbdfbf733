/*
 * Builds the DBTable for OHL_OfertyHoteloweLinijki and returns it. CreateTable adds nine columns,
 * eight of them with friendly names, then a clustered primary key on OHL_ID. It also adds two
 * foreign keys: OHL_ARTID to ART_Artykuly and OHL_OHNID to OHN_OfertyHoteloweNaglowki. Each line
 * therefore belongs to one OHN row and names one article.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_OHL
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "OHL_OfertyHoteloweLinijki";

            // Columns

            DBColumn column = new DBColumn();

            // OHL_ID has a default of 0 and is also the primary key. An insert that omits it can
            // succeed only while no other row already holds 0.
            t.AddColumn(new DBColumn()
            {
                _name = "OHL_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _column_prefix = DBColumnPrefixes.HIDE, 
                _friendly_name = " ID OHL"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OHL_OHNID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _column_prefix = DBColumnPrefixes.HIDE, 
                _friendly_name = " ID nagłówka"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OHL_ARTID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Artykuł dodawany"
            });

            // OHL_Ilosc defaults to 1 and OHL_CenaBrutto to 0, so a line that omits both gets
            // quantity 1 at price 0.
            t.AddColumn(new DBColumn()
            {
                _name = "OHL_Ilosc",
                _type = DBTypes.DECIMAL_9_3_, 
                _is_nullable = false, 
                _default_value = "((1))", 
                _friendly_name = "Ilość"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OHL_CenaBrutto",
                _type = DBTypes.DECIMAL_9_2_, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Cena brutto"
            });

            // OHL_VATNr is the only value column here left without a non-null flag.
            t.AddColumn(new DBColumn()
            {
                _name = "OHL_VATNr",
                _type = DBTypes.TINYINT, 
                _friendly_name = "Numer stawki VAT"
            });

            // OHL_CzyLiczycZaKazdyDzienPobytu is non-null but has no default, unlike
            // OHL_CzyLiczycZaKazdaOsobe below. Every insert must therefore set it explicitly.
            t.AddColumn(new DBColumn()
            {
                _name = "OHL_CzyLiczycZaKazdyDzienPobytu",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _friendly_name = "Liczyć za każdy dzień"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OHL_CzyLiczycZaKazdaOsobe",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Liczyć za każdą osobę"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "OHL_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            index = new DBIndex();
            index._name = "PK_OHL_OfertyHoteloweLinijki" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "OHL_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_OHL_OfertyHoteloweLinijki_ART_Artykuly", 
_parent_column = "OHL_ARTID", 
_referenced_object = "ART_Artykuly", 
_referenced_column = "ART_ID"
 });

// This key points OHL_OHNID at OHN_ID in OHN_OfertyHoteloweNaglowki. Its _name is only the
// identifier the constraint is created under.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_OHL_OfertyHoteloweLinijki_OHL_OfertyHoteloweLinijki", 
_parent_column = "OHL_OHNID", 
_referenced_object = "OHN_OfertyHoteloweNaglowki", 
_referenced_column = "OHN_ID"
 });



            return t;
        }
    }
}
