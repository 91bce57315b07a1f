/*
 * A parameter is Ok or Invalid, and a model's IsValid requires no Invalid parameter.
 */
namespace FeatureGenerics.ViewModel
{
    public enum ParameterStatus
    {
        Ok,
        Invalid
    }
}
