/// <summary>
/// Spreads details over the tagged points of its zone, as ScrimerSpoun spreads scares.
/// </summary>
public class DetalSpoun : ScrimerSpoun
{
    public void SpreadDetale()
    {
        SpreadScrimer();
    }
}
