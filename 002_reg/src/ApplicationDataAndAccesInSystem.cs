/// <summary>
/// Dostęp do plików danych programu (log) dla wszystkich użytkowników systemu.
/// </summary>
internal static class ApplicationDataAndAccesInSystem
{
    /// <summary>
    /// Zdejmuje z pliku atrybut "tylko do odczytu", aby każdy użytkownik mógł do niego dopisywać.
    /// </summary>
    public static void SetFileAttributes(string path)
    {
        System.IO.File.SetAttributes(path, System.IO.File.GetAttributes(path) & ~System.IO.FileAttributes.ReadOnly);
    }
}
