using System;
using System.Runtime.CompilerServices;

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
}
