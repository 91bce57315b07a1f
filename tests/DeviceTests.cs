/*
 * Checks the handler's device reads and writes against an in-memory bus. Every byte is read
 * through ByteAt from the one bank that the script uses, and the bank's addresses are written as
 * ConstantLookup.cv calls. Reported errors are collected as their exceptions, so a test can assert
 * on the kind of failure.
 */
using System;
using System.Collections.Generic;
using DeviceLayerInterface;
using FeatureCodedMains;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using NetworkLayout;
using Utility;
using Utility.FeatureSet;
using Xunit;

namespace Tests
{
    public class DeviceTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test starts with an empty, locked
        /// bus.
        /// </summary>
        private readonly StandInBus bus = new StandInBus();
        private readonly NetworkNode node = new NetworkNode();
        private readonly List<Exception> errors = new List<Exception>();

        /// <summary>
        /// Read and write use the same node, so a read sees what a write left.
        /// </summary>
        private FeatureDataHandlerBase Start(CodedMainsViewModel model)
        {
            var handler = CodedMainsFeature.Create(model, bus);
            handler.ReadNode = node;
            handler.WriteNode = node;
            handler.ErrorMessage += (message, exception) => errors.Add(exception);
            return handler;
        }

        private byte ByteAt(int address)
        {
            // Reads through the bus directly, outside the handler, so the check does not depend on
            // the feature's own read.
            return bus.ReadMemoryBank(node, (ushort)ConstantLookup.cv(21), (byte)address, 1)[0];
        }

        [Fact]
        public void WriteEnabledUnlocksAndWritesTheSwitch()
        {
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");
            model.FeatureEnabled = true;

            // The bank starts locked, so the switch byte only appears because WriteEnabled unlocks
            // it before writing.
            Start(model).WriteEnabled();

            Assert.Equal(ConstantLookup.cv(1), ByteAt(ConstantLookup.cv(5)));
            Assert.Empty(errors);
        }

        [Fact]
        public void ReadEnabledLandsInTempModel()
        {
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");
            var handler = Start(model);
            // Puts the switch on the device by hand, then locks the bank again as it was.
            bus.UnlockMemoryBank(node, (ushort)ConstantLookup.cv(21));
            bus.WriteMemoryBank(node, (ushort)ConstantLookup.cv(21), (byte)ConstantLookup.cv(5), new[] { (byte)ConstantLookup.cv(1) });
            bus.LockMemoryBank(node, (ushort)ConstantLookup.cv(21));

            handler.ReadEnabled();

            Assert.True(handler.TempModel.FeatureEnabled);
            // The read changed only TempModel, so the model and TempModel now differ on Enabled.
            Assert.False(model.FeatureEnabled);
            Assert.False(model.EqualsViewModelFromDevice(handler.TempModel, true, false));

            // Writing the model's false and reading it back brings TempModel into agreement with
            // the model.
            handler.WriteEnabled();
            handler.ReadEnabled();

            Assert.False(handler.TempModel.FeatureEnabled);
            Assert.True(model.EqualsViewModelFromDevice(handler.TempModel, true, false));
            Assert.Empty(errors);
        }

        [Fact]
        public void WriteConfigurationPutsEachSettingAtItsAddress()
        {
            var model = SettingsModelTests.ValidModel();
            model.Override.Value = true;

            Start(model).WriteConfiguration();

            // Override true is stored as the byte 1.
            Assert.Equal(1, ByteAt(ConstantLookup.cv(6)));
            var addresses = new Dictionary<string, int>
            {
                { CodedMains.FadeTime, ConstantLookup.cv(7) },
                { CodedMains.FastFadeTime, ConstantLookup.cv(8) },
                { CodedMains.FallbackDetectionTime, ConstantLookup.cv(9) },
                { CodedMains.PowerOnLevel, ConstantLookup.cv(10) },
                { CodedMains.Scene0, ConstantLookup.cv(11) },
                { CodedMains.Scene1, ConstantLookup.cv(12) },
                { CodedMains.Scene2, ConstantLookup.cv(13) },
                { CodedMains.Scene3, ConstantLookup.cv(14) },
                { CodedMains.Scene4, ConstantLookup.cv(15) },
                { CodedMains.Scene5, ConstantLookup.cv(16) },
                { CodedMains.Scene6, ConstantLookup.cv(17) },
                { CodedMains.Scene7, ConstantLookup.cv(18) },
                { CodedMains.Scene8, ConstantLookup.cv(2) },
                { CodedMains.Scene9, ConstantLookup.cv(22) },
                { CodedMains.Scene10, ConstantLookup.cv(23) },
                { CodedMains.Scene11, ConstantLookup.cv(24) },
                { CodedMains.Scene12, ConstantLookup.cv(25) },
            };
            foreach (var address in addresses)
            {
                // Every setting checked here is a byte parameter, so each is compared directly
                // with the byte at its address.
                Assert.Equal(((Parameter<byte>)model.Parameters[address.Key]).Value, ByteAt(address.Value));
            }
            Assert.Empty(errors);
        }

        [Fact]
        public void ReadConfigurationThatCannotCompleteIsReported()
        {
            var model = SettingsModelTests.ValidModel();
            var handler = Start(model);
            handler.WriteConfiguration();

            // Reading the settings back fails with an IndexOutOfRangeException. The failure is
            // reported once instead of thrown.
            handler.ReadConfiguration();

            Assert.IsType<IndexOutOfRangeException>(Assert.Single(errors));
            // After the failed read, the model keeps its fade time of 3 and TempModel still equals
            // it, so nothing from the failed read landed.
            Assert.Equal(3, model.FadeTime.Value);
            Assert.True(model.EqualsViewModelFromDevice(handler.TempModel, true, true));
        }

        [Fact]
        public void ScriptUsesOneBank()
        {
            var handler = Start(new CodedMainsViewModel("CodedMains", "Coded mains"));

            Assert.Equal(new ushort[] { (ushort)ConstantLookup.cv(21) }, handler.Script.UsedMemoryBanks());
        }
    }
}
