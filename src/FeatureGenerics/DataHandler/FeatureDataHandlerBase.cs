using System;
using FeatureGenerics.Scripts;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility.Types;

namespace FeatureGenerics.DataHandler
{
    /// <summary>
    /// Base of a feature's data handler: holds the model and runs the feature's device reads and
    /// writes through its script, reporting every failure through ErrorMessage.
    /// </summary>
    public abstract class FeatureDataHandlerBase
    {
        protected FeatureDataHandlerBase(FeatureViewModel viewModel, string featureId)
        {
            Model = viewModel;
            FeatureId = featureId;
            TempModel = (FeatureViewModel)viewModel.Clone();
        }

        /// <summary>
        /// Raised with a message, and the exception where there is one, when a job fails.
        /// </summary>
        public event Action<string, Exception> ErrorMessage;

        public FeatureViewModel Model { get; }

        /// <summary>
        /// Where device reads land: a clone of Model made when the handler is created.
        /// </summary>
        public FeatureViewModel TempModel { get; }

        public string FeatureId { get; }

        public FeatureScript Script { get; internal set; }

        public NetworkNode ReadNode { get; set; }

        public NetworkNode WriteNode { get; set; }

        public abstract void ReadEnabled();

        public abstract void WriteEnabled();

        public abstract void ReadConfiguration();

        public abstract void WriteConfiguration();

        /// <summary>
        /// Takes what a finished read queued under featureName left in the script into TempModel.
        /// </summary>
        public abstract void HandleFeatureDataReceived(string featureName);

        protected void InvokeErrorMessage(string message, Exception exception)
        {
            ErrorMessage?.Invoke(message, exception);
        }

        /// <summary>
        /// Runs a script call; when a read queued under featureName has finished, hands it to
        /// HandleFeatureDataReceived. An exception is reported, not passed on.
        /// </summary>
        protected void ExecuteReadWriteFunction(Action function, string featureName)
        {
            Action<string, ReadWriteStatus> onFinished = (name, status) =>
            {
                if (name == featureName && status == ReadWriteStatus.Setting)
                {
                    HandleFeatureDataReceived(name);
                }
            };
            Script.ActionFinished += onFinished;
            try
            {
                function();
            }
            catch (Exception exception)
            {
                InvokeErrorMessage(exception.Message, exception);
            }
            finally
            {
                Script.ActionFinished -= onFinished;
            }
        }
    }
}
