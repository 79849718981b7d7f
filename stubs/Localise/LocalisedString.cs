// Stand-in for the LocalisedString class of the Galdevia.JalvaNo.Localise assembly, which cannot
// be had: the localised text for a key. It holds the texts of its own keys and takes every other
// key from the program's resources.
using System.Collections.Generic;

namespace Galdevia.JalvaNo.Localise
{
    public static class LocalisedString
    {
        private static readonly Dictionary<string, string> s_Texts = new Dictionary<string, string>
        {
            { "LOGIN_ERROR_CAUSE", "Login failed. Cause: {0}" }
        };

        public static string GetString(string key)
        {
            string text;
            if (s_Texts.TryGetValue(key, out text))
            {
                return text;
            }
            return Galdevia.JalvaNo.SecurityManager.Properties.Resources.ResourceManager.GetString(key) ?? key;
        }
    }
}
