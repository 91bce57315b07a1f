using FeatureGenerics.ViewModel;

namespace FeatureGenerics.Validator
{
    /// <summary>
    /// The two methods that a feature's validator gives its view model.
    /// </summary>
    public static class ViewModelValidator
    {
        /// <summary>
        /// Marks what the feature's own rules find wrong, after the range checks.
        /// </summary>
        public delegate void ValidateModel(FeatureViewModel viewModel);

        /// <summary>
        /// Sets what the feature's own rules find wrong to a value that they accept.
        /// </summary>
        public delegate void CorrectModel(FeatureViewModel viewModel);
    }
}
