using CommLayerInterface;
using FeatureGenerics.DataHandler;

namespace FeatureCodedMains
{
    /// <summary>
    /// What the host calls to get the feature.
    /// </summary>
    public static class CodedMainsFeature
    {
        /// <summary>
        /// Returns the feature's data handler for the model, reading and writing the device through
        /// the host's comm layer. The handler is also the feature's IFileDataHandler.
        /// </summary>
        public static FeatureDataHandlerBase Create(CodedMainsViewModel viewModel, ICommunicationManager commManager)
        {
            return new CodedMainsDataHandler(viewModel) { Script = new CodedMainsDevice(commManager) };
        }
    }
}
