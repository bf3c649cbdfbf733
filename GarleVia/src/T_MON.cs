/*
 * Describes MON_Monitoring as a DBTable. Per its descriptions, each row stands for one monitored
 * resource and holds its monitoring station, its last activity time on the resource's own clock
 * and on the server's UTC clock, a reporting interval, switch flags and an alert text. CreateTable
 * declares twelve columns and a clustered primary key on MON_ID, and it adds no foreign keys or
 * check constraints.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_MON
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "MON_Monitoring";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // No default is set on MON_ID, so each insert must supply the resource identifier
            // itself.
            _DBColumn._name = "MON_ID"; _DBColumn._type = DBTypes.BIGINT;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Id";  _DBColumn._description = "Identyfikator monitorowanego zasobu"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "MON_Nazwa"; _DBColumn._type = DBTypes.NVARCHAR_50_; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Nazwa";  _DBColumn._description = "Nazwa monitorowanego zasobu"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // MON_STAID is a required INT, but no foreign key ties it to a station table in this
            // definition.
            _DBColumn._name = "MON_STAID"; _DBColumn._type = DBTypes.INT; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Stanowisko"; _DBColumn._description = "Stanowisko monitorujące"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // Both activity times are DATETIME rather than SMALLDATETIME, so they keep seconds.
            // Because MON_CzasSerwera is in UTC and MON_CzasZasobu follows the resource's own
            // clock, the two differ by that clock's offset and are not directly comparable.
            _DBColumn._name = "MON_CzasZasobu"; _DBColumn._type = DBTypes.DATETIME; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "AktywnyZ";  _DBColumn._description = "Czas aktywności zarejestrowany przez zasób wg czasu komputera zasobu"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "MON_CzasSerwera"; _DBColumn._type = DBTypes.DATETIME; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "AktywnyS";  _DBColumn._description = "Czas aktywności zarejestrowany przez zasób wg czasu UTC komputera serwera "; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // Per the description, the value is in seconds, so 300 means one report every five
            // minutes.
            _DBColumn._name = "MON_Interwal"; _DBColumn._type = DBTypes.INT; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Interwał";  _DBColumn._description = "Interwał w sekundach między kolejnymi zgłoszeniami"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // Per their descriptions, MON_Wlacz and MON_Wylacz are request flags and MON_Wlaczony
            // is the current state. All three default to 0, so a new row starts switched off with
            // no request pending.
            _DBColumn._name = "MON_Wlacz"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((0))";  _DBColumn._friendly_name = "Włącz";  _DBColumn._description = "Flaga do ustawienia stanu włączenia zasobu"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "MON_Wylacz"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((0))";  _DBColumn._friendly_name = "Wyłącz";  _DBColumn._description = "Flaga do ustawienia stanu wyłączenia zasobu"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "MON_Wlaczony"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((0))";  _DBColumn._friendly_name = "Włączony";  _DBColumn._description = "Czy zasób jest włączony - aktualny stan"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // NVARCHAR_MAX_ lets the alert text run past the fixed sizes used by the other text
            // columns here.
            _DBColumn._name = "MON_Alert"; _DBColumn._type = DBTypes.NVARCHAR_MAX_;  _DBColumn._friendly_name = "Alert";  _DBColumn._description = "Opis metody alertowania o problemie z aktywnością zasobu"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // MON_CzyWyslane defaults to 0, just as the matching flag does in
            // DWN_DokumentyWypozyczeniaNaglowki.
            _DBColumn._name = "MON_CzyWyslane"; _DBColumn._type = DBTypes.BIT;  _DBColumn._is_nullable = false;  _DBColumn._default_value = "((0))"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "MON_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_MON_Monitoring";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "MON_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
