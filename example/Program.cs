using System;
using SQLServerDDLExtract;

/// <summary>
/// Prints the DDL of one table: SERVER DATABASE SCHEMA TABLE [UID PWD]. SQL Server authentication
/// is used when UID is given, else Windows authentication. Each argument travels in a value record
/// before it reaches DDLExtract, as a caller's values do.
/// </summary>
internal static class Program
{
    private static int Main(string[] args)
    {
        if (args.Length < 4 || args.Length > 6)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- SERVER DATABASE SCHEMA TABLE [UID PWD]");
            return 2;
        }
        string[] values = new string[6];
        for (int i = 0; i < args.Length; i++)
        {
            values[i] = Carry(args[i]);
        }
        DDLExtract extract = new DDLExtract();
        if (!extract.DBConnect(values[0], values[4], values[5]))
        {
            Console.WriteLine(extract.LastError);
            return 1;
        }
        Console.WriteLine(extract.TableDDL(values[1], values[2], values[3], true));
        return 0;
    }

    private static unsafe string Carry(string value)
    {
        DotNetNS.CPBValue record = default;
        char* text;
        fixed (char* chars = value)
        {
            Module1.SetString(&record, chars, 0);
        }
        Module1.GetString(&record, &text);
        return new string(text);
    }
}
