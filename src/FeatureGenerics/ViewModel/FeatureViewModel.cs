using System;
using System.Collections.Generic;
using System.Linq;
using FeatureGenerics.Validator;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// Base of a feature's settings model: its Enabled switch, its parameters by name, their
    /// validation and the model's changed event.
    /// </summary>
    public abstract class FeatureViewModel
    {
        protected bool _enabled;
        private bool eventsSuspended;

        protected FeatureViewModel(string featureId, string readableName, int featureVersion, int? featureIdExtension)
        {
            FeatureId = featureId;
            ReadableName = readableName;
            FeatureVersion = featureVersion;
            FeatureIdExtension = featureIdExtension;
        }

        /// <summary>
        /// Raised when the model has changed, unless events are suspended.
        /// </summary>
        public event EventHandler ViewModelChanged;

        public string FeatureId { get; }

        public string ReadableName { get; }

        public int FeatureVersion { get; }

        public int? FeatureIdExtension { get; }

        public bool FeatureEnabled
        {
            get
            {
                return _enabled;
            }
            set
            {
                _enabled = value;
                InvokeViewModelChanged(false);
            }
        }

        /// <summary>
        /// Whether the feature has an Enabled item in the file and on the device; true unless a
        /// feature says otherwise.
        /// </summary>
        public virtual bool HasEnabled
        {
            get { return true; }
        }

        public Dictionary<string, Parameter> Parameters { get; protected set; }

        public bool IsValid
        {
            get { return Parameters.Values.All(parameter => parameter.Status != ParameterStatus.Invalid); }
        }

        protected ViewModelValidator.ValidateModel ValidateModelDelegate { get; set; }

        protected ViewModelValidator.CorrectModel CorrectModelDelegate { get; set; }

        public abstract void InitializeParameterDictionary();

        public abstract object Clone();

        public abstract bool EqualsViewModelFromDevice(FeatureViewModel other, bool compareEnable, bool compareConfiguration);

        /// <summary>
        /// Checks every parameter against its limits, then applies the feature's own rules.
        /// </summary>
        public void Validate()
        {
            CheckRanges();
            ValidateModelDelegate(this);
        }

        /// <summary>
        /// Sets what the feature's own rules find wrong to values that they accept, then validates.
        /// </summary>
        public void Correct()
        {
            CheckRanges();
            CorrectModelDelegate(this);
            Validate();
        }

        /// <summary>
        /// Copies FeatureEnabled and each parameter whole, by name, from the model.
        /// </summary>
        public virtual void Copy(FeatureViewModel model)
        {
            _enabled = model.FeatureEnabled;
            foreach (var parameter in Parameters)
            {
                parameter.Value.CopyFrom(model.Parameters[parameter.Key]);
            }
        }

        public void SuspendEvents()
        {
            eventsSuspended = true;
        }

        public void ResumeEvents()
        {
            eventsSuspended = false;
        }

        protected void InvokeViewModelChanged(bool validate)
        {
            if (validate)
            {
                Validate();
            }
            if (!eventsSuspended)
            {
                ViewModelChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Attaches the model to its parameters, so that a changed value validates the model and
        /// raises its changed event.
        /// </summary>
        protected void SubscribeEvents()
        {
            foreach (var parameter in Parameters.Values)
            {
                parameter.ValueChanged += OnParameterValueChanged;
            }
        }

        protected void UnsubscribeEvents()
        {
            foreach (var parameter in Parameters.Values)
            {
                parameter.ValueChanged -= OnParameterValueChanged;
            }
        }

        /// <summary>
        /// Compares FeatureEnabled when compareEnable is set and every parameter's value when
        /// compareConfiguration is set.
        /// </summary>
        protected bool EqualsWithParams(FeatureViewModel other, bool compareEnable, bool compareConfiguration)
        {
            if (compareEnable && FeatureEnabled != other.FeatureEnabled)
            {
                return false;
            }
            return !compareConfiguration || Parameters.All(parameter => parameter.Value.ValueEquals(other.Parameters[parameter.Key]));
        }

        private void CheckRanges()
        {
            foreach (var parameter in Parameters.Values)
            {
                parameter.CheckRange();
            }
        }

        private void OnParameterValueChanged(object sender, EventArgs e)
        {
            InvokeViewModelChanged(true);
        }
    }
}
