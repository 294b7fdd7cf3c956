namespace MelteRio.Market
{
    /// <summary>
    /// Read from the catalogue by name; AppRowControl shows the free badge for Free.
    /// </summary>
    public enum Payment
    {
        Free,
        Paid
    }
}
