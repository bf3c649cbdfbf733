/*
 * Contract with one method that takes a string and returns a string.
 */
namespace Kontrolki
{
    public interface INapisyKontrolek
    {
        string Napis(string napis);
    }

}
