using System.Data;

namespace FeatureGenerics.DataHandler
{
    /// <summary>
    /// One item of a feature in the configuration file, with its table.
    /// </summary>
    public class FeatureItemData
    {
        public string ItemName { get; set; }

        public DataTable FeatureData { get; set; }
    }
}
