/*
 * Holds the folder and file names used to find map data, and turns the text values read from the
 * layer XML into layer kinds and drawing colours. RenvoyerTypeCouche is strict and throws on an
 * unknown word, while RenvoyerCouleur falls back to black, so a misspelt type stops loading but a
 * misspelt colour only changes how the layer looks.
 */
using System;
using ThinkGeo.MapSuite.Drawing;

namespace _20190218_TicketViewAnalyseTerre
{
    public class ConstantsMap
    {
        // Constantes : Couche .map
        public const string REFERENCETXT = "REFERENCEFILE_V3.TXT";
        public const string NOMOVERLAYRASTER = "RASTEROVERLAY";
        public const string NOMOVERLAYLAYER = "LAYEROVERLAY";
        public const string REP_RASTER = "RASTER";
        public const string REP_REFERENCETXT = "REFERENCETXT";

        // Constantes : Couche shapefile et sql
        public const string FICHIERXML = "ListeCouchesACharger.xml";

        /// <summary>
        /// Renvoyer le type de la couche
        /// </summary>
        /// <param name="typeCouche"></param>
        /// <returns></returns>
        public static TypeCouche RenvoyerTypeCouche(string typeCouche)
        {
            // The comparison ignores case, so "Shape" and "SHAPE" both give shp; a null argument
            // fails on ToLower before the switch is reached.
            switch (typeCouche.ToLower())
            {
                case "shape":
                    return TypeCouche.shp;
                case "raster":
                    return TypeCouche.raster;
                case "sql":
                    return TypeCouche.sql;
                // Any other word throws, including "shp" itself, since only "shape" maps to shp.
                default: throw new System.IO.FileFormatException("mauvais parsage dans le fichier xml");
            }
        }

        /// <summary>
        /// Renvoyer la couleur de la colonne
        /// </summary>
        /// <param name="couleur"></param>
        /// <returns></returns>
        public static GeoColor RenvoyerCouleur(string couleur)
        {
            switch(couleur.ToLower())
            {
                case "rouge":
                    return GeoColor.SimpleColors.Red;
                case "jaune":
                    return GeoColor.SimpleColors.Yellow;
                case "bleu":
                    return GeoColor.SimpleColors.Blue;
                case "orange":
                    return GeoColor.SimpleColors.Orange;
                case "rose":
                    return GeoColor.StandardColors.Pink;
                // Unknown or misspelt colour names draw in black instead of failing.
                default:
                    return GeoColor.SimpleColors.Black;
            }
        }
        public enum TypeCouche
        {
            shp,
            raster,
            sql
        }
    }
}
