using System.IO;
using _20190218_TicketViewAnalyseTerre;

namespace TicketViewAnalyseTerre.Tests
{
    /// <summary>
    /// Writes a layer list with the given XmlCouche entries and reads it as the program does.
    /// </summary>
    internal static class ListeCouches
    {
        public static XmlCoucheCollection Charger(params string[] couches)
        {
            var fichier = Path.GetTempFileName();
            File.WriteAllText(fichier, "<XmlCoucheCollection>" + string.Concat(couches) + "</XmlCoucheCollection>");
            return XmlCoucheSerializer.DeserialiserXml(fichier);
        }
    }
}
