// Stand-in: the host program's comm layer interface, with only the memory-bank calls that
// FeatureScript makes. The host hands in the real one.
using NetworkLayout;

namespace CommLayerInterface
{
    public interface ICommunicationManager
    {
        /// <summary>
        /// Returns length bytes of the node's bank, starting at address.
        /// </summary>
        byte[] ReadMemoryBank(NetworkNode node, ushort bank, byte address, byte length);

        void WriteMemoryBank(NetworkNode node, ushort bank, byte address, byte[] data);

        void UnlockMemoryBank(NetworkNode node, ushort bank);

        void LockMemoryBank(NetworkNode node, ushort bank);
    }
}
