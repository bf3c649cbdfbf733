/*
 * A NumericUpDown subclass whose constructor only calls the base constructor.
 */
namespace Kontrolki
{
    public class NupNumericUpDown : System.Windows.Forms.NumericUpDown
    {
        public NupNumericUpDown() : base()
        {
        }
    }
}
