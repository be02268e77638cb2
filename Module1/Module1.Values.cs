internal partial class Module1 {
    /// <summary>
    /// Copies the pointer range from first up to last into dest with a single memmove and returns
    /// dest advanced past the copied bytes, which is the position just after the last copied
    /// element. An empty range, where first equals last, copies nothing and returns dest unchanged.
    /// </summary>
    internal static unsafe DotNetNS.IPBValue** CopyPointerRange(DotNetNS.IPBValue** first, DotNetNS.IPBValue** last, DotNetNS.IPBValue** dest, std.allocator* allocator, DotNetNS.IPBValue** destinationHint, std._Scalar_ptr_iterator_tag iteratorTag) {
        // The byte distance is shifted right by 2 and multiplied back by 4, so it is rounded down
        // to whole 4-byte elements: a distance of 12 bytes gives 3 and then 12, and a distance of
        // 14 bytes would also give 12.
        uint size = (uint)((((byte*)last - (byte*)first) >> 2) * 4);
        // memmove returns dest, so adding size lands on the end of the written range. memmove also
        // copies correctly when the source and destination ranges overlap.
        return (DotNetNS.IPBValue**)((byte*)memmove(dest, first, size) + size);
    }
    /// <summary>
    /// count is in characters, and the shift doubles it to bytes, so 5 characters move 10 bytes.
    /// memmove keeps overlapping source and destination ranges correct.
    /// </summary>
    internal static unsafe char* wmemmove(char* dest, char* src, uint count) {
        return (char*)memmove(dest, src, count << 1);
    }
    /// <summary>
    /// Counts the characters before the first '\0' by walking a second pointer forward, so the
    /// string must be terminated. For "abc", end stops on the terminator after three steps and the
    /// result is 3.
    /// </summary>
    internal static unsafe uint wcslen(char* first) {
        char* end;
        end = first;
        // This test is what makes an empty string return 0. Without it, the do-while would step
        // past the terminator before its first check and keep reading beyond it.
        if (*first != '\0') {
            do {
                end++;
            } while (*end != '\0');
        }
        // Subtracting two char* values already counts characters, not bytes.
        return (uint)(end - first);
    }
    /// <summary>
    /// Writes ch into count consecutive characters starting at first and returns first, not the end
    /// position. A count of 0 writes nothing and returns first unchanged.
    /// </summary>
    internal static unsafe char* wmemset(char* first, uint count, char ch) {
        char* cursor;
        uint remaining;
        remaining = count;
        cursor = first;
        // The guard keeps a zero count out of the do-while. Inside the loop, remaining-- on 0
        // would wrap the unsigned counter to its maximum and keep writing past the buffer.
        if (count > 0) {
            do {
                *cursor = ch;
                cursor++;
                remaining--;
            } while (remaining > 0);
        }
        return first;
    }
    /// <summary>
    /// Every setter in this file follows one pattern. The int at offset 4 takes a type tag (1
    /// here), offset 8 takes bIsRef, and the value goes into the slot reserved for its type, here
    /// the short at 48. Scalar and vector setters clear offset 12; scalar setters write 0 at 16,
    /// where vector and matrix setters write 1. Slots of other types are not touched, so an earlier
    /// value of another type stays in memory.
    /// </summary>
    internal static unsafe void SetShort(DotNetNS.CPBValue* s, short nValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 1;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(short*)((byte*)s + 48) = nValue;
    }
    /// <summary>
    /// Reads the short back and returns 1 only when the tag at offset 4 is 1. For any other tag it
    /// returns 0 and leaves *pValue unwritten, so callers must check the result before using the
    /// output. Only the tag is tested, not the flag at 16, so after SetShortVector this returns
    /// whatever the short slot last held.
    /// </summary>
    internal static unsafe int GetShort(DotNetNS.CPBValue* s, short* pValue) {
        int result;
        result = 0;
        if (1 == *(int*)((byte*)s + 4)) {
            *pValue = *(short*)((byte*)s + 48);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// The list is copied into the slot at offset 50 through CopyList. Rows and columns at 24 and
    /// 28 are not written here, so they keep whatever they held before.
    /// </summary>
    internal static unsafe void SetShortVector(DotNetNS.CPBValue* s, std.vector<short>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 1;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        // Offset 20 is set to 1 after the copy. The matrix setters instead write 2 there, together
        // with the row and column counts, before copying.
        CopyList((std.vector<short>*)((byte*)s + 50), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Hands back a pointer into s itself rather than a copy, so reads through it see later writes
    /// to the same slot, and the pointer is only usable while s is. Matrix values share the slot at
    /// 50, so this getter also reads a matrix; the matrix shape sits at offsets 24 and 28, which
    /// this getter does not report.
    /// </summary>
    internal static unsafe int GetShortVector(DotNetNS.CPBValue* s, std.vector<short>** ppValue) {
        int result;
        result = 0;
        if (1 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<short>*)((byte*)s + 50);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Sets tag 1, writes 2 at offset 20, lRows and lCols at 24 and 28, and 1 at 16, then copies
    /// the flat list into the same slot SetShortVector uses. Unlike the scalar and vector setters,
    /// it leaves offset 12 as it was. The list length is not compared with lRows * lCols, so the
    /// caller keeps them consistent: 2 rows by 3 columns go with six elements.
    /// </summary>
    internal static unsafe void SetShortMatrix(DotNetNS.CPBValue* s, std.vector<short>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 1;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<short>*)((byte*)s + 50), vctValue);
    }
    /// <summary>
    /// Same layout pattern with tag 9 and the ushort at offset 66.
    /// </summary>
    internal static unsafe void SetUShort(DotNetNS.CPBValue* s, ushort unValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 9;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(ushort*)((byte*)s + 66) = unValue;
    }
    /// <summary>
    /// Tag 9 alone decides success; any other tag returns 0 and leaves *pValue holding the caller's
    /// value.
    /// </summary>
    internal static unsafe int GetUShort(DotNetNS.CPBValue* s, ushort* pValue) {
        int result;
        result = 0;
        if (9 == *(int*)((byte*)s + 4)) {
            *pValue = *(ushort*)((byte*)s + 66);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 9 list copied into offset 68, with offset 20 set to 1 after the copy; offsets 24 and 28
    /// are not written.
    /// </summary>
    internal static unsafe void SetUShortVector(DotNetNS.CPBValue* s, std.vector<ushort>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 9;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<ushort>*)((byte*)s + 68), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Returns the address of the slot at 68 without copying; the same slot also holds
    /// SetUShortMatrix data.
    /// </summary>
    internal static unsafe int GetUShortVector(DotNetNS.CPBValue* s, std.vector<ushort>** ppValue) {
        int result;
        result = 0;
        if (9 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<ushort>*)((byte*)s + 68);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Matrix form of the tag-9 setter. The shape goes to 24 and 28, 2 to offset 20 and 1 to offset
    /// 16, all before the list is copied into 68.
    /// </summary>
    internal static unsafe void SetUShortMatrix(DotNetNS.CPBValue* s, std.vector<ushort>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 9;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<ushort>*)((byte*)s + 68), vctValue);
    }
    /// <summary>
    /// Tag 2 with the int at offset 84.
    /// </summary>
    internal static unsafe void SetInt(DotNetNS.CPBValue* s, int nValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 2;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(int*)((byte*)s + 84) = nValue;
    }
    /// <summary>
    /// Reads offset 84 only under tag 2; on failure *pValue is left unwritten.
    /// </summary>
    internal static unsafe int GetInt(DotNetNS.CPBValue* s, int* pValue) {
        int result;
        result = 0;
        if (2 == *(int*)((byte*)s + 4)) {
            *pValue = *(int*)((byte*)s + 84);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 2 list goes into offset 88 through CopyList, after which offset 20 becomes 1.
    /// </summary>
    internal static unsafe void SetIntVector(DotNetNS.CPBValue* s, std.vector<int>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 2;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<int>*)((byte*)s + 88), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// The returned pointer aims at offset 88 inside s, the same slot that SetIntMatrix fills.
    /// </summary>
    internal static unsafe int GetIntVector(DotNetNS.CPBValue* s, std.vector<int>** ppValue) {
        int result;
        result = 0;
        if (2 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<int>*)((byte*)s + 88);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// The shape is stored before the copy. A later SetIntVector resets offset 20 to 1 but leaves
    /// the old row and column counts at 24 and 28.
    /// </summary>
    internal static unsafe void SetIntMatrix(DotNetNS.CPBValue* s, std.vector<int>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 2;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<int>*)((byte*)s + 88), vctValue);
    }
    /// <summary>
    /// Tag 10 with the uint at offset 104.
    /// </summary>
    internal static unsafe void SetUInt(DotNetNS.CPBValue* s, uint unValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 10;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(uint*)((byte*)s + 104) = unValue;
    }
    /// <summary>
    /// Tag 10 gates the read of offset 104.
    /// </summary>
    internal static unsafe int GetUInt(DotNetNS.CPBValue* s, uint* pValue) {
        int result;
        result = 0;
        if (10 == *(int*)((byte*)s + 4)) {
            *pValue = *(uint*)((byte*)s + 104);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 10 list copied into offset 108.
    /// </summary>
    internal static unsafe void SetUIntVector(DotNetNS.CPBValue* s, std.vector<uint>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 10;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<uint>*)((byte*)s + 108), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Returns the slot at 108 by address; vector and matrix values of this type are both read
    /// through it.
    /// </summary>
    internal static unsafe int GetUIntVector(DotNetNS.CPBValue* s, std.vector<uint>** ppValue) {
        int result;
        result = 0;
        if (10 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<uint>*)((byte*)s + 108);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Matrix variant for tag 10, writing the shape at 24 and 28 and the list at 108.
    /// </summary>
    internal static unsafe void SetUIntMatrix(DotNetNS.CPBValue* s, std.vector<uint>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 10;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<uint>*)((byte*)s + 108), vctValue);
    }
    /// <summary>
    /// Tag 20 with the 64-bit value at offset 124.
    /// </summary>
    internal static unsafe void SetInt64(DotNetNS.CPBValue* s, long nValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 20;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(long*)((byte*)s + 124) = nValue;
    }
    /// <summary>
    /// Reads eight bytes from offset 124, and only under tag 20.
    /// </summary>
    internal static unsafe int GetInt64(DotNetNS.CPBValue* s, long* pValue) {
        int result;
        result = 0;
        if (20 == *(int*)((byte*)s + 4)) {
            *pValue = *(long*)((byte*)s + 124);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 20 list copied into offset 132.
    /// </summary>
    internal static unsafe void SetInt64Vector(DotNetNS.CPBValue* s, std.vector<long>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 20;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<long>*)((byte*)s + 132), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Hands out the address of offset 132 when the tag is 20.
    /// </summary>
    internal static unsafe int GetInt64Vector(DotNetNS.CPBValue* s, std.vector<long>** ppValue) {
        int result;
        result = 0;
        if (20 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<long>*)((byte*)s + 132);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 20 matrix: shape at 24 and 28, 2 at offset 20, list at 132.
    /// </summary>
    internal static unsafe void SetInt64Matrix(DotNetNS.CPBValue* s, std.vector<long>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 20;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<long>*)((byte*)s + 132), vctValue);
    }
    /// <summary>
    /// Tag 19 stores the signed 32-bit lValue at offset 148.
    /// </summary>
    internal static unsafe void SetULong(DotNetNS.CPBValue* s, int lValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 19;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(int*)((byte*)s + 148) = lValue;
    }
    /// <summary>
    /// Under tag 19, copies the int at 148 into *pValue.
    /// </summary>
    internal static unsafe int GetULong(DotNetNS.CPBValue* s, int* pValue) {
        int result;
        result = 0;
        if (19 == *(int*)((byte*)s + 4)) {
            *pValue = *(int*)((byte*)s + 148);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 19 list of ints at offset 152. SetIntVector uses its own slot at 88, so the two lists do
    /// not overwrite each other even though both hold ints.
    /// </summary>
    internal static unsafe void SetULongVector(DotNetNS.CPBValue* s, std.vector<int>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 19;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<int>*)((byte*)s + 152), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Returns a pointer to offset 152 when the tag is 19.
    /// </summary>
    internal static unsafe int GetULongVector(DotNetNS.CPBValue* s, std.vector<int>** ppValue) {
        int result;
        result = 0;
        if (19 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<int>*)((byte*)s + 152);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 19 matrix, sharing slot 152 with the vector form.
    /// </summary>
    internal static unsafe void SetULongMatrix(DotNetNS.CPBValue* s, std.vector<int>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 19;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<int>*)((byte*)s + 152), vctValue);
    }
    /// <summary>
    /// Tag 21 with a single byte at offset 276.
    /// </summary>
    internal static unsafe void SetByte(DotNetNS.CPBValue* s, byte bValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 21;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *((byte*)s + 276) = bValue;
    }
    /// <summary>
    /// Tag 21 gates the read of the one byte at 276.
    /// </summary>
    internal static unsafe int GetByte(DotNetNS.CPBValue* s, byte* pValue) {
        int result;
        result = 0;
        if (21 == *(int*)((byte*)s + 4)) {
            *pValue = *((byte*)s + 276);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 21 list at offset 277, one byte past the scalar byte.
    /// </summary>
    internal static unsafe void SetByteVector(DotNetNS.CPBValue* s, std.vector<byte>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 21;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<byte>*)((byte*)s + 277), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Under tag 21, returns the address of offset 277 within s.
    /// </summary>
    internal static unsafe int GetByteVector(DotNetNS.CPBValue* s, std.vector<byte>** ppValue) {
        int result;
        result = 0;
        if (21 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<byte>*)((byte*)s + 277);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 21 matrix, sharing slot 277 with the vector form.
    /// </summary>
    internal static unsafe void SetByteMatrix(DotNetNS.CPBValue* s, std.vector<byte>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 21;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<byte>*)((byte*)s + 277), vctValue);
    }
    /// <summary>
    /// Tag 7 stores the flag as a full int at offset 256, so a nonzero value is kept as given
    /// rather than reduced to 1.
    /// </summary>
    internal static unsafe void SetBoolean(DotNetNS.CPBValue* s, int bValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 7;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(int*)((byte*)s + 256) = bValue;
    }
    /// <summary>
    /// Returns the int at 256 exactly as stored, so a value set as 5 reads back as 5, not 1.
    /// </summary>
    internal static unsafe int GetBoolean(DotNetNS.CPBValue* s, int* pValue) {
        int result;
        result = 0;
        if (7 == *(int*)((byte*)s + 4)) {
            *pValue = *(int*)((byte*)s + 256);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 7 list of ints at offset 260.
    /// </summary>
    internal static unsafe void SetBooleanVector(DotNetNS.CPBValue* s, std.vector<int>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 7;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<int>*)((byte*)s + 260), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 260 under tag 7.
    /// </summary>
    internal static unsafe int GetBooleanVector(DotNetNS.CPBValue* s, std.vector<int>** ppValue) {
        int result;
        result = 0;
        if (7 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<int>*)((byte*)s + 260);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 7 matrix in slot 260.
    /// </summary>
    internal static unsafe void SetBooleanMatrix(DotNetNS.CPBValue* s, std.vector<int>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 7;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<int>*)((byte*)s + 260), vctValue);
    }
    /// <summary>
    /// Tag 18 with the char at offset 293.
    /// </summary>
    internal static unsafe void SetChar(DotNetNS.CPBValue* s, char cValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 18;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(char*)((byte*)s + 293) = cValue;
    }
    /// <summary>
    /// Under tag 18, reads the char at 293.
    /// </summary>
    internal static unsafe int GetChar(DotNetNS.CPBValue* s, char* pValue) {
        int result;
        result = 0;
        if (18 == *(int*)((byte*)s + 4)) {
            *pValue = *(char*)((byte*)s + 293);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 18 list at offset 295.
    /// </summary>
    internal static unsafe void SetCharVector(DotNetNS.CPBValue* s, std.vector<char>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 18;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<char>*)((byte*)s + 295), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 295 under tag 18.
    /// </summary>
    internal static unsafe int GetCharVector(DotNetNS.CPBValue* s, std.vector<char>** ppValue) {
        int result;
        result = 0;
        if (18 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<char>*)((byte*)s + 295);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 18 matrix in slot 295.
    /// </summary>
    internal static unsafe void SetCharMatrix(DotNetNS.CPBValue* s, std.vector<char>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 18;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<char>*)((byte*)s + 295), vctValue);
    }
    /// <summary>
    /// The tag 6 header is written first. The text then goes into the wide string at offset 311
    /// through AssignText, with a length counted here. A null lpValue still sets the tag but skips
    /// the assignment, so the string slot keeps the text it held before.
    /// </summary>
    internal static unsafe void SetString(DotNetNS.CPBValue* s, char* lpValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 6;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        if (lpValue != null) {
            char* end;
            uint length;
            end = lpValue;
            // Same length walk as wcslen: for "hi", end stops after two steps and the length is 2,
            // while an empty string passes length 0.
            if (*lpValue != '\0') {
                do {
                    end++;
                } while (*end != '\0');
            }
            length = (uint)(end - lpValue);
            // The counted length is passed explicitly, and the terminator is not included in it.
            AssignText((std.wstring*)((byte*)s + 311), lpValue, length);
        }
    }
    /// <summary>
    /// Under tag 6, writes a pointer to the stored characters and returns 1. The pointer points
    /// into s and reflects the string at 311 only until that string is assigned again.
    /// </summary>
    internal static unsafe int GetString(DotNetNS.CPBValue* s, char** lpValue) {
        int result;
        std.wstring* str;
        char* text;
        result = 0;
        if (6 == *(int*)((byte*)s + 4)) {
            str = (std.wstring*)((byte*)s + 311);
            // A capacity of 8 or more means the text sits in a separate buffer; below that it is
            // held inline in the string object. The start address therefore depends on the form in
            // use: a 5-character text with capacity 7 returns the inline chars.
            if (str->capacity >= 8) {
                text = str->buffer;
            }
            else {
                text = str->chars;
            }
            *lpValue = text;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 6 list of wide strings copied into offset 339 by CopyTextList, not CopyList.
    /// </summary>
    internal static unsafe void SetStringVector(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 6;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 339), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 339 under tag 6; vector and matrix string values both come back through
    /// it.
    /// </summary>
    internal static unsafe int GetStringVector(DotNetNS.CPBValue* s, std.vector<std.wstring>** ppValue) {
        int result;
        result = 0;
        if (6 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<std.wstring>*)((byte*)s + 339);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 6 matrix: shape at 24 and 28, list at 339.
    /// </summary>
    internal static unsafe void SetStringMatrix(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 6;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 339), vctValue);
    }
    /// <summary>
    /// Tag 3 with the float at offset 168.
    /// </summary>
    internal static unsafe void SetFloat(DotNetNS.CPBValue* s, float fValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 3;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(float*)((byte*)s + 168) = fValue;
    }
    /// <summary>
    /// Under tag 3, reads the float at 168.
    /// </summary>
    internal static unsafe int GetFloat(DotNetNS.CPBValue* s, float* pValue) {
        int result;
        result = 0;
        if (3 == *(int*)((byte*)s + 4)) {
            *pValue = *(float*)((byte*)s + 168);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 3 list at offset 172.
    /// </summary>
    internal static unsafe void SetFloatVector(DotNetNS.CPBValue* s, std.vector<float>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 3;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<float>*)((byte*)s + 172), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 172 under tag 3.
    /// </summary>
    internal static unsafe int GetFloatVector(DotNetNS.CPBValue* s, std.vector<float>** ppValue) {
        int result;
        result = 0;
        if (3 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<float>*)((byte*)s + 172);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 3 matrix in slot 172.
    /// </summary>
    internal static unsafe void SetFloatMatrix(DotNetNS.CPBValue* s, std.vector<float>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 3;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<float>*)((byte*)s + 172), vctValue);
    }
    /// <summary>
    /// Tag 4 with the double at offset 188.
    /// </summary>
    internal static unsafe void SetDouble(DotNetNS.CPBValue* s, double dValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 4;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        *(double*)((byte*)s + 188) = dValue;
    }
    /// <summary>
    /// Reads eight bytes at 188, and only under tag 4.
    /// </summary>
    internal static unsafe int GetDouble(DotNetNS.CPBValue* s, double* pValue) {
        int result;
        result = 0;
        if (4 == *(int*)((byte*)s + 4)) {
            *pValue = *(double*)((byte*)s + 188);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 4 list at offset 196.
    /// </summary>
    internal static unsafe void SetDoubleVector(DotNetNS.CPBValue* s, std.vector<double>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 4;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<double>*)((byte*)s + 196), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 196 under tag 4.
    /// </summary>
    internal static unsafe int GetDoubleVector(DotNetNS.CPBValue* s, std.vector<double>** ppValue) {
        int result;
        result = 0;
        if (4 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<double>*)((byte*)s + 196);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 4 matrix in slot 196.
    /// </summary>
    internal static unsafe void SetDoubleMatrix(DotNetNS.CPBValue* s, std.vector<double>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 4;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyList((std.vector<double>*)((byte*)s + 196), vctValue);
    }
    /// <summary>
    /// Tag 5 text is stored in the wide string at offset 212. Unlike SetString, there is no null
    /// test here, so lpValue must point to a terminated string: its first character is read
    /// unconditionally.
    /// </summary>
    internal static unsafe void SetDateTime(DotNetNS.CPBValue* s, char* lpValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 5;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        char* end;
        uint length;
        end = lpValue;
        if (*lpValue != '\0') {
            do {
                end++;
            } while (*end != '\0');
        }
        // The length counts characters before the terminator, so "abcd" gives 4.
        length = (uint)(end - lpValue);
        AssignText((std.wstring*)((byte*)s + 212), lpValue, length);
    }
    /// <summary>
    /// Same selection as GetString, but for the string at 212 under tag 5: inline characters below
    /// capacity 8, the separate buffer otherwise.
    /// </summary>
    internal static unsafe int GetDateTime(DotNetNS.CPBValue* s, char** lpValue) {
        int result;
        std.wstring* str;
        char* text;
        result = 0;
        if (5 == *(int*)((byte*)s + 4)) {
            str = (std.wstring*)((byte*)s + 212);
            if (str->capacity >= 8) {
                text = str->buffer;
            }
            else {
                text = str->chars;
            }
            *lpValue = text;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 5 list of wide strings at offset 240.
    /// </summary>
    internal static unsafe void SetDateTimeVector(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 5;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 240), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 240 under tag 5.
    /// </summary>
    internal static unsafe int GetDateTimeVector(DotNetNS.CPBValue* s, std.vector<std.wstring>** ppValue) {
        int result;
        result = 0;
        if (5 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<std.wstring>*)((byte*)s + 240);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 5 matrix, sharing slot 240 with the vector form.
    /// </summary>
    internal static unsafe void SetDateTimeMatrix(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 5;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 240), vctValue);
    }
    /// <summary>
    /// Tag 12 text goes into the wide string at offset 399. pValue must be non-null, because its
    /// first character is read before any check.
    /// </summary>
    internal static unsafe void SetRawString(DotNetNS.CPBValue* s, char* pValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 12;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        char* end;
        uint length;
        end = pValue;
        if (*pValue != '\0') {
            do {
                end++;
            } while (*end != '\0');
        }
        length = (uint)(end - pValue);
        AssignText((std.wstring*)((byte*)s + 399), pValue, length);
    }
    /// <summary>
    /// Under tag 12, returns the inline or buffered characters of the string at 399, chosen by the
    /// capacity threshold of 8.
    /// </summary>
    internal static unsafe int GetRawString(DotNetNS.CPBValue* s, char** pValue) {
        int result;
        std.wstring* str;
        char* text;
        result = 0;
        if (12 == *(int*)((byte*)s + 4)) {
            str = (std.wstring*)((byte*)s + 399);
            if (str->capacity >= 8) {
                text = str->buffer;
            }
            else {
                text = str->chars;
            }
            *pValue = text;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 12 list of wide strings at offset 427.
    /// </summary>
    internal static unsafe void SetRawStringVector(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 12;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 427), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 427 under tag 12.
    /// </summary>
    internal static unsafe int GetRawStringVector(DotNetNS.CPBValue* s, std.vector<std.wstring>** ppValue) {
        int result;
        result = 0;
        if (12 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<std.wstring>*)((byte*)s + 427);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 12 matrix in slot 427.
    /// </summary>
    internal static unsafe void SetRawStringMatrix(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 12;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 427), vctValue);
    }
    /// <summary>
    /// Tag 13 text goes into the wide string at offset 443, with the same non-null requirement on
    /// pValue.
    /// </summary>
    internal static unsafe void SetUserDef(DotNetNS.CPBValue* s, char* pValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 13;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        char* end;
        uint length;
        end = pValue;
        if (*pValue != '\0') {
            do {
                end++;
            } while (*end != '\0');
        }
        length = (uint)(end - pValue);
        AssignText((std.wstring*)((byte*)s + 443), pValue, length);
    }
    /// <summary>
    /// Under tag 13, returns the characters of the string at 443, inline or buffered depending on
    /// capacity.
    /// </summary>
    internal static unsafe int GetUserDef(DotNetNS.CPBValue* s, char** pValue) {
        int result;
        std.wstring* str;
        char* text;
        result = 0;
        if (13 == *(int*)((byte*)s + 4)) {
            str = (std.wstring*)((byte*)s + 443);
            if (str->capacity >= 8) {
                text = str->buffer;
            }
            else {
                text = str->chars;
            }
            *pValue = text;
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 13 list of wide strings at offset 471.
    /// </summary>
    internal static unsafe void SetUserDefVector(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 13;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 471), vctValue);
        *(int*)((byte*)s + 20) = 1;
    }
    /// <summary>
    /// Address of offset 471 under tag 13.
    /// </summary>
    internal static unsafe int GetUserDefVector(DotNetNS.CPBValue* s, std.vector<std.wstring>** ppValue) {
        int result;
        result = 0;
        if (13 == *(int*)((byte*)s + 4)) {
            *ppValue = (std.vector<std.wstring>*)((byte*)s + 471);
            result = 1;
        }
        return result;
    }
    /// <summary>
    /// Tag 13 matrix in slot 471.
    /// </summary>
    internal static unsafe void SetUserDefMatrix(DotNetNS.CPBValue* s, std.vector<std.wstring>* vctValue, uint lRows, uint lCols, int bIsRef) {
        *(int*)((byte*)s + 4) = 13;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 20) = 2;
        *(uint*)((byte*)s + 24) = lRows;
        *(uint*)((byte*)s + 28) = lCols;
        *(int*)((byte*)s + 16) = 1;
        CopyTextList((std.vector<std.wstring>*)((byte*)s + 471), vctValue);
    }
    /// <summary>
    /// Tag 14 text goes into its own wide string at offset 355, separate from the tag 13 string at
    /// 443, so setting one leaves the other's text in place. pValue must be non-null.
    /// </summary>
    internal static unsafe void SetUserDefString(DotNetNS.CPBValue* s, char* pValue, int bIsRef) {
        *(int*)((byte*)s + 4) = 14;
        *(int*)((byte*)s + 8) = bIsRef;
        *(int*)((byte*)s + 12) = 0;
        *(int*)((byte*)s + 16) = 0;
        char* end;
        uint length;
        end = pValue;
        if (*pValue != '\0') {
            do {
                end++;
            } while (*end != '\0');
        }
        // For "ab" the length is 2, and that count, without the terminator, is what AssignText
        // receives.
        length = (uint)(end - pValue);
        AssignText((std.wstring*)((byte*)s + 355), pValue, length);
    }
}
