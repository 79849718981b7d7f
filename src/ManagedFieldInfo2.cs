/*
 * Extends ManagedFieldInfo with a width value and redefines equality as matching name and display
 * name.
 */
namespace Galdevia.JalvaNo.SecurityManager
{
    public class ManagedFieldInfo2 : ManagedFieldInfo
    {
        protected int _width;

        public ManagedFieldInfo2(string originalname, string display)
            : base(originalname, display)
        {
            // Width starts at -1 when this constructor is used, since it takes no width argument.
            _width = -1;
        }
        public ManagedFieldInfo2(string originalname, string display, bool key, int width)
            : base(originalname, display, key, false)
        {
            _width = width;
        }

        public int Width
        {

            get { return _width; }
            set { _width = value; }
        }

        /// <summary>
        /// Returns true only when obj is a ManagedFieldInfo2 with the same name and display name,
        /// and width is ignored. A null obj fails the type check, so it returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ManagedFieldInfo2)
            {
                ManagedFieldInfo2 other = (ManagedFieldInfo2)obj;
                if (_name == other.Name &&
                _displayName == other.DisplayName)
                {
                    return true;
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
