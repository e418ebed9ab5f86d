// The host's console: starts on the MainMenu scene and reads one command a line from standard input.
// The first argument, when given, names the file that keeps the saved preferences between runs.
using System;

Host.Start(args.Length > 0 ? args[0] : null);
string line;
while ((line = Console.ReadLine()) != null)
{
    try
    {
        if (!Host.Execute(line)) break;
    }
    catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
    {
        Console.WriteLine("error: " + e.Message);
    }
}
