// Stand-in for the Infragistics string resources (global SR) that 016 reads: returns the key (with the args).
// Internal, seen only by 016 (InternalsVisibleTo in AssemblyInfo.cs), so it takes no global name from anyone else.
internal static class SR
{
    internal static string GetString(string name) { return name; }
    internal static string GetString(string name, params object[] args) { return args == null || args.Length == 0 ? name : name + ": " + string.Join(", ", args); }
}
