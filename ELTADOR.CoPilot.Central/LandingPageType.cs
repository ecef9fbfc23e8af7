/*
 * Distinguishes the store landing page from the explore landing page.
 */
namespace ELTADOR.CoPilot.Central
{
    public enum LandingPageType
    {
        Store,
        Explore
    }
}
