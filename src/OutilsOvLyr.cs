using ThinkGeo.MapSuite.Layers;
using System;
using System.Reflection;
using System.IO;

namespace _20190218_TicketViewAnalyseTerre
{
    /// <summary>
    /// Path helpers resolved against the folder of this assembly, not the working directory.
    /// </summary>
    public class OutilsOvLyr
    {
        #region Accesseur

        /// <summary>
        /// Récupérer le chemin du repertoire REFERENCETXT
        /// </summary>
        public static string PathRefTxtRaster
        {
            get { return pathMap(ConstantsMap.REP_REFERENCETXT); }
        }
        #endregion

        #region Asseceur public
        /// <summary>
        /// Récupérer le chemin du repertoire choisi
        /// </summary>
        /// <param name="nmRep">Choisir entre RASTER, RASTERTILE, SHP</param>
        /// <returns></returns>
        private static string pathMap(string nmRep)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // "RASTER" gives "<app dir>\RASTER". A rooted nmRep is returned unchanged by
            // Path.Combine.
            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(assembly.Location), nmRep);
        }

        /// <summary>
        /// Récupérer le chemin du répertoire indiqué en paramètre
        /// </summary>
        ///  <param name="chemin"> Permet d'indiquer le répertoire, relatif à celui de l'application</param> 
        ///  <returns> renvoi l'emplacement du chemin</returns> 
        public static string Path(string chemin)
        {
            return pathMap(chemin);
        }

        #endregion

        #region Outils
        /// <summary>
        /// Chaque niveau de zoom devient la moitié du niveau de zoom précédent
        /// Le réglage est limité à la dixième décimale
        /// </summary>
        /// <param name="zoomLv"></param>
        internal static void CustomScaleZoomLevel(ZoomLevelSet zoomLv)
        {
            // Level 2 is 2306999.1796875 and level 3 is 1153499.58984375. Each level is rounded
            // before it is halved again, so level 20 is about 8.8005.
            double ratio = 2;

            zoomLv.ZoomLevel01.Scale = Math.Round(4613998.359375, 10);
            zoomLv.ZoomLevel02.Scale = Math.Round(zoomLv.ZoomLevel01.Scale / ratio, 10);
            zoomLv.ZoomLevel03.Scale = Math.Round(zoomLv.ZoomLevel02.Scale / ratio, 10);
            zoomLv.ZoomLevel04.Scale = Math.Round(zoomLv.ZoomLevel03.Scale / ratio, 10);
            zoomLv.ZoomLevel05.Scale = Math.Round(zoomLv.ZoomLevel04.Scale / ratio, 10);
            zoomLv.ZoomLevel06.Scale = Math.Round(zoomLv.ZoomLevel05.Scale / ratio, 10);
            zoomLv.ZoomLevel07.Scale = Math.Round(zoomLv.ZoomLevel06.Scale / ratio, 10);
            zoomLv.ZoomLevel08.Scale = Math.Round(zoomLv.ZoomLevel07.Scale / ratio, 10);
            zoomLv.ZoomLevel09.Scale = Math.Round(zoomLv.ZoomLevel08.Scale / ratio, 10);
            zoomLv.ZoomLevel10.Scale = Math.Round(zoomLv.ZoomLevel09.Scale / ratio, 10);
            zoomLv.ZoomLevel11.Scale = Math.Round(zoomLv.ZoomLevel10.Scale / ratio, 10);
            zoomLv.ZoomLevel12.Scale = Math.Round(zoomLv.ZoomLevel11.Scale / ratio, 10);
            zoomLv.ZoomLevel13.Scale = Math.Round(zoomLv.ZoomLevel12.Scale / ratio, 10);
            zoomLv.ZoomLevel14.Scale = Math.Round(zoomLv.ZoomLevel13.Scale / ratio, 10);
            zoomLv.ZoomLevel15.Scale = Math.Round(zoomLv.ZoomLevel14.Scale / ratio, 10);
            zoomLv.ZoomLevel16.Scale = Math.Round(zoomLv.ZoomLevel15.Scale / ratio, 10);
            zoomLv.ZoomLevel17.Scale = Math.Round(zoomLv.ZoomLevel16.Scale / ratio, 10);
            zoomLv.ZoomLevel18.Scale = Math.Round(zoomLv.ZoomLevel17.Scale / ratio, 10);
            zoomLv.ZoomLevel19.Scale = Math.Round(zoomLv.ZoomLevel18.Scale / ratio, 10);
            zoomLv.ZoomLevel20.Scale = Math.Round(zoomLv.ZoomLevel19.Scale / ratio, 10);
        }
        #endregion
    }
}
