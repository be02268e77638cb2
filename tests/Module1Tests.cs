/*
 * Writes values into a zeroed CPBValue record through Module1's setters and reads them back
 * through the matching getters. Each getter returns 1 on success and writes its result through the
 * pointer it is given. The tests also check which values the record keeps apart, that lists and
 * texts are copied into memory the record owns, and the wide-character helpers and
 * CopyPointerRange on small hand-built buffers.
 */
using Xunit;

public unsafe class Module1Tests
{
    /// <summary>
    /// Follows the wstring layout: from capacity 8 on, the text is at the separate buffer; below
    /// that it stands inline.
    /// </summary>
    private static string Text(std.wstring* text)
    {
        return new string(text->capacity >= 8 ? text->buffer : text->chars);
    }

    [Fact]
    public void SingleValuesComeBackFromTheirGetters()
    {
        DotNetNS.CPBValue record = default;
        DotNetNS.CPBValue* s = &record;
        // Each setter is given 0 as its last argument. Each value is checked right after it is
        // set, because the next setter writes over what the record holds.
        short sv; Module1.SetShort(s, -5, 0); Assert.Equal(1, Module1.GetShort(s, &sv)); Assert.Equal(-5, sv);
        ushort usv; Module1.SetUShort(s, 65000, 0); Assert.Equal(1, Module1.GetUShort(s, &usv)); Assert.Equal(65000, usv);
        int iv; Module1.SetInt(s, -70000, 0); Assert.Equal(1, Module1.GetInt(s, &iv)); Assert.Equal(-70000, iv);
        uint uiv; Module1.SetUInt(s, 4000000000, 0); Assert.Equal(1, Module1.GetUInt(s, &uiv)); Assert.Equal(4000000000, uiv);
        long lv; Module1.SetInt64(s, -1L << 40, 0); Assert.Equal(1, Module1.GetInt64(s, &lv)); Assert.Equal(-1L << 40, lv);
        int ulv; Module1.SetULong(s, 123456, 0); Assert.Equal(1, Module1.GetULong(s, &ulv)); Assert.Equal(123456, ulv);
        byte bv; Module1.SetByte(s, 200, 0); Assert.Equal(1, Module1.GetByte(s, &bv)); Assert.Equal(200, bv);
        int boolean; Module1.SetBoolean(s, 1, 0); Assert.Equal(1, Module1.GetBoolean(s, &boolean)); Assert.Equal(1, boolean);
        char cv; Module1.SetChar(s, 'Z', 0); Assert.Equal(1, Module1.GetChar(s, &cv)); Assert.Equal('Z', cv);
        float fv; Module1.SetFloat(s, 1.5f, 0); Assert.Equal(1, Module1.GetFloat(s, &fv)); Assert.Equal(1.5f, fv);
        double dv; Module1.SetDouble(s, -2.25, 0); Assert.Equal(1, Module1.GetDouble(s, &dv)); Assert.Equal(-2.25, dv);
    }

    [Fact]
    public void GettersKeepToTheirTagAndListsToTheirSlot()
    {
        DotNetNS.CPBValue record = default;
        DotNetNS.CPBValue* s = &record;
        int other = 42;
        Module1.SetUShort(s, 777, 0);
        // After SetUShort, GetInt is expected to fail with 0 and leave its output untouched, so 42
        // stays.
        Assert.Equal(0, Module1.GetInt(s, &other));
        Assert.Equal(42, other);
        short[] shorts = { 1, 2, 3 };
        ushort[] ushorts = { 4, 5 };
        fixed (short* ps = shorts)
        fixed (ushort* pus = ushorts)
        {
            std.vector<short> shortList = new std.vector<short> { first = ps, count = 3, capacity = 3 };
            std.vector<ushort> ushortList = new std.vector<ushort> { first = pus, count = 2, capacity = 2 };
            // The short and ushort lists are set after the ushort value, and GetUShort below must
            // still return 777. So the lists do not overwrite the single value.
            Module1.SetShortVector(s, &shortList, 0);
            Module1.SetUShortVector(s, &ushortList, 0);
        }
        ushort value;
        Assert.Equal(1, Module1.GetUShort(s, &value));
        Assert.Equal(777, value);
    }

    [Fact]
    public void IntVectorIsCopiedIntoTheRecord()
    {
        DotNetNS.CPBValue record = default;
        DotNetNS.CPBValue* s = &record;
        int[] values = { 7, 8, 9 };
        fixed (int* p = values)
        {
            std.vector<int> list = new std.vector<int> { first = p, count = 3, capacity = 3 };
            Module1.SetIntVector(s, &list, 0);
        }
        // Changing the source array after the call must not show in the record, which proves the
        // elements were copied.
        values[0] = 99;
        std.vector<int>* stored;
        Assert.Equal(1, Module1.GetIntVector(s, &stored));
        // The list GetIntVector hands back lies inside the record itself, 88 bytes from its start.
        Assert.True(stored == (std.vector<int>*)((byte*)s + 88));
        Assert.Equal(3u, stored->count);
        Assert.Equal(new[] { 7, 8, 9 }, new[] { stored->first[0], stored->first[1], stored->first[2] });
    }

