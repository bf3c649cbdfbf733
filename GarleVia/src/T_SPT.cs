/*
 * Builds a DBTable description for SPT_SposobyPrzesylaniaTransferow with a required TINYINT
 * identifier, a required NVARCHAR(50) name and a clustered primary-key index on the identifier.
 * Unlike the SKO builder, it sets no friendly names or descriptions on its columns.
 */
namespace GarleVia
{
    public class T_SPT
    {
        public static DBTable CreateTable()
        {   
            DBTable table = new DBTable();
            table._Name = "SPT_SposobyPrzesylaniaTransferow";
            
            DBColumn col = new DBColumn();

            col = new DBColumn();
            col._name = "SPT_ID";
            col._type = DBTypes.TINYINT;
            col._is_nullable = false;
            table.AddColumn(col);

            col = new DBColumn();
            col._name = "SPT_Nazwa";
            col._type = DBTypes.NVARCHAR_50_;
            col._is_nullable = false;
            table.AddColumn(col);

            DBIndex inx = new DBIndex();
            inx = new DBIndex();
            inx._name = "PK_SPT_SposobyPrzesylaniaTransferow";
            inx._is_unique = true;
            inx._is_primary_key = true;
            inx._is_clustered = true;
            inx._is_constraint = true;
            // The key column is given by string, so renaming SPT_ID above needs the same change
            // here.
            inx.AddField(1, "SPT_ID", false, false);
            table.AddIndex(inx);

            DBCheckConstraint chck = new DBCheckConstraint();

            DBForeignKey fk = new DBForeignKey();

            return table;
        }
    }
}
