/*
 * Declares internal NotNull and NotNullIfNotNull attributes under System.Diagnostics.CodeAnalysis,
 * so the compiler's nullable flow analysis recognises them by full name wherever they are applied
 * in this assembly.
 */
namespace System.Diagnostics.CodeAnalysis
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue, Inherited = false)]
    internal sealed class NotNullAttribute : Attribute
    {
        public NotNullAttribute() { }
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Parameter | AttributeTargets.ReturnValue, AllowMultiple = true, Inherited = false)]
    internal sealed class NotNullIfNotNullAttribute : Attribute
    {
        /// <summary>
        /// parameterName names the parameter whose non-null argument makes the target non-null;
        /// AllowMultiple permits one attribute per such parameter.
        /// </summary>
        public NotNullIfNotNullAttribute(string parameterName)
        {
            ParameterName = parameterName;
        }

        public string ParameterName { get; }
    }
}
