/*
 * Produces the DBTable description of KXO_KnfXOpr and returns it. CreateTable adds ten columns;
 * each of the first nine carries a friendly name and a description. It then adds a clustered
 * primary key on KXO_ID and six foreign keys. KXO_KNFID is required and points at
 * KNF_Konfiguracja. KXO_OPRID, KXO_LOKID, KXO_SSGID, KXO_SSPID and KXO_STAID carry no non-null
 * flag, and each of them references its own table.
 */
using System.Windows.Forms;


namespace GarleVia
{
    public class T_KXO
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KXO_KnfXOpr";

            // Columns

            DBColumn column = new DBColumn();

            // KXO_ID is marked with DBColumnPrefixes.HIDE, as the ID columns of MAG_Magazyny,
            // MXM_MenXMlf and OXK_OpgXKat are. It has no identity flag.
            t.AddColumn(new DBColumn()
            {
                _name = "KXO_ID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _column_prefix = DBColumnPrefixes.HIDE, 
                _friendly_name = "Indeks", 
                _description = "Indeks w tabeli nadpisan parametrow konfiguracji"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KXO_KNFID",
                _type = DBTypes.INT, 
                _is_nullable = false, 
                _friendly_name = "Parametr", 
                _description = "Parametr konfiguracji"
            });

            // KXO_OPRID, like the four ID columns after it, has no non-null flag, so each of them
            // falls back on DBColumn's default nullability. Its foreign key to OPR_Operatorzy is
            // added below.
            t.AddColumn(new DBColumn()
            {
                _name = "KXO_OPRID",
                _type = DBTypes.INT, 
                _friendly_name = "Operator", 
                _description = "Operator dla którego wprowadzona jest wartość parametru konfiguracji (nadrzędny wobec innych przypisań)"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KXO_LOKID",
                _type = DBTypes.INT, 
                _friendly_name = "Lokal", 
                _description = "Lokal dla którego wprowadzona jest wartość parametru konfiguracji"
            });

            // Unlike the other INT ID columns, this one is SMALLINT. A SQL Server foreign key
            // needs the same type as SSG_ID, so change both together.
            t.AddColumn(new DBColumn()
            {
                _name = "KXO_SSGID",
                _type = DBTypes.SMALLINT, 
                _friendly_name = "Grupa", 
                _description = "Grupa stanowisk sprzedaży dla której wprowadzona jest wartość parametru konfiguracji"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KXO_SSPID",
                _type = DBTypes.INT, 
                _friendly_name = "Stanowisko sprzedaży", 
                _description = "Stanowisko sprzedaży dla której wprowadzona jest wartość parametru konfiguracji"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KXO_STAID",
                _type = DBTypes.INT, 
                _friendly_name = "Stanowisko", 
                _description = "Stanowisko komputerowe dla którego wprowadzona jest wartość parametru konfiguracji"
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KXO_Wartosc",
                _type = DBTypes.NVARCHAR_1000_, 
                _friendly_name = "Wartość", 
                _description = "Wartość parametru"
            });

            // KXO_CzyZablokowany defaults to 0, so a new row starts with the flag cleared unless
            // the insert sets it.
            t.AddColumn(new DBColumn()
            {
                _name = "KXO_CzyZablokowany",
                _type = DBTypes.BIT, 
                _is_nullable = false, 
                _default_value = "((0))", 
                _friendly_name = "Zablokowany", 
                _description = "Wartość zablokowana, nie jest brana pod uwagę."
            });

            t.AddColumn(new DBColumn()
            {
                _name = "KXO_Timestamp",
                _type = DBTypes.TIMESTAMP, 
                _is_nullable = false
            });

            // Indexes
            DBIndex index = new DBIndex();


            
            index = new DBIndex();
            index._name = "PK_KXO_KnfXOpr" ;
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KXO_ID", false, false ) ;
            t.AddIndex(index);
            
            // Check Constraints
            DBCheckConstraint check = new DBCheckConstraint();
            
            

            // Dependent Foreign Keys
        DBForeignKey foreignKey = new DBForeignKey();
// Each foreign key ties one KXO column to the ID of another table. The referenced table and column
// must exist before the key can be created. Each _name must be unique within the schema.
t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_KXO_KnfXOpr_KNF_Konfiguracja", 
_parent_column = "KXO_KNFID", 
_referenced_object = "KNF_Konfiguracja", 
_referenced_column = "KNF_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_KXO_KnfXOpr_LOK_Lokale", 
_parent_column = "KXO_LOKID", 
_referenced_object = "LOK_Lokale", 
_referenced_column = "LOK_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_KXO_KnfXOpr_OPR_Operatorzy", 
_parent_column = "KXO_OPRID", 
_referenced_object = "OPR_Operatorzy", 
_referenced_column = "OPR_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_KXO_KnfXOpr_SSG_StanowiskaSprzedazyGrupy", 
_parent_column = "KXO_SSGID", 
_referenced_object = "SSG_StanowiskaSprzedazyGrupy", 
_referenced_column = "SSG_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_KXO_KnfXOpr_SSP_StanowiskaSprzedazy", 
_parent_column = "KXO_SSPID", 
_referenced_object = "SSP_StanowiskaSprzedazy", 
_referenced_column = "SSP_ID"
 });

t.AddForeignKey(new DBForeignKey() { 
_name = "FK_CD_KXO_KnfXOpr_STA_Stanowiska", 
_parent_column = "KXO_STAID", 
_referenced_object = "STA_Stanowiska", 
_referenced_column = "STA_ID"
 });



            return t;
        }
    }
}
