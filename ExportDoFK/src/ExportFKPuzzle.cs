namespace ExportDoFK
{
    /// <summary>
    /// File for Puzzle (TSFID 11): the standard postings as the ';'-separated text of ExportFKXcel.
    /// </summary>
    public class ExportFKPuzzle : ExportFKXcel
    {
    }
}
