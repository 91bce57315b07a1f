namespace FeatureGenerics
{
    /// <summary>
    /// Messages of the feature framework; each is a format whose {0} names the feature or model.
    /// </summary>
    public static class FeatureGenericStrings
    {
        public const string DataHandler_Error_WhileLoadingFeatureValues = "An error occurred while loading the values of feature {0}.";
        public const string DataHandler_Error_FeatureDataIsInvalid = "The data of feature {0} is invalid and is not saved.";
        public const string Validator_IncorrectModelProvided = "An incorrect model was provided; expected {0}.";
    }
}
