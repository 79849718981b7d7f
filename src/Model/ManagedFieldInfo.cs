namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// A field of a record: its name and the name shown for it.
    /// </summary>
    public class ManagedFieldInfo
    {
        protected string _name;
        protected string _displayName;
        protected bool _key;
        protected bool _hidden;

        public ManagedFieldInfo(string originalname, string display)
            : this(originalname, display, false, false)
        {
        }

        /// <summary>
        /// Arguments are stored as given and never checked for null, so Name and DisplayName can
        /// return null.
        /// </summary>
        public ManagedFieldInfo(string originalname, string display, bool key, bool hidden)
        {
            _name = originalname;
            _displayName = display;
            _key = key;
            _hidden = hidden;
        }

        public string Name
        {
            get { return _name; }
        }

        public string DisplayName
        {
            get { return _displayName; }
        }
    }
}
