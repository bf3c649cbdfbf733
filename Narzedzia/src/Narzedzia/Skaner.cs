/*
 * Declares the class Skaner, which has no members or behaviour.
 */
using System.Windows.Forms;

namespace Narzedzia
{
    public class Skaner
    {
    }
}
