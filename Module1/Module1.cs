using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Each FixedAddressValueType field keeps one address for its whole lifetime, so pointers taken
    /// to it stay valid.
    /// </summary>
    [FixedAddressValueType]
    internal static int cachedStep;
    [FixedAddressValueType]
    internal static App.Progress.State currentProgressState;
    [FixedAddressValueType]
    internal static bool isInitialized;
    [FixedAddressValueType]
    internal static App.Progress.State previousProgressState;
    [FixedAddressValueType]
    internal static int retryCount;
    [FixedAddressValueType]
    internal static App.Progress.State pendingProgressState;
    [FixedAddressValueType]
    internal static App.Progress.State finalProgressState;

    /// <summary>
    /// Copies byteCount bytes from src to dest, right also when the two ranges overlap, and
    /// returns dest.
    /// </summary>
    internal static unsafe void* memmove(void* dest, void* src, uint byteCount)
    {
        Buffer.MemoryCopy(src, dest, byteCount, byteCount);
        return dest;
    }

    /// <summary>
    /// The text becomes the first length characters of chars and a terminator. A short text stays
    /// inline while the text has no buffer of its own; a buffer it has is reused while the
    /// characters fit, else a new one of length characters and a terminator takes its place.
    /// </summary>
    internal static unsafe void AssignText(std.wstring* text, char* chars, uint length)
    {
        bool grow = length >= 8 && length > text->capacity;
        char* target = grow ? (char*)Marshal.AllocHGlobal((int)(length + 1) << 1)
            : text->capacity >= 8 ? text->buffer : text->chars;
        wmemmove(target, chars, length);
        target[length] = '\0';
        if (grow)
        {
            if (text->capacity >= 8)
            {
                Marshal.FreeHGlobal((IntPtr)text->buffer);
            }
            text->buffer = target;
            text->capacity = length;
        }
        else if (text->capacity < 8)
        {
            text->capacity = 7;
        }
        text->length = length;
    }

    /// <summary>
    /// Makes room in a list for count elements. A larger buffer takes over the elements that the
    /// old one held, and the rest of it is zeroed, so new texts start empty.
    /// </summary>
    private static unsafe void Reserve<T>(std.vector<T>* list, uint count) where T : unmanaged
    {
        if (list->capacity < count)
        {
            T* grown = (T*)Marshal.AllocHGlobal((int)count * sizeof(T));
            memmove(grown, list->first, list->capacity * (uint)sizeof(T));
            for (uint i = list->capacity; i < count; i++)
            {
                grown[i] = default(T);
            }
            if (list->first != null)
            {
                Marshal.FreeHGlobal((IntPtr)list->first);
            }
            list->first = grown;
            list->capacity = count;
        }
    }

    /// <summary>
    /// dest gets its own copy of the elements of src.
    /// </summary>
    internal static unsafe void CopyList<T>(std.vector<T>* dest, std.vector<T>* src) where T : unmanaged
    {
        Reserve(dest, src->count);
        memmove(dest->first, src->first, src->count * (uint)sizeof(T));
        dest->count = src->count;
    }

    /// <summary>
    /// dest gets its own copy of each text of src.
    /// </summary>
    internal static unsafe void CopyTextList(std.vector<std.wstring>* dest, std.vector<std.wstring>* src)
    {
        Reserve(dest, src->count);
        for (uint i = 0; i < src->count; i++)
        {
            std.wstring* from = src->first + i;
            AssignText(dest->first + i, from->capacity >= 8 ? from->buffer : from->chars, from->length);
        }
        dest->count = src->count;
    }
}
