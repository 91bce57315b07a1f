// Stand-in: a bus of devices in memory, in place of the host's comm layer and the devices on it;
// it gives the namespace DeviceLayerInterface, which the script files import. It keeps each
// node's bank bytes (a byte never written reads 0), starts every bank locked, ignores a write to
// a locked bank and answers a read with the bytes asked for.
using System.Collections.Generic;
using CommLayerInterface;
using NetworkLayout;

namespace DeviceLayerInterface
{
    public class StandInBus : ICommunicationManager
    {
        private readonly Dictionary<(NetworkNode, ushort, int), byte> memory = new Dictionary<(NetworkNode, ushort, int), byte>();
        private readonly HashSet<(NetworkNode, ushort)> unlockedBanks = new HashSet<(NetworkNode, ushort)>();

        public byte[] ReadMemoryBank(NetworkNode node, ushort bank, byte address, byte length)
        {
            var data = new byte[length];
            for (int i = 0; i < length; i++)
            {
                memory.TryGetValue((node, bank, address + i), out data[i]);
            }
            return data;
        }

        public void WriteMemoryBank(NetworkNode node, ushort bank, byte address, byte[] data)
        {
            if (!unlockedBanks.Contains((node, bank)))
            {
                return;
            }
            for (int i = 0; i < data.Length; i++)
            {
                memory[(node, bank, address + i)] = data[i];
            }
        }

        public void UnlockMemoryBank(NetworkNode node, ushort bank)
        {
            unlockedBanks.Add((node, bank));
        }

        public void LockMemoryBank(NetworkNode node, ushort bank)
        {
            unlockedBanks.Remove((node, bank));
        }
    }
}
