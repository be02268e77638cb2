namespace App.Progress
{
    /// <summary>
    /// A progress state, kept by Module1 at fixed addresses.
    /// </summary>
    internal struct State
    {
    }
}
