/*
 * Lets hash-based collections key on KeyKind by using each value's integer as its hash and
 * comparing values directly with ==.
 */
namespace UnityEngine.Rendering.PostProcessing
{
    public struct EnumKeyComparer : System.Collections.Generic.IEqualityComparer<KeyKind>
    {
        public int GetHashCode(KeyKind key)
        {
            return (int)key;
        }

        public bool Equals(KeyKind x, KeyKind y)
        {
            return x == y;
        }
    }
}
