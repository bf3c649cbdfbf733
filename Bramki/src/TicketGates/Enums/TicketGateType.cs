namespace Bramki.TicketGates.Enums
{
    /// <summary>
    /// The test dialog always checks tickets as Obvolio.
    /// </summary>
    public enum TicketGateType
    {
        Fake,
        Obvolio,
        ObvolioUchylna,
        ObvolioTester,
        Base,
        ProParkNPort,
        ProParkWIZNET
    }
}
