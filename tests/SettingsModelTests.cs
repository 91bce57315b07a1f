/*
 * Unit tests for the coded-mains settings model: defaults, validation of scenes and times,
 * automatic correction, cloning, copying and comparing with a model read from a device. ValidModel
 * builds a model that passes validation, and each test then changes single settings on it.
 * OtherViewModel stands in for a model of another feature, which Copy must reject and comparisons
 * must treat as unequal.
 */
using System;
using System.Linq;
using FeatureCodedMains;
using FeatureGenerics.ViewModel;
using Utility.FeatureSet;
using Xunit;

namespace Tests
{
    public class SettingsModelTests
    {
        /// <summary>
        /// A model of another feature, for Copy and compare.
        /// </summary>
        private class OtherViewModel : FeatureViewModel
        {
            public OtherViewModel() : base("Other", "Other", 1, null)
            {
                InitializeParameterDictionary();
            }

            public override void InitializeParameterDictionary()
            {
                Parameters = new System.Collections.Generic.Dictionary<string, Parameter>();
            }

            public override object Clone()
            {
                return new OtherViewModel();
            }

            /// <summary>
            /// Returns false whatever it is given.
            /// </summary>
            public override bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
            {
                return false;
            }
        }

        /// <summary>
        /// A valid model whose settings all differ from the defaults and from each other.
        /// </summary>
        internal static CodedMainsViewModel ValidModel()
        {
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");
            // Byte parameters get 3, 4, 5 and so on in dictionary order, so none keeps its default
            // and no two are equal. The first one gets 3, which is the FadeTime value later tests
            // expect.
            byte value = 3;
            foreach (var parameter in model.Parameters.Values.OfType<Parameter<byte>>())
            {
                parameter.Value = value++;
            }
            // Scene0 is reset to 0 because the counting above leaves it at a value that breaks the
            // default-scene rule (see the next test).
            model.Scene0.Value = 0;
            // Override defaults to true, so this moves it off the default too.
            model.Override.Value = false;
            return model;
        }

        [Fact]
        public void NewModelHasTheDefaults()
        {
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");

            Assert.Equal(8, model.FadeTime.Value);
            Assert.Equal(26, model.FastFadeTime.Value);
            Assert.Equal(6, model.FallbackDetectionTime.Value);
            Assert.Equal(19, model.PowerOnLevel.Value);
            Assert.True(model.Override.Value);
            Assert.False(model.FeatureEnabled);
            Assert.True(model.HasEnabled);
        }

        [Fact]
        public void ValidateMarksTheDefaultScenesAboveTheirMaximum()
        {
            var model = new CodedMainsViewModel("CodedMains", "Coded mains");

            // With the defaults, Scene4 to Scene11 fail validation.
            model.Validate();

            var invalid = new[] { CodedMains.Scene4, CodedMains.Scene5, CodedMains.Scene6, CodedMains.Scene7, CodedMains.Scene8, CodedMains.Scene9, CodedMains.Scene10, CodedMains.Scene11 };
            // Assert.Equal compares the sequences in order, so the names must come out in
            // dictionary order.
            Assert.Equal(invalid, model.Parameters.Values.Where(p => p.Status == ParameterStatus.Invalid).Select(p => p.Name));
            Assert.False(model.IsValid);
            Assert.Equal(ParameterStatus.Invalid, model.SceneParameterStatus());
            Assert.Contains(Strings.CodedMains_Wscene4, model.Scene4.StatusMessage);
            // The scene message puts a newline before each invalid scene's message, so two invalid
            // scenes give newline, A, newline, B.
            Assert.Equal(string.Concat(invalid.Select(name => Environment.NewLine + model.Parameters[name].StatusMessage)), model.SceneStatusMessage());
        }

