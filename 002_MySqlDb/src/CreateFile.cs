using System.IO;

/// <summary>
/// Reads the key file that RegisterSoft.ValidKey is given.
/// </summary>
public class CreateFile
{
    public static string ReadFile(string path)
    {
        return File.ReadAllText(path);
    }
}
