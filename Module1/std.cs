using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// A wide-character text. While capacity is below 8, up to 7 characters and a terminator stand
    /// inline in the first 16 bytes; from 8 on, buffer holds the address of a separate buffer of
    /// capacity characters and a terminator. length counts the characters before the terminator.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28, Pack = 4)]
    internal unsafe struct wstring
    {
        [FieldOffset(0)] internal fixed char chars[8];
        [FieldOffset(0)] internal char* buffer;
        [FieldOffset(16)] internal uint length;
        [FieldOffset(20)] internal uint capacity;
    }

    /// <summary>
    /// A list: the address of the first element, the count of elements, and the count that the
    /// allocated buffer holds. A zeroed list is empty.
    /// </summary>
    internal unsafe struct vector<T> where T : unmanaged
    {
        internal T* first;
        internal uint count;
        internal uint capacity;
    }

    /// <summary>
    /// An allocator, handed to CopyPointerRange and never read.
    /// </summary>
    internal struct allocator
    {
    }

    /// <summary>
    /// The iterator category of a plain pointer, handed to CopyPointerRange and never read.
    /// </summary>
    internal struct _Scalar_ptr_iterator_tag
    {
    }
}
