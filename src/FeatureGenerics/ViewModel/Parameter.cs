using System;
using System.Collections.Generic;

namespace FeatureGenerics.ViewModel
{
    /// <summary>
    /// One named setting of a view model, as the model handles it whatever its value type.
    /// </summary>
    public abstract class Parameter
    {
        protected Parameter(string name, string label)
        {
            Name = name;
            Label = label;
        }

        /// <summary>
        /// Raised when Value changes.
        /// </summary>
        public event EventHandler ValueChanged;

        public string Name { get; }

        public string Label { get; }

        public ParameterStatus Status { get; set; }

        public string StatusMessage { get; set; }

        protected void OnValueChanged()
        {
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Sets Status and StatusMessage from whether the value lies within its limits.
        /// </summary>
        internal abstract void CheckRange();

        /// <summary>
        /// Takes value, limits, status and message from a parameter of the same type, without
        /// raising ValueChanged.
        /// </summary>
        internal abstract void CopyFrom(Parameter source);

        internal abstract bool ValueEquals(Parameter other);
    }

    public class Parameter<T> : Parameter where T : struct, IComparable<T>
    {
        private T value;

        public Parameter(string name, string label)
            : base(name, label)
        {
        }

        public T Value
        {
            get
            {
                return value;
            }
            set
            {
                if (!EqualityComparer<T>.Default.Equals(this.value, value))
                {
                    this.value = value;
                    OnValueChanged();
                }
            }
        }

        /// <summary>
        /// The lowest valid value; null while never set, when there is no lower limit.
        /// </summary>
        public T? Min { get; set; }

        /// <summary>
        /// The highest valid value; null while never set, when there is no upper limit.
        /// </summary>
        public T? Max { get; set; }

        internal override void CheckRange()
        {
            if ((Min.HasValue && value.CompareTo(Min.Value) < 0) || (Max.HasValue && value.CompareTo(Max.Value) > 0))
            {
                Status = ParameterStatus.Invalid;
                StatusMessage = string.Format("{0} must be between {1} and {2}.", Label, Min, Max);
            }
            else
            {
                Status = ParameterStatus.Ok;
                StatusMessage = string.Empty;
            }
        }

        internal override void CopyFrom(Parameter source)
        {
            var other = (Parameter<T>)source;
            value = other.value;
            Min = other.Min;
            Max = other.Max;
            Status = other.Status;
            StatusMessage = other.StatusMessage;
        }

        internal override bool ValueEquals(Parameter other)
        {
            return other is Parameter<T> parameter && EqualityComparer<T>.Default.Equals(value, parameter.value);
        }
    }
}
