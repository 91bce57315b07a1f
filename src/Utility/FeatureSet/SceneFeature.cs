namespace Utility.FeatureSet
{
    public static class SceneFeature
    {
        /// <summary>
        /// The text that every scene item's name contains and no other item's name does.
        /// </summary>
        public const string SceneOverrideString = "Scene";
    }
}
