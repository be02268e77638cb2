using System.Runtime.InteropServices;

namespace std
{
    /// <summary>
    /// A wide-character text. While capacity is below 8, up to 7 characters and a terminator stand
    /// inline in the first 16 bytes; from 8 on, buffer holds the address of a separate buffer of
    /// capacity characters and a terminator. length counts the characters before the terminator.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 28, Pack = 4)]
    internal unsafe struct bk
    {
        [FieldOffset(0)] internal fixed char chars[8];
        [FieldOffset(0)] internal char* buffer;
        [FieldOffset(16)] internal uint length;
        [FieldOffset(20)] internal uint capacity;
    }

    // Lists: the address of the first element, the count of elements, and the count that the
    // allocated buffer holds. A zeroed list is empty.
    internal unsafe struct fl { internal short* first; internal uint count; internal uint capacity; }
    internal unsafe struct fm { internal ushort* first; internal uint count; internal uint capacity; }
    internal unsafe struct fn { internal int* first; internal uint count; internal uint capacity; }
    internal unsafe struct fo { internal uint* first; internal uint count; internal uint capacity; }
    internal unsafe struct fp { internal long* first; internal uint count; internal uint capacity; }
    internal unsafe struct fq { internal int* first; internal uint count; internal uint capacity; }
    internal unsafe struct fr { internal byte* first; internal uint count; internal uint capacity; }
    internal unsafe struct fs { internal char* first; internal uint count; internal uint capacity; }
    internal unsafe struct ft { internal bk* first; internal uint count; internal uint capacity; }
    internal unsafe struct fu { internal float* first; internal uint count; internal uint capacity; }
    internal unsafe struct fv { internal double* first; internal uint count; internal uint capacity; }

    /// <summary>
    /// An allocator, handed to CopyPointerRange and never read.
    /// </summary>
    internal struct cn
    {
    }

    /// <summary>
    /// The iterator category of a plain pointer, handed to CopyPointerRange and never read.
    /// </summary>
    internal struct _Scalar_ptr_iterator_tag
    {
    }
}
