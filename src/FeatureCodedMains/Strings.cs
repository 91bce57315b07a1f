/*
 * Holds the display texts of the coded-mains feature: one label per setting, from override to
 * scene 12, and the message for the feature's rule on scene 0. They are constants, so their text
 * is compiled into each place that uses them.
 */
namespace FeatureCodedMains
{
    /// <summary>
    /// The feature's labels and messages.
    /// </summary>
    public static class Strings
    {
        public const string CodedMains_Woverride = "Override";
        public const string CodedMains_Wfade_time = "Fade time";
        public const string CodedMains_Wfast_fade_time = "Fast fade time";
        public const string CodedMains_Wfallback_detection_time = "Fallback detection time";
        public const string CodedMains_Wpower_on_level = "Power-on level";
        /// <summary>
        /// Scene 0 is the only scene whose value the feature's own rule limits, as SceneValidation
        /// below states.
        /// </summary>
        public const string CodedMains_Wscene0 = "Scene 0 (default scene)";
        public const string CodedMains_Wscene1 = "Scene 1";
        public const string CodedMains_Wscene2 = "Scene 2";
        public const string CodedMains_Wscene3 = "Scene 3";
        public const string CodedMains_Wscene4 = "Scene 4";
        public const string CodedMains_Wscene5 = "Scene 5";
        public const string CodedMains_Wscene6 = "Scene 6";
        public const string CodedMains_Wscene7 = "Scene 7";
        public const string CodedMains_Wscene8 = "Scene 8";
        public const string CodedMains_Wscene9 = "Scene 9";
        public const string CodedMains_Wscene10 = "Scene 10";
        public const string CodedMains_Wscene11 = "Scene 11";
        public const string CodedMains_Wscene12 = "Scene 12";
        /// <summary>
        /// The message text states the rule that Correct enforces: scene 0 holds one of four
        /// values.
        /// </summary>
        public const string SceneValidation = "The default scene (scene 0) must be 0, 1, 2 or 255.";
    }
}
