using System;
using System.Collections.Generic;
using System.Data;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using Utility.Types;

namespace FeatureGenerics.Scripts
{
    /// <summary>
    /// Base of a feature's device script: the tables of read values by name, the queue of device
    /// actions and the memory-bank calls on the host's comm layer.
    /// </summary>
    public abstract class FeatureScript
    {
        private readonly ICommunicationManager commManager;

        /// <param name="commManager">The host's comm layer.</param>
        /// <param name="context">Taken and not used; CodedMainsScript passes null.</param>
        protected FeatureScript(ICommunicationManager commManager, object context)
        {
            this.commManager = commManager;
        }

        /// <summary>
        /// Raised with the name and status of a queued action when it has finished.
        /// </summary>
        internal event Action<string, ReadWriteStatus> ActionFinished;

        protected Dictionary<string, DataTable> FeatureData { get; } = new Dictionary<string, DataTable>();

        public DataTable GetData(string name)
        {
            return FeatureData[name];
        }

        public virtual List<ushort> UsedMemoryBanks()
        {
            return new List<ushort>();
        }

        /// <summary>
        /// Runs the action at once, so that actions run in the order queued, then tells the
        /// handler that it has finished.
        /// </summary>
        protected void QueueAction(Action action, string name, ReadWriteStatus status, NetworkNode node)
        {
            action();
            ActionFinished?.Invoke(name, status);
        }

        protected void ReadMemoryBank(ushort bank, byte address, byte length, Action<CommunicationMessage> callback, NetworkNode node)
        {
            callback(new CommunicationMessage { Data = commManager.ReadMemoryBank(node, bank, address, length) });
        }

        protected void WriteMemoryBank(ushort bank, byte address, byte[] data, NetworkNode node)
        {
            commManager.WriteMemoryBank(node, bank, address, data);
        }

        protected void UnlockMemoryBank(ushort bank, NetworkNode node)
        {
            commManager.UnlockMemoryBank(node, bank);
        }

        protected void LockMemoryBank(ushort bank, NetworkNode node)
        {
            commManager.LockMemoryBank(node, bank);
        }
    }
}
