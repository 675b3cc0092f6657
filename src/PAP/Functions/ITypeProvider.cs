using System.Collections.Generic;

namespace Cydetra.Enforcer.PAP.Functions;

/// <summary>
///     Provides a means to access and retrieve instances of all types of a specified type.
/// </summary>
internal interface ITypeProvider
{
    /// <summary>
    ///     Retrieves all types known to this type provider.
    /// </summary>
    /// <returns>An <see cref="IEnumerable{T}" /> containing all of the matching types.</returns>
    IEnumerable<System.Type> GetTypes();
}
