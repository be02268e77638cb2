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
    internal static unsafe void sn(std.bk* text, char* chars, uint length)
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
    /// Makes room in a list for count elements of elementSize bytes. A larger buffer takes over the
    /// elements that the old one held, and the rest of it is zeroed, so new texts start empty.
    /// </summary>
    private static unsafe void Reserve(std.fr* list, uint count, uint elementSize)
    {
        if (list->capacity < count)
        {
            byte* grown = (byte*)Marshal.AllocHGlobal((int)(count * elementSize));
            memmove(grown, list->first, list->capacity * elementSize);
            for (uint i = list->capacity * elementSize; i < count * elementSize; i++)
            {
                grown[i] = 0;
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
    /// dest gets its own copy of the elements of src. Every list type has the layout of std.fr.
    /// </summary>
    private static unsafe void CopyList(std.fr* dest, std.fr* src, uint elementSize)
    {
        Reserve(dest, src->count, elementSize);
        memmove(dest->first, src->first, src->count * elementSize);
        dest->count = src->count;
    }

    internal static unsafe void aaf(std.fl* dest, std.fl* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(short)); }
    internal static unsafe void aaj(std.fm* dest, std.fm* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(ushort)); }
    internal static unsafe void aab(std.fn* dest, std.fn* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(int)); }
    internal static unsafe void aan(std.fo* dest, std.fo* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(uint)); }
    internal static unsafe void aar(std.fp* dest, std.fp* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(long)); }
    internal static unsafe void aav(std.fq* dest, std.fq* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(int)); }
    internal static unsafe void abl(std.fr* dest, std.fr* src) { CopyList(dest, src, sizeof(byte)); }
    internal static unsafe void abp(std.fs* dest, std.fs* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(char)); }
    internal static unsafe void aaz(std.fu* dest, std.fu* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(float)); }
    internal static unsafe void abd(std.fv* dest, std.fv* src) { CopyList((std.fr*)dest, (std.fr*)src, sizeof(double)); }

    /// <summary>
    /// dest gets its own copy of each text of src.
    /// </summary>
    internal static unsafe void abh(std.ft* dest, std.ft* src)
    {
        Reserve((std.fr*)dest, src->count, (uint)sizeof(std.bk));
        for (uint i = 0; i < src->count; i++)
        {
            std.bk* from = src->first + i;
            sn(dest->first + i, from->capacity >= 8 ? from->buffer : from->chars, from->length);
        }
        dest->count = src->count;
    }
}
