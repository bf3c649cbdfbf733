
/*
 * Converts between integer codes, DBFKActions values and the keyword text of foreign-key
 * referential actions. The two static methods share no state, and each sends any value it does not
 * list to SET_DEFAULT.
 */
namespace GarleVia
{
    /// <summary>
    /// klasa uzupełniająca możliwości klasy DBFkActions
    /// </summary>
    public static class DBFKActionHelper
    {
        /// <summary>
        /// metoda klasy
        /// </summary>
        /// <returns>zwraca wartość stanu w wymaganym typie</returns>
        public static DBFKActions GetActionByID(int p_id)
        {
            DBFKActions di_result;
            // Codes 0, 1 and 2 give NO_ACTION, CASCADE and SET_NULL. Every other int, including
            // negatives and anything from 3 up, falls into default, so a code of 7 yields
            // SET_DEFAULT and is never rejected.
            switch (p_id)
            {
                case 0:
                    di_result = DBFKActions.NO_ACTION;
                    break;
                case 1:
                    di_result = DBFKActions.CASCADE;
                    break;
                case 2:
                    di_result = DBFKActions.SET_NULL;
                    break;
                default:
                    di_result = DBFKActions.SET_DEFAULT;
                    break;
            }

            return di_result;
        }

        /// <summary>
        /// metoda klasy
        /// </summary>
        /// <returns>zwraca wartość stanu jako string</returns>
        public static string GetStringByAction(DBFKActions p_act)
        {
            string ds_result;
            // Multi-word actions get a space in place of the enum's underscore, so SET_NULL gives
            // "SET NULL", the form SQL uses after ON DELETE or ON UPDATE. Any unmatched value,
            // including an undefined enum cast, yields "SET DEFAULT".
            switch (p_act)
            {
                case DBFKActions.NO_ACTION:
                    ds_result = "NO ACTION";
                    break;
                case DBFKActions.CASCADE:
                    ds_result = "CASCADE";
                    break;
                case DBFKActions.SET_NULL:
                    ds_result = "SET NULL";
                    break;
                default:
                    ds_result = "SET DEFAULT";
                    break;
            }

            return ds_result;
        }

    }
}