    [Fact]
    public void DoubleMatrixKeepsItsShapeAndElements()
    {
        DotNetNS.CPBValue record = default;
        DotNetNS.CPBValue* s = &record;
        double[] values = { 1, 2, 3, 4, 5, 6 };
        fixed (double* p = values)
        {
            std.vector<double> list = new std.vector<double> { first = p, count = 6, capacity = 6 };
            Module1.SetDoubleMatrix(s, &list, 2, 3, 0);
        }
        // After a 2 by 3 matrix is set, the four ints at bytes 16 to 28 are expected to read 1, 2,
        // 2, 3. The last two are the shape that was passed in.
        Assert.Equal(new[] { 1, 2, 2, 3 }, new[] { *(int*)((byte*)s + 16), *(int*)((byte*)s + 20), *(int*)((byte*)s + 24), *(int*)((byte*)s + 28) });
        std.vector<double>* stored;
        Assert.Equal(1, Module1.GetDoubleVector(s, &stored));
        Assert.Equal(6u, stored->count);
        Assert.Equal(6.0, stored->first[5]);
    }

    [Fact]
    public void TextsComeBackWhole()
    {
        DotNetNS.CPBValue record = default;
        DotNetNS.CPBValue* s = &record;
        char* text;
        // The three texts cover inline storage (at most 7 characters), a separate buffer (longer
        // text) and the empty text.
        foreach (string value in new[] { "short", "a text longer than seven characters", "" })
        {
            fixed (char* chars = value)
            {
                Module1.SetString(s, chars, 0);
            }
            Assert.Equal(1, Module1.GetString(s, &text));
            Assert.Equal(value, new string(text));
        }
        fixed (char* chars = "kept")
        {
            Module1.SetString(s, chars, 0);
        }
        Module1.SetInt(s, 5, 0);
        // A null text is expected to leave "kept" in place, and GetString still succeeds even
        // though SetInt came in between.
        Module1.SetString(s, null, 0);
        Assert.Equal(1, Module1.GetString(s, &text));
        Assert.Equal("kept", new string(text));
        fixed (char* date = "2026-12-13T10:00:00")
        fixed (char* raw = "raw")
        fixed (char* user = "user-defined text")
        {
            // Date, raw and user-defined texts each have their own setter and getter, and each
            // must return its text unchanged.
            Module1.SetDateTime(s, date, 0);
            Assert.Equal(1, Module1.GetDateTime(s, &text));
            Assert.Equal("2026-12-13T10:00:00", new string(text));
            Module1.SetRawString(s, raw, 0);
            Assert.Equal(1, Module1.GetRawString(s, &text));
            Assert.Equal("raw", new string(text));
            Module1.SetUserDef(s, user, 0);
            Assert.Equal(1, Module1.GetUserDef(s, &text));
            Assert.Equal("user-defined text", new string(text));
        }
    }

    [Fact]
    public void StringVectorKeepsEachText()
    {
        DotNetNS.CPBValue record = default;
        DotNetNS.CPBValue* s = &record;
        string[] values = { "one", "a second, longer text", "" };
        std.wstring* texts = stackalloc std.wstring[3];
        for (int i = 0; i < 3; i++)
        {
            // AssignText starts from a zeroed wstring, which counts as empty.
            texts[i] = default;
            fixed (char* chars = values[i])
            {
                Module1.AssignText(texts + i, chars, (uint)values[i].Length);
            }
        }
        std.vector<std.wstring> list = new std.vector<std.wstring> { first = texts, count = 3, capacity = 3 };
        Module1.SetStringVector(s, &list, 0);
        std.vector<std.wstring>* stored;
        Assert.Equal(1, Module1.GetStringVector(s, &stored));
        Assert.Equal(3u, stored->count);
        // The stored list must point at its own elements, not at the caller's stack buffer.
        Assert.True(stored->first != texts);
        // The three texts test inline storage, a separate buffer and the empty text as elements.
        Assert.Equal(values, new[] { Text(stored->first), Text(stored->first + 1), Text(stored->first + 2) });
    }

    [Fact]
    public void WideCharacterHelpers()
    {
        char* buffer = stackalloc char[8];
        fixed (char* abc = "abcdef")
        {
            // Copying 7 characters brings the terminator along, so the buffer holds "abcdef" and
            // wcslen gives 6.
            Module1.wmemmove(buffer, abc, 7);
        }
        Assert.Equal(6u, Module1.wcslen(buffer));
        // The arguments are destination, count, then character. A count of 0 changes nothing.
        Module1.wmemset(buffer, 0, 'x');
        Assert.Equal("abcdef", new string(buffer));
        Assert.True(Module1.wmemset(buffer + 1, 2, 'x') == buffer + 1);
        Assert.Equal("axxdef", new string(buffer));
        // The ranges overlap, with the destination ahead of the source: "axxd" lands at index 1
        // and gives "aaxxdf". This only works if the source is read before it is overwritten.
        Module1.wmemmove(buffer + 1, buffer, 4);
        Assert.Equal("aaxxdf", new string(buffer));
        // The ranges overlap the other way: "xxdf" from index 2 lands at index 0 and gives
        // "xxdfdf".
        Module1.wmemmove(buffer, buffer + 2, 4);
        Assert.Equal("xxdfdf", new string(buffer));
        // Index 6 still holds the terminator copied in at the start.
        Assert.Equal(0u, Module1.wcslen(buffer + 6));
    }

    [Fact]
    public void CopyPointerRangeReturnsTheEndOfWhatItWrote()
    {
        DotNetNS.IPBValue a, b, c;
        DotNetNS.IPBValue** from = stackalloc DotNetNS.IPBValue*[] { &a, &b, &c };
        DotNetNS.IPBValue** to = stackalloc DotNetNS.IPBValue*[3];
        // Three pointers are copied, so the returned end is to + 3.
        Assert.True(Module1.CopyPointerRange(from, from + 3, to, null, to, default) == to + 3);
        Assert.True(to[0] == &a && to[1] == &b && to[2] == &c);
    }
}
