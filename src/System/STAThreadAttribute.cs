/*
 * Declares an attribute named STAThreadAttribute with no members inside the System namespace.
 */
namespace System
{
    public class STAThreadAttribute : Attribute
    {
        public STAThreadAttribute()
        {

        }
    }
}
