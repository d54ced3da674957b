using ThinkGeo.MapSuite.Layers;
using ThinkGeo.MapSuite.Styles;
using ThinkGeo.MapSuite.Drawing;

namespace _20190218_TicketViewAnalyseTerre
{
    /// <summary>
    /// Base for layer definitions. The display projection is always an int; the layer projection is
    /// an int or a string.
    /// </summary>
    public abstract class LayerBase
    {
        internal abstract Layer CreateLayer(int projectionAffichage);
        internal abstract Layer CreateLayer(int projectionLayer, int projectionAffichage);
        internal abstract Layer CreateLayer(string internalProjection, int projectionAffichage);

        // Overlay de la couche
        public string NomOverlay
        { get; set; }

        // Nom de la couche
        public string NomLayer
        { get; set; }

        // Ordre d'affichage de la couche dans l'overlay 
        public int OrderDisplay
        { get; set; }

        // Affichage de la couche true/false
        public bool? Visible
        { get; set; }

        // Degré de transparence de la couche
        public double? Transparence
        { get; set; }

        public LayerBase(string nomLayer, string nomOverlay, int orderDisplay, bool? visible)
        {
            NomLayer = nomLayer;
            NomOverlay = nomOverlay;
            OrderDisplay = orderDisplay;
            Visible = visible;
            // Every instance starts at 255, whatever is passed in; callers change it afterwards.
            Transparence = 255;
        }
    }
}
