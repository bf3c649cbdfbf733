/*
 * Builds a DBTable object that describes the SME_StronyMenu table and returns it without running
 * SQL. CreateTable adds nine columns, a clustered primary key on SME_ID and three foreign keys.
 * One foreign key points back into the same table, so a row can reference another row through
 * SME_SMEID.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace GarleVia
{
    public class T_SME
    {
        public static DBTable CreateTable()
        {
            DBTable loc_table = new DBTable();

            // Table header
            loc_table._Name = "SME_StronyMenu";
            DBColumn loc_column = new DBColumn();

            // Columns
            loc_column = new DBColumn();
            // INT key column. It is NOT NULL because the clustered primary key below is built on
            // it.
            loc_column._name = "SME_ID";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SME_Nazwa";
            loc_column._type = DBTypes.NVARCHAR_50_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required INT with no default, so every insert must supply the order value. Nothing
            // here makes it unique, so two rows can share a value.
            loc_column._name = "SME_Kolejnosc";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SME_STYID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // The first foreign key below requires any value here to be an existing SME_ID of this
            // same table. The constraint does not stop a row from referring to itself or rows from
            // forming a loop.
            loc_column._name = "SME_SMEID";
            loc_column._type = DBTypes.INT;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SME_Link";
            // NOT NULL NVARCHAR(1000) with no default, so inserts must give text of up to 1000
            // characters.
            loc_column._type = DBTypes.NVARCHAR_1000_;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required BIT with no default value, so every insert must set it explicitly.
            loc_column._name = "SME_CzyWidoczna";
            loc_column._type = DBTypes.BIT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            // Required link to STA_Stanowiska. It has a foreign key but no index of its own here.
            loc_column._name = "SME_STAID";
            loc_column._type = DBTypes.INT;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);

            loc_column = new DBColumn();
            loc_column._name = "SME_Timestamp";
            loc_column._type = DBTypes.TIMESTAMP;
            loc_column._is_nullable = false;
            loc_table.AddColumn(loc_column);
            
            DBIndex loc_index = new DBIndex();

            // Indexes
            loc_index = new DBIndex();
            // Unique, clustered primary key constraint on SME_ID. It is also the target of the
            // self-referencing foreign key.
            loc_index._name = "PK_SME_StronyMenu";
            loc_index._is_unique = true;
            loc_index._is_primary_key = true;
            loc_index._is_clustered = true;
            loc_index._is_constraint = true;
            loc_index.AddField(1, "SME_ID", false, false);
            loc_table.AddIndex(loc_index);

            // Check constraint
            DBCheckConstraint loc_constraint = new DBCheckConstraint();

            // Foreign keys
            DBForeignKey loc_foreign_key = new DBForeignKey();
            loc_foreign_key = new DBForeignKey();
            // The referenced object is this same table, so its primary key must already exist when
            // the constraint is created.
            loc_foreign_key._name = "FK_SME_StronyMenu_SME_StronyMenu";
            loc_foreign_key._parent_column = "SME_SMEID";
            loc_foreign_key._referenced_object = "SME_StronyMenu";
            loc_foreign_key._referenced_column = "SME_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SME_StronyMenu_STA_Stanowiska";
            loc_foreign_key._parent_column = "SME_STAID";
            loc_foreign_key._referenced_object = "STA_Stanowiska";
            loc_foreign_key._referenced_column = "STA_ID";
            loc_table.AddForeignKey(loc_foreign_key);

            loc_foreign_key = new DBForeignKey();
            loc_foreign_key._name = "FK_SME_StronyMenu_STY_Strony";
            loc_foreign_key._parent_column = "SME_STYID";
            loc_foreign_key._referenced_object = "STY_Strony";
            loc_foreign_key._referenced_column = "STY_ID";
            loc_table.AddForeignKey(loc_foreign_key);
            
            return loc_table;
        }
    }
}
