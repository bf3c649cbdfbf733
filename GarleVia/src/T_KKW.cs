/*
 * Builds and returns a new DBTable for KKW_KonwersjaKoduPocztowegoNaWojewodztwa. Each row pairs a
 * KKW_KodPocztowy text with a KKW_Wojewodztwo and a KKW_Powiat text. It adds four required columns
 * and a timestamp, a unique index on the code, and the clustered primary key. No check constraints
 * or foreign keys are added.
 */
using TortaDor;
using System.Resources;
using System.Windows;
using System.Windows.Forms;

namespace GarleVia
{
    public class T_KKW
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();
            #region Table attributes
            table._Name = "KKW_KonwersjaKoduPocztowegoNaWojewodztwa";
            #endregion

            #region Columns
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "KKW_ID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            column._column_prefix = DBColumnPrefixes.HIDE;
            column._friendly_name = " ID";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KKW_KodPocztowy";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            // The label mentions a mask with *, but the column is plain NVARCHAR_50_; any mask
            // matching belongs to the code that reads this table.
            column._friendly_name = "Kod pocztowy (lub maska ze znakiem *)";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KKW_Wojewodztwo";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Przypisane województwo";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KKW_Powiat";
            column._type = DBTypes.NVARCHAR_50_;
            column._is_nullable = false;
            column._friendly_name = "Przypisany powiat";
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "KKW_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            #endregion
            #region Primary Key and Indexes
            DBIndex index = new DBIndex();
            index = new DBIndex();
            index._name = "IX_KKW_KOD";
            index._is_unique = true;
            // The index is unique, so a second row with the same KKW_KodPocztowy is rejected. Each
            // code or mask therefore maps to exactly one KKW_Wojewodztwo and KKW_Powiat pair.
            index.AddField(1, "KKW_KodPocztowy", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            // Both indexes are unique, but only this one is the clustered primary key, so rows are
            // clustered by KKW_ID rather than by code.
            index._name = "PK_KKW_KonwersjaKoduPocztowegoNaWojewodztwa";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "KKW_ID", false, false);
            table.AddIndex(index);
            #endregion
            #region Check Constraints
            DBCheckConstraint checkConstraint = new DBCheckConstraint();
            #endregion
            #region Foreign Keys 
            DBForeignKey foreignKey = new DBForeignKey();
            #endregion

            return table;
        }
    }
}
