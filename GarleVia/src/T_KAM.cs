/*
 * Builds and returns a new DBTable for KAM_Kamery. Each row holds a number, a name, a network
 * address and port, an archive folder and a KAM_STAID reference. Every column except the timestamp
 * carries a _description text besides its _friendly_name. After the columns it adds an index on
 * KAM_STAID, the clustered primary key on KAM_ID and one foreign key to STA_Stanowiska. No check
 * constraint is added.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_KAM
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "KAM_Kamery";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KAM_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = "ID";
            column._description = @"Identyfikator kamery";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KAM_Nr";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._friendly_name = "Numer";
            column._description = @"Numer porządkowy kamery";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KAM_Nazwa";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Nazwa";
            column._description = @"Nazwa kamery";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KAM_IP";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._default_value = "(N'127.0.0.1')";
            column._friendly_name = "Adres IP";
            column._description = @"Adres IP komputera do, którego podłączone jest kamera";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KAM_Port";
            // SMALLINT holds -32768 to 32767. The default 8081 fits, but a port such as 50000
            // cannot be stored here.
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._default_value = "((8081))";
            column._friendly_name = "Port";
            column._description = @"Numer portu serwisu udostępniającego obraz z kamery";
            table.AddColumn(column);
            column = new DBColumn();
            // KAM_Folder and KAM_STAID leave _is_nullable unset, so they keep DBColumn's own
            // default. Every other column is set not nullable.
            column._name = "KAM_Folder";
            column._type = DBTypes.NVARCHAR_100_;
            column._friendly_name = "Folder archiwum";
            column._description = @"Folder w którym program obsługujący kamere (VideoGrabber) zapisuje pliki archiwalne.";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KAM_STAID";
            column._type = DBTypes.INT;
            column._friendly_name = "Stanowisko";
            column._description = @"Stanowisko które jest prze  kamerę obserwowane";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KAM_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes

            DBIndex index = new DBIndex();
            index = new DBIndex();
            // The index is not unique, so several cameras may refer to the same STA_Stanowiska
            // row.
            index._name = "IX_KAMSTAID";
            index.AddField(1, "KAM_STAID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_KAM_Kamery";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KAM_ID", false, false);
            table.AddIndex(index);
            #endregion
            #region Check Constraints
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            #endregion
            #region Foreign Keys 
            DBForeignKey foreignKey = new DBForeignKey();
            foreignKey = new DBForeignKey();
            foreignKey._name = "FK_KAM_Kamery_STA_Stanowiska";
            // Whenever KAM_STAID holds a value, that value must exist as an STA_ID in
            // STA_Stanowiska.
            foreignKey._parent_column = "KAM_STAID";
            foreignKey._referenced_object = "STA_Stanowiska";
            foreignKey._referenced_column = "STA_ID";
            table.AddForeignKey(foreignKey);
            #endregion

            return table;
        }
    }
}
