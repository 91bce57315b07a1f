/*
 * Drives the coded-mains feature from start to finish against an in-memory bus with one node. It
 * switches the feature on and reads the switch back. It then sets fade time and scenes, corrects
 * the model, writes it and dumps the bank. Finally it reads the settings back and saves the model
 * to file data and loads it again. Device reads land in the handler's TempModel, and errors the
 * handler reports reach the console through the ErrorMessage subscription.
 */
using System;
using System.Linq;
using DeviceLayerInterface;
using FeatureCodedMains;
using FeatureGenerics.DataHandler;
using NetworkLayout;
using Utility;

namespace Example
{
    /// <summary>
    /// Does the host's part: the stand-in bus with one node, a model and the start, then each job
    /// once, printing what comes back and every error event.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var bus = new StandInBus();
            var node = new NetworkNode();
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");
            FeatureDataHandlerBase handler = CodedMainsFeature.Create(model, bus);
            // Both nodes are set before the first read or write. They are one node here because
            // the bus keeps bytes per node, so a read from another node would not see what was
            // written.
            handler.ReadNode = node;
            handler.WriteNode = node;
            handler.ErrorMessage += (message, exception) => Console.WriteLine("Error event: " + message);

            model.FeatureEnabled = true;
            // WriteEnabled unlocks the bank before writing, since the bus ignores writes to a
            // locked bank. ReadEnabled then fills TempModel, so the next line prints the device's
            // value.
            handler.WriteEnabled();
            handler.ReadEnabled();
            Console.WriteLine("Enabled read from the device: " + handler.TempModel.FeatureEnabled);

            model.FadeTime.Value = 4;
            model.Scene4.Value = 4;
            model.Scene5.Value = 5;
            model.Scene6.Value = 6;
            model.Scene7.Value = 7;
            model.Scene8.Value = 8;
            model.Scene9.Value = 9;
            model.Scene10.Value = 10;
            model.Scene11.Value = 11;
            Console.WriteLine("Model valid: " + model.IsValid + model.SceneStatusMessage());
            // Correct runs the range checks, then the feature's own correction, then Validate. The
            // correction changes what the feature's rule rejects, such as a scene 0 outside 0, 1,
            // 2 and 255.
            model.Correct();
            Console.WriteLine("Corrected: scene 0 is " + model.Scene0.Value + ", model valid: " + model.IsValid);
            handler.WriteConfiguration();
            // Reads 26 bytes from the start of the script's only bank; bytes never written come
            // back as 0.
            var bank = bus.ReadMemoryBank(node, (ushort)ConstantLookup.cv(21), 0, 26);
            Console.WriteLine("Bank " + ConstantLookup.cv(21) + " on the device: " + string.Join(" ", bank));
            // DeviceTests shows this read, after a write, failing with an
            // IndexOutOfRangeException. The failure is reported through ErrorMessage and leaves
            // TempModel as it was.
            handler.ReadConfiguration();
            Console.WriteLine("Fade time in TempModel after the read: " + ((CodedMainsViewModelData)handler.TempModel).FadeTime.Value);

            var fileHandler = (IFileDataHandler)handler;
            FeatureData data = fileHandler.GetFeatureData(true);
            // Each item is a one-row, one-column table named after the item, so Rows[0][0] is its
            // value.
            Console.WriteLine("Saved " + data.FeatureId + ": " + string.Join(", ", data.ItemData.Values.Select(item => item.ItemName + "=" + item.FeatureData.Rows[0][0])));
            // SetFeatureData returns a new model and leaves handler.Model unchanged; Model.Copy
            // would apply the result.
            var loaded = (CodedMainsViewModelData)fileHandler.SetFeatureData(data, true, true);
            Console.WriteLine("Loaded: enabled " + loaded.FeatureEnabled + ", fade time " + loaded.FadeTime.Value + ", valid " + loaded.IsValid);
        }
    }
}
