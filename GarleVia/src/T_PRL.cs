/*
 * Describes PRL_PromocjeLinijki as a DBTable with nine columns, a clustered primary key on PRL_ID,
 * and a second index on PRL_PRNID. It adds four foreign keys, to PRN_PromocjeNaglowki,
 * KAT_Kategorie, ART_Artykuly and CTL_CennikiTypyLinijek. Each row must point at a
 * PRN_PromocjeNaglowki row, while the KAT, ART and CTL link columns do not set _is_nullable.
 * CreateTable is static and returns a new DBTable on each call.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_PRL
    {
        // = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = = =
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            table._Name = "PRL_PromocjeLinijki";
            
            // ===============================================================
            // kolumny
            
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "PRL_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            // PRL_PRNID is NOT NULL and covered by FK_PRL_PromocjeLinijki_PRN_PromocjeNaglowki, so
            // a row cannot exist without a matching PRN_ID.
            column._name = "PRL_PRNID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            // PRL_KATID, PRL_ARTID and PRL_CTLID leave _is_nullable unset. Wherever such a column
            // holds NULL, SQL Server skips its foreign key check for that row.
            column._name = "PRL_KATID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PRL_ARTID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PRL_SposobDzialania";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            // Default text "((1))" means an insert that leaves PRL_SposobDzialania out stores 1.
            column._default_value = "((1))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PRL_Wartosc";
            column._type = DBTypes.DECIMAL_9_2_;
            column._is_nullable = false;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PRL_Zawartosc";
            column._type = DBTypes.DECIMAL_9_3_;
            // PRL_Zawartosc has a default of 1 but leaves _is_nullable unset. An insert that omits
            // it gets 1, while an explicit NULL is kept only if the column allows NULL.
            column._default_value = "((1))";
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PRL_CTLID";
            column._type = DBTypes.INT;
            table.AddColumn(column);
            
            column = new DBColumn();
            column._name = "PRL_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            
            
            // ===============================================================
            // indeksy
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // IX_PRL_PRNID indexes the foreign key column to PRN_PromocjeNaglowki. SQL Server does
            // not create such an index itself, so this one serves lookups of all rows sharing one
            // PRL_PRNID value.
            index._name = "IX_PRL_PRNID";
            index.AddField(1, "PRL_PRNID", false, false);
            table.AddIndex(index);
            
            index = new DBIndex();
            index._name = "PK_PRL_PromocjeLinijki";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "PRL_ID", false, false);
            table.AddIndex(index);
            
            
            // ===============================================================
            // ograniczenia sprawdzajace (Check Constraints)
            DBCheckConstraint checkconstraint = new DBCheckConstraint();
            
            // ===============================================================
            // klucze obce
            DBForeignKey foreignkey = new DBForeignKey();
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PRL_PromocjeLinijki_ART_Artykuly";
            // The four foreign keys are added in name order (ART, CTL, KAT, PRN), not column
            // order. Each parent column must keep the type of the ID column it references.
            foreignkey._parent_column = "PRL_ARTID";
            foreignkey._referenced_object = "ART_Artykuly";
            foreignkey._referenced_column = "ART_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PRL_PromocjeLinijki_CTL_CennikiTypyLinijek";
            foreignkey._parent_column = "PRL_CTLID";
            foreignkey._referenced_object = "CTL_CennikiTypyLinijek";
            foreignkey._referenced_column = "CTL_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PRL_PromocjeLinijki_KAT_Kategorie";
            foreignkey._parent_column = "PRL_KATID";
            foreignkey._referenced_object = "KAT_Kategorie";
            foreignkey._referenced_column = "KAT_ID";
            table.AddForeignKey(foreignkey);
            
            foreignkey = new DBForeignKey();
            foreignkey._name = "FK_PRL_PromocjeLinijki_PRN_PromocjeNaglowki";
            foreignkey._parent_column = "PRL_PRNID";
            foreignkey._referenced_object = "PRN_PromocjeNaglowki";
            foreignkey._referenced_column = "PRN_ID";
            table.AddForeignKey(foreignkey);
            
            
            return table;
        }
    }
}