        [Fact]
        public void DefaultSceneRuleIsFoundAndCorrected()
        {
            var model = ValidModel();
            model.Validate();
            Assert.True(model.IsValid);
            Assert.Equal(ParameterStatus.Ok, model.SceneParameterStatus());

            // Setting Scene0 to 5 breaks the default-scene rule, and Correct then sets it to 2.
            model.Scene0.Value = 5;
            model.Validate();

            Assert.Equal(ParameterStatus.Invalid, model.Scene0.Status);
            Assert.Equal(Strings.SceneValidation, model.Scene0.StatusMessage);
            Assert.Equal(Environment.NewLine + Strings.SceneValidation, model.SceneStatusMessage());
            Assert.False(model.IsValid);

            model.Correct();

            Assert.Equal(2, model.Scene0.Value);
            Assert.True(model.IsValid);

            // A fallback detection time of 0 fails validation.
            model.FallbackDetectionTime.Value = 0;
            model.Validate();
            Assert.Equal(ParameterStatus.Invalid, model.FallbackDetectionTime.Status);
        }

        [Fact]
        public void EditingValidatesTheModelButNotItsClone()
        {
            var model = ValidModel();
            int changes = 0;
            model.ViewModelChanged += (sender, e) => changes++;

            // FadeTime.Max is 16, so 17 makes the setting invalid. The edit raises
            // ViewModelChanged once.
            model.FadeTime.Value = 17;

            Assert.Equal(ParameterStatus.Invalid, model.FadeTime.Status);
            Assert.Equal(1, changes);

            var clone = (CodedMainsViewModelData)model.Clone();
            // The clone starts with the model's Invalid status and does not revalidate on edit.
            // Only an explicit Validate updates it.
            clone.FadeTime.Value = 1;
            Assert.Equal(ParameterStatus.Invalid, clone.FadeTime.Status);
            clone.Validate();
            Assert.Equal(ParameterStatus.Ok, clone.FadeTime.Status);
        }

        [Fact]
        public void CloneIsIndependentAndCopyTakesOnlyTheSameType()
        {
            var model = ValidModel();
            var clone = (CodedMainsViewModelData)model.Clone();

            clone.FadeTime.Value = 1;
            clone.FallbackDetectionTime.Value = 0;
            clone.FeatureEnabled = true;
            // Editing the clone leaves the original's value at 3.
            Assert.Equal(3, model.FadeTime.Value);
            clone.Validate();
            Assert.Equal(ParameterStatus.Invalid, clone.FallbackDetectionTime.Status);

            // Copy from a model of another type throws an ArgumentException and leaves the model's
            // values unchanged.
            Assert.Throws<ArgumentException>(() => model.Copy(new OtherViewModel()));
            Assert.Equal(3, model.FadeTime.Value);

            // Copy takes the values and the enabled flag, but FadeTime keeps its maximum of 16.
            model.Copy(clone);
            Assert.Equal(1, model.FadeTime.Value);
            Assert.True(model.FeatureEnabled);
            Assert.Equal((byte)16, model.FadeTime.Max);
        }

        [Fact]
        public void CompareLooksAtWhatItIsAskedTo()
        {
            var model = ValidModel();
            var clone = (CodedMainsViewModelData)model.Clone();
            // The two flags choose whether the enabled state and the settings take part in the
            // comparison.
            Assert.True(model.EqualsViewModelFromDevice(clone, true, true));

            clone.FeatureEnabled = true;
            // The enabled states now differ, so the result is false when the enabled state is
            // compared and true when it is ignored.
            Assert.False(model.EqualsViewModelFromDevice(clone, true, false));
            Assert.True(model.EqualsViewModelFromDevice(clone, false, true));

            clone.FadeTime.Value = 1;
            Assert.False(model.EqualsViewModelFromDevice(clone, false, true));

            // A null model and a model of another type both compare as unequal.
            Assert.False(model.EqualsViewModelFromDevice(null, true, true));
            Assert.False(model.EqualsViewModelFromDevice(new OtherViewModel(), false, false));
        }
    }
}
