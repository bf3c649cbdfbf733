
/*
 * Returns a DBTable describing each line of a deleted receipt by name, quantity, gross price, VAT
 * rate and VAT symbol, plus a sent flag. The table is given its columns and a clustered primary
 * key on UPL_ID, and this definition adds no other index or foreign key.
 */
namespace GarleVia
{
    /// <summary>
    /// Builds the table of lines from deleted receipts; each line belongs to a deleted receipt
    /// header through UPL_UPNID.
    /// </summary>
    public class T_UPL
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "UPL_UsunieteParagonyLinijki";

            { //UPL_ID
                DBColumn column = new DBColumn();
                column._name = "UPL_ID";
                column._type = DBTypes.BIGINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_UPNID
                DBColumn column = new DBColumn();
                // Every line must carry a header id, and it uses the same BIGINT type as UPL_ID.
                column._name = "UPL_UPNID";
                column._type = DBTypes.BIGINT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_Nazwa
                DBColumn column = new DBColumn();
                column._name = "UPL_Nazwa";
                column._type = DBTypes.NVARCHAR_50_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_Ilosc
                DBColumn column = new DBColumn();
                column._name = "UPL_Ilosc";
                // DECIMAL(9,3) holds quantities up to 999999.999 with three decimals, so 1.5 is
                // stored as 1.500 and 0.0004 rounds to 0.000.
                column._type = DBTypes.DECIMAL_9_3_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_CenaBruttoSprzedazy
                DBColumn column = new DBColumn();
                column._name = "UPL_CenaBruttoSprzedazy";
                // DECIMAL(19,2) keeps the gross price to two decimals, so 12.345 is stored as
                // 12.35.
                column._type = DBTypes.DECIMAL_19_2_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_VATProcent
                DBColumn column = new DBColumn();
                column._name = "UPL_VATProcent";
                // DECIMAL(9,4) keeps four decimal places and values up to 99999.9999.
                column._type = DBTypes.DECIMAL_9_4_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_VATSymbol
                DBColumn column = new DBColumn();
                column._name = "UPL_VATSymbol";
                // CHAR(3) is fixed length, so a one-letter symbol is stored padded with two
                // spaces.
                column._type = DBTypes.CHAR_3_;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_CzyWyslane
                DBColumn column = new DBColumn();
                column._name = "UPL_CzyWyslane";
                // No default is set, so each insert must state whether the line was sent.
                column._type = DBTypes.BIT;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //UPL_Timestamp
                DBColumn column = new DBColumn();
                column._name = "UPL_Timestamp";
                column._type = DBTypes.TIMESTAMP;
                column._is_nullable = false;
                table.AddColumn(column);
            }

            { //PK_UPL_UsunieteParagonyLinijki
                DBIndex index = new DBIndex();
                index._name = "PK_UPL_UsunieteParagonyLinijki";
                index._is_unique = true;
                index._is_primary_key = true;
                index._is_clustered = true;
                index._is_constraint = true;
                index.AddField(1, "UPL_ID");
                table.AddIndex(index);
            }

            return table;
        }
    }
}
