using System.Text.Json;
using System.Text.Json.Serialization;
using Cydetra.Enforcer.Oasis.PolicyModel;
using Cydetra.Enforcer.PAP.Store;

namespace Cydetra.Enforcer.Alfa;

internal class JsonCompilerOptions : ICompilerOptions
{
    /// <summary>
    /// <see cref="JsonCompilerOptions"/> reader that deserializes json data into an <see cref="ICompilerOptions"/> instance or if the <paramref name="configFile" /> is <c>null</c>, returns <see cref="AlfaCompilerOptions.Default"/>.
    /// </summary>
    /// <param name="configFile">The compiler options.</param>
    /// <returns>An object instance that implements <see cref="ICompilerOptions"/></returns>
    public static ICompilerOptions ParseOrDefaultIfNull(PolicyFile? configFile)
    {
        // No options file means the built-in defaults are used.
        if (configFile == null)
        {
            return AlfaCompilerOptions.Default;
        }

        try
        {
            // A JSON null literal deserializes to null and is reported as unreadable.
            var options = JsonSerializer.Deserialize<JsonCompilerOptions>(configFile.Content);
            if (options == null)
            {
                throw new PolicyConfigurationException("The alfa compiler options could not be read");
            }
            return options;
        }
        catch (Exception e)
        {
            // Any deserialization failure, including the null case above, surfaces as a
            // PolicyConfigurationException with the cause attached.
            throw new PolicyConfigurationException("The alfa compiler options could not be read", e);
        }
    }

    /// <summary>
    /// The JSON key "stringEqualityIgnoreCase" maps to this flag; when the key is absent it stays
    /// false.
    /// </summary>
    [JsonPropertyName("stringEqualityIgnoreCase")]
    public bool EnableCaseInsensitiveStringComparisons { get; set; }
}
