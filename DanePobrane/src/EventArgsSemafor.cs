namespace DanePobrane
{
    /// <summary>
    /// Zdarzenie zgłaszane przez ObslugaSemafora: rodzaj zmiany w bazie.
    /// </summary>
    public class EventArgsSemafor : System.EventArgs
    {
        public EnumRodzajZdarzenia Zdarzenie;
    }
}
