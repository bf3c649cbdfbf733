/*
 * Gives the partial class a public constructor that takes no arguments and does nothing.
 */
using TortaDor;

namespace LorroVia
{
    public partial class AutoTrigger_PAR_Parametry_Update
    {
        public AutoTrigger_PAR_Parametry_Update()
        {
        }
    }
}
