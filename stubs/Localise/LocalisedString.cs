// Stand-in for the LocalisedString class of the Galdevia.JalvaNo.Localise assembly, which cannot
// be had: the localised text for a key.
namespace Galdevia.JalvaNo.Localise
{
    public static class LocalisedString
    {
        public static string GetString(string key)
        {
            return Galdevia.JalvaNo.SecurityManager.Properties.Resources.ResourceManager.GetString(key) ?? key;
        }
    }
}
