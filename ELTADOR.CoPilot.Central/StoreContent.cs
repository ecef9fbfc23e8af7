/*
 * Lists kinds of store content, with None meaning no category.
 */
namespace ELTADOR.CoPilot.Central
{
    public enum StoreContent
    {
        None,
        Maps,
        Subscriptions,
        Themes,
        POI,
        Voices,
        FreeAddons,
        MapExtras
    }
}
