// Stand-in for the ThinkGeo MapSuite map engine: keeps what the program sets and draws nothing.
using ThinkGeo.MapSuite.Layers;

namespace ThinkGeo.MapSuite.WpfDesktopEdition
{
    /// <summary>
    /// A SQL Server layer. It keeps its settings and connects to nothing, since no drawing is done.
    /// </summary>
    public class MsSqlFeatureLayer : Layer
    {
        public MsSqlFeatureLayer(string connectionString, string tableName, string featureIdColumn)
        {
            ConnectionString = connectionString;
            TableName = tableName;
            FeatureIdColumn = featureIdColumn;
        }

        public string ConnectionString { get; }

        public string TableName { get; }

        public string FeatureIdColumn { get; }

        public string CustomGeometryColumnName { get; set; }

        public string SchemaName { get; set; }

        public int Srid { get; set; }
    }
}
