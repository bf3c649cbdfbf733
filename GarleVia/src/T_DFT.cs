/*
 * Describes the two-column DFT_DrukarkiFiskalneTypy table: a SMALLINT key DFT_ID and a required
 * name, with a clustered primary key on DFT_ID and no foreign keys.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_DFT
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "DFT_DrukarkiFiskalneTypy";

            DBColumn column = new DBColumn();


            // DFT_ID

            column = new DBColumn();
            // Neither column sets a friendly name, description or prefix, so both keep the
            // DBColumn defaults for those fields.
            column._name = "DFT_ID";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            table.AddColumn(column);


            // DFT_Nazwa

            column = new DBColumn();
            column._name = "DFT_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            // The default is kept as a parenthesized expression string, in the same form as the
            // ((0)) defaults in other tables. As a result, DFT_Nazwa can be omitted on insert even
            // though it is non-nullable.
            column._default_value = "('')";
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_DFT_DrukarkiFiskalneTypy

            index = new DBIndex();
            index._name = "PK_DFT_DrukarkiFiskalneTypy";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "DFT_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();




            return table;
        }
    }
}
