/*
 * Describes the INF_Informacje table of messages shown to operators. CreateTable adds seventeen
 * columns and a clustered primary key on INF_ID, adds no foreign keys, then returns the DBTable.
 * The display-scheduling columns carry defaults and descriptions that work together: a start and
 * an end time, an optional second time, an interval in minutes and a repeat count.
 */
using System.Windows.Forms;

namespace GarleVia
{
    public class T_INF
    {
        public static DBTable CreateTable()
        {
            DBTable table = new DBTable();

            table._Name = "INF_Informacje";

            DBColumn column = new DBColumn();


            // INF_ID

            column = new DBColumn();
            column._name = "INF_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            column._friendly_name = "ID";
            column._description = "Klucz w tabeli informacji";
            table.AddColumn(column);


            // INF_Nadawca

            column = new DBColumn();
            column._name = "INF_Nadawca";
            // Sender and subject are required NVARCHAR_100_ text. The sender's description calls
            // it free text, so nothing links it to an operator table.
            column._type = DBTypes.NVARCHAR_100_;
            column._is_nullable = false;
            column._friendly_name = "Nadawca";
            column._description = "Nadawca informacji - dowolny tekst";
            table.AddColumn(column);


            // INF_Nazwa

            column = new DBColumn();
            column._name = "INF_Nazwa";
            column._type = DBTypes.NVARCHAR_100_;
            column._is_nullable = false;
            column._friendly_name = "Temat";
            column._description = "Temat dla informacji";
            table.AddColumn(column);


            // INF_Priorytet

            column = new DBColumn();
            column._name = "INF_Priorytet";
            column._type = DBTypes.TINYINT;
            column._is_nullable = false;
            // INF_Priorytet defaults to 10 through ((10)), and its description says it sets
            // display order. Rows inserted without a priority therefore all share the value 10.
            column._default_value = "((10))";
            column._friendly_name = "Priorytet";
            column._description = "Priorytet informacji określa kolejność wyświetlania informacji operatorowi";
            table.AddColumn(column);


            // INF_CzyNatychmiastowa

            column = new DBColumn();
            column._name = "INF_CzyNatychmiastowa";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // Both bit flags default to 0. INF_CzyZablokowana, unlike INF_CzyNatychmiastowa, has
            // no friendly name or description.
            column._default_value = "((0))";
            column._friendly_name = "Natychmiastowa";
            column._description = "Komunikat pojawia się natychmiast, bez konieczności logowania";
            table.AddColumn(column);


            // INF_CzyZablokowana

            column = new DBColumn();
            column._name = "INF_CzyZablokowana";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            column._default_value = "((0))";
            table.AddColumn(column);


            // INF_DataCzasOd

            column = new DBColumn();
            column._name = "INF_DataCzasOd";
            column._type = DBTypes.SMALLDATETIME;
            // INF_DataCzasOd and INF_DataCzasDo are both required SMALLDATETIME columns. Per their
            // descriptions, they mark a message's first display and its expiry.
            column._is_nullable = false;
            column._friendly_name = "Pierwsze wyświetlenie";
            column._description = "Termin pierwszego wyświetlenia informacji";
            table.AddColumn(column);


            // INF_DataCzasPonowienia

            column = new DBColumn();
            column._name = "INF_DataCzasPonowienia";
            // INF_DataCzasPonowienia is the only scheduling time not marked non-nullable. Its
            // description says it applies only when INF_Krotnosc is above 1, and that
            // INF_InterwalMinut is used when it is empty. For example, with Krotnosc 2, Interwal
            // 60 and no second time, the description puts the second showing 60 minutes after the
            // first.
            column._type = DBTypes.SMALLDATETIME;
            column._friendly_name = "Drugie wyświetlenie";
            column._description = "Termin drugiego wyświetlenia informacji - działa, gdy krotność  jest większa od 1, może pozostać niewypełnione, wtedy wyświetla wg interwału";
            table.AddColumn(column);


            // INF_InterwalMinut

            column = new DBColumn();
            column._name = "INF_InterwalMinut";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            // The interval defaults to 60 and the repeat count to 1. By the descriptions, a
            // message inserted with neither value is shown once per operator, so the interval only
            // matters once INF_Krotnosc is raised.
            column._default_value = "((60))";
            column._friendly_name = "Interwał";
            column._description = "Określa ile minut musi upłynąć między kolejnymi wyświetlaniami informacji dla danego operatora";
            table.AddColumn(column);


            // INF_Krotnosc

            column = new DBColumn();
            column._name = "INF_Krotnosc";
            column._type = DBTypes.SMALLINT;
            column._is_nullable = false;
            column._default_value = "((1))";
            column._friendly_name = "Krotność";
            column._description = "Określa ile razy wyświetlić informację jednemu operatorowi";
            table.AddColumn(column);


            // INF_DataCzasDo

            column = new DBColumn();
            column._name = "INF_DataCzasDo";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            column._friendly_name = "Wygaśnięcie informacji";
            column._description = "Określa czas, do którego informacja jest wyświetlana";
            table.AddColumn(column);


            // INF_Odpowiedzi

            column = new DBColumn();
            column._name = "INF_Odpowiedzi";
            // Per its description, INF_Odpowiedzi stores the allowed answers as one
            // semicolon-separated string, so splitting it is left to the code that reads it.
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Odpowiedzi";
            column._description = "Lista odpowiedzi jakie może udzielić operator rozdzielona średnikami";
            table.AddColumn(column);


            // INF_Link

            column = new DBColumn();
            column._name = "INF_Link";
            column._type = DBTypes.NVARCHAR_1000_;
            column._friendly_name = "Link";
            column._description = "Adres URL do dodatkowych informacji ";
            table.AddColumn(column);


            // INF_Tresc

            column = new DBColumn();
            column._name = "INF_Tresc";
            // INF_Tresc and INF_Image both use NVARCHAR_MAX_, and they are the only columns of
            // that type in these tables. INF_Image has no friendly name or description.
            column._type = DBTypes.NVARCHAR_MAX_;
            column._friendly_name = "Treść";
            column._description = "Treść informacji";
            table.AddColumn(column);


            // INF_Image

            column = new DBColumn();
            column._name = "INF_Image";
            column._type = DBTypes.NVARCHAR_MAX_;
            table.AddColumn(column);


            // INF_CzyWyslane

            column = new DBColumn();
            column._name = "INF_CzyWyslane";
            column._type = DBTypes.BIT;
            column._is_nullable = false;
            // INF_CzyWyslane repeats the non-nullable ((0)) bit-flag pattern of DSP_CzyWyslane and
            // ESO_CzyWyslane.
            column._default_value = "((0))";
            table.AddColumn(column);


            // INF_Timestamp

            column = new DBColumn();
            column._name = "INF_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);

            // Wykaz indeksów

            DBIndex index = new DBIndex();


            // PK_INF_Informacje

            index = new DBIndex();
            index._name = "PK_INF_Informacje";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "INF_ID", false, false);
            table.AddIndex(index);

            // Wykaz ograniczeń

            DBCheckConstraint constraint = new DBCheckConstraint();

            // Wykaz powiązań kluczy obcych

            DBForeignKey foreign = new DBForeignKey();


            // Only the primary key is added, so the table has no foreign keys and no check
            // constraints.
            return table;
        }
    }
}
