namespace IDW
{
    /// <summary>
    /// Texts shared by the message boxes: the line break inside a message and the box titles.
    /// </summary>
    public class Global
    {
        public const string crlf = "\r\n";
        public const string HINWEIS = "Hinweis";
        public const string ERROR = "Fehler";
    }
}
