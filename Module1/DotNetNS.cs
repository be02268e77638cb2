namespace DotNetNS
{
    /// <summary>
    /// The value record. Module1's setters and getters address its bytes by offset; the last slot,
    /// the user-defined text list at 471, ends at 487. A zeroed record holds empty lists and texts.
    /// </summary>
    internal unsafe struct CPBValue
    {
        internal fixed byte bytes[487];
    }

    /// <summary>
    /// A value handed around only through pointers.
    /// </summary>
    internal struct IPBValue
    {
    }
}
