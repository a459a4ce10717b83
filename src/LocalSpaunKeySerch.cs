/// <summary>
/// Spreads a key over the tagged points of its zone, as ScrimerSpoun spreads scares.
/// </summary>
public class LocalSpaunKeySerch : ScrimerSpoun
{
    public void SpounLocal()
    {
        SpreadScrimer();
    }
}
