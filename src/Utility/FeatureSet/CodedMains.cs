namespace Utility.FeatureSet
{
    /// <summary>
    /// The coded-mains item names: the keys of the model's parameters, the file's items and the
    /// script's tables.
    /// </summary>
    public static class CodedMains
    {
        public const string Enabled = "Enabled";
        /// <summary>
        /// The name under which all the settings are read and written to the device at once.
        /// </summary>
        public const string Values = "Values";
        public const string Override = "Override";
        public const string FadeTime = "FadeTime";
        public const string FastFadeTime = "FastFadeTime";
        public const string FallbackDetectionTime = "FallbackDetectionTime";
        public const string PowerOnLevel = "PowerOnLevel";
        public const string Scene0 = "Scene0";
        public const string Scene1 = "Scene1";
        public const string Scene2 = "Scene2";
        public const string Scene3 = "Scene3";
        public const string Scene4 = "Scene4";
        public const string Scene5 = "Scene5";
        public const string Scene6 = "Scene6";
        public const string Scene7 = "Scene7";
        public const string Scene8 = "Scene8";
        public const string Scene9 = "Scene9";
        public const string Scene10 = "Scene10";
        public const string Scene11 = "Scene11";
        public const string Scene12 = "Scene12";
    }
}
