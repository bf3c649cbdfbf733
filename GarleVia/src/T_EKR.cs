/*
 * Describes EKR_Ekrany as a DBTable; its descriptions say each row is a screen that shows
 * touch-screen sales keys. Besides the columns and a clustered primary key, CreateTable adds two
 * check constraints that limit the screen grid, plus two foreign keys. One points to OBR_Obrazki
 * for a background image, and the other points back to EKR_Ekrany, which lets screens form a
 * parent and child tree.
 */
using System.Windows.Forms;
namespace GarleVia
{
public class T_EKR
{
    public static DBTable CreateTable()
    {
        DBTable _Result = new DBTable();
        _Result._Name = "EKR_Ekrany";
        DBColumn _DBColumn = new DBColumn();
            _DBColumn = new DBColumn();
            // The friendly names and descriptions hold Polish user-facing text stored with each
            // column. In this table, only EKR_ID is given the HIDE prefix.
            _DBColumn._name = "EKR_ID"; _DBColumn._type = DBTypes.INT;  _DBColumn._is_nullable = false; _DBColumn._column_prefix = DBColumnPrefixes.HIDE;  _DBColumn._friendly_name = "Indeks";  _DBColumn._description = " Identyfikator ekranu, na którym wyświetlane będą klawisze obsługi sprzedaży poprzez ekran dotykowy."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "EKR_Nazwa"; _DBColumn._type = DBTypes.NVARCHAR_50_; _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Nazwa";  _DBColumn._description = " Nazwa ekranu."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // EKR_EKRIDParent points at another row of this same table through the
            // FK_NV_EKR_Ekrany_EKR_Ekrany key below, and both sides are INT.
            _DBColumn._name = "EKR_EKRIDParent"; _DBColumn._type = DBTypes.INT;  _DBColumn._friendly_name = "Ekran nadrzędny";  _DBColumn._description = "Identyfikator ekranu - rodzica, z którego dany ekran będzie wywoływany, relacja do tabeli EKR_Ekrany"; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "EKR_OBRID"; _DBColumn._type = DBTypes.INT;  _DBColumn._friendly_name = "Obrazek";  _DBColumn._description = " Ientyfikator obrazka - tła ekranu, relacja do tabeli OBR_Obrazki."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            // Per their descriptions, width and height are the number of grid units the screen is
            // divided into. SMALLINT alone would allow values up to 32767, but the check
            // constraints below cap both at 20.
            _DBColumn._name = "EKR_Szerokosc"; _DBColumn._type = DBTypes.SMALLINT;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Szerokość";  _DBColumn._description = " Szerokość ekranu, określa na ile jednostek dzieli się szerokość."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "EKR_Wysokosc"; _DBColumn._type = DBTypes.SMALLINT;  _DBColumn._is_nullable = false;  _DBColumn._friendly_name = "Wysokość";  _DBColumn._description = " Wysokość ekranu, określa na ile jednostek podzielona jest wyskość ekranu."; _Result.AddColumn(_DBColumn);
            _DBColumn = new DBColumn();
            _DBColumn._name = "EKR_Timestamp"; _DBColumn._type = DBTypes.TIMESTAMP; _DBColumn._is_nullable = false; _Result.AddColumn(_DBColumn);
        DBIndex _DBIndex = new DBIndex();
            _DBIndex = new DBIndex();
            _DBIndex._name = "PK_EKR_Ekrany";
            _DBIndex._is_unique = true;
            _DBIndex._is_primary_key = true;
            _DBIndex._is_clustered = true;
            _DBIndex._is_constraint = true;
                _DBIndex.AddField(1, "EKR_ID", false, false);
                _Result.AddIndex(_DBIndex);
        DBCheckConstraint _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint._name = "CK_Szerokosc_najwyzej_20";
            // The check text is a SQL expression kept exactly as written: an EKR_Szerokosc of 20
            // passes and 21 is rejected. Zero and negative values are not excluded by this check,
            // and the height check below works the same way.
            _DBCheckConstraint._text = "([EKR_Szerokosc]<=(20))"; _Result.AddCheckConstraint(_DBCheckConstraint);
            _DBCheckConstraint = new DBCheckConstraint();
            _DBCheckConstraint._name = "CK_Wysokosc_najwyzej_20";
            _DBCheckConstraint._text = "([EKR_Wysokosc]<=(20))"; _Result.AddCheckConstraint(_DBCheckConstraint);
        DBForeignKey _DBForeignKey = new DBForeignKey();
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_EKR_Ekrany_OBR_Obrazki";
            _DBForeignKey._parent_column = "EKR_OBRID"; _DBForeignKey._referenced_object = "OBR_Obrazki"; _DBForeignKey._referenced_column = "OBR_ID"; _Result.AddForeignKey(_DBForeignKey);
            _DBForeignKey = new DBForeignKey();
            _DBForeignKey._name = "FK_NV_EKR_Ekrany_EKR_Ekrany";
            // Because the key checks EKR_EKRIDParent against EKR_ID in the same table, a parent
            // screen must be inserted before any screen that names it as parent.
            _DBForeignKey._parent_column = "EKR_EKRIDParent"; _DBForeignKey._referenced_object = "EKR_Ekrany"; _DBForeignKey._referenced_column = "EKR_ID"; _Result.AddForeignKey(_DBForeignKey);
        return _Result;
    }//public static DBTable createTable()
}

}//namespace
