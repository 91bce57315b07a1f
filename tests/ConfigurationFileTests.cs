/*
 * Checks saving the coded-mains model to file data and loading it back through the handler's
 * IFileDataHandler side, without touching a device. Each test builds its handlers with Start,
 * which collects every reported error message, so a test can assert on exactly what was reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DeviceLayerInterface;
using FeatureCodedMains;
using FeatureGenerics;
using FeatureGenerics.DataHandler;
using FeatureGenerics.ViewModel;
using Utility.FeatureSet;
using Xunit;

namespace Tests
{
    public class ConfigurationFileTests
    {
        private readonly List<string> errors = new List<string>();

        /// <summary>
        /// No nodes are set, because the file calls read and write only models and file data.
        /// </summary>
        private FeatureDataHandlerBase Start(CodedMainsViewModel model)
        {
            var handler = CodedMainsFeature.Create(model, new StandInBus());
            handler.ErrorMessage += (message, exception) => errors.Add(message);
            return handler;
        }

        [Fact]
        public void SaveWritesEveryItemAsAOneRowTable()
        {
            var model = SettingsModelTests.ValidModel();
            model.FeatureEnabled = true;
            var handler = Start(model);

            var data = ((IFileDataHandler)handler).GetFeatureData(true);

            Assert.Equal(nameof(CodedMains), data.FeatureId);
            Assert.Equal(handler.FeatureId, data.FeatureId);
            Assert.Equal(model.FeatureVersion, data.FeatureVersion);
            Assert.Equal(model.FeatureIdExtension, data.FeatureIdExtension);
            // There are 19 items: Enabled plus the 18 parameters from Override to Scene12; the
            // Values name is not an item.
            Assert.Equal(19, data.ItemData.Count);
            foreach (var item in data.ItemData)
            {
                var table = item.Value.FeatureData;
                Assert.Equal(item.Key, item.Value.ItemName);
                Assert.Equal(item.Key, table.TableName);
                Assert.Equal(item.Key, table.Columns.Cast<System.Data.DataColumn>().Single().ColumnName);
                // Enabled's table holds the true set above. For the other items, dynamic reads
                // Value from whichever Parameter<T> the item is.
                var expected = item.Key == CodedMains.Enabled ? true : ((dynamic)model.Parameters[item.Key]).Value;
                Assert.Equal(expected, table.Rows.Cast<System.Data.DataRow>().Single()[item.Key]);
            }
            // The column types follow the parameter types: bool for Override, byte for a scene.
            Assert.Equal(typeof(bool), data.ItemData[CodedMains.Override].FeatureData.Columns[0].DataType);
            Assert.Equal(typeof(byte), data.ItemData[CodedMains.Scene12].FeatureData.Columns[0].DataType);

            // GetFeatureData(false) gives only the header: the same id and no items.
            var header = ((IFileDataHandler)handler).GetFeatureData(false);
            Assert.Equal(data.FeatureId, header.FeatureId);
            Assert.Empty(header.ItemData);
            Assert.Empty(errors);
        }

        [Fact]
        public void AnInvalidModelIsReportedAndNotSaved()
        {
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");
            // A fresh model fails validation, so the handler refuses to save it and reports the
            // invalid-data message once.
            model.Validate();
            var handler = Start(model);

            Assert.False(((IFileDataHandler)handler).IsDataValidForSaving());
            var data = ((IFileDataHandler)handler).GetFeatureData(true);

            Assert.Empty(data.ItemData);
            Assert.Equal(new[] { string.Format(FeatureGenericStrings.DataHandler_Error_FeatureDataIsInvalid, handler.FeatureId) }, errors);
        }

        [Fact]
        public void LoadReturnsANewModelWithWhatIsAllowed()
        {
            var saved = SettingsModelTests.ValidModel();
            saved.FeatureEnabled = true;
            var data = ((IFileDataHandler)Start(saved)).GetFeatureData(true);
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");
            model.Validate();
            var handler = Start(model);

            // Loads a ValidModel save, enabled, into a handler whose own model is fresh.
            var result = ((IFileDataHandler)handler).SetFeatureData(data, true, true);

            Assert.True(saved.EqualsViewModelFromDevice(result, true, true));
            Assert.True(result.IsValid);
            Assert.False(model.FeatureEnabled);
            // The fresh model keeps its own fade time of 8 rather than the saved 3, which shows
            // that loading builds a new model.
            Assert.Equal(8, model.FadeTime.Value);
            // Copy is what puts the loaded values into the handler's model.
            handler.Model.Copy(result);
            Assert.True(saved.EqualsViewModelFromDevice(model, true, true));

            var fresh = new CodedMainsViewModel("CodedMains", "Coded mains");
            // With allowLoadingEnabled false, Enabled stays false while every setting still comes
            // from the file.
            var withoutEnabled = ((IFileDataHandler)Start(fresh)).SetFeatureData(data, false, true);
            Assert.False(withoutEnabled.FeatureEnabled);
            Assert.True(saved.EqualsViewModelFromDevice(withoutEnabled, false, true));

            // With allowLoadingConfiguration false, Enabled comes from the file but the settings
            // are the fresh model's.
            var withoutSettings = ((IFileDataHandler)Start(fresh)).SetFeatureData(data, true, false);
            Assert.True(withoutSettings.FeatureEnabled);
            Assert.True(fresh.EqualsViewModelFromDevice(withoutSettings, false, true));
            Assert.Empty(errors);
        }

        [Theory]
        [InlineData(CodedMains.Enabled)]
        [InlineData(CodedMains.Scene12)]
        public void LoadingDataWithoutAnItemIsReported(string missing)
        {
            var data = ((IFileDataHandler)Start(SettingsModelTests.ValidModel())).GetFeatureData(true);
            data.ItemData.Remove(missing);
            var handler = Start(new CodedMainsViewModel("CodedMains", "Coded mains"));

            // A missing item, whether the switch or a scene, makes loading return null and report
            // the loading message once.
            Assert.Null(((IFileDataHandler)handler).SetFeatureData(data, true, true));
            Assert.Equal(new[] { string.Format(FeatureGenericStrings.DataHandler_Error_WhileLoadingFeatureValues, handler.FeatureId) }, errors);
        }
    }
}
