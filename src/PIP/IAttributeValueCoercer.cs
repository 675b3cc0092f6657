/*
 * Try-style conversion of boxed values into a read-only collection of T.
 */
using System.Collections.Generic;

namespace Cydetra.Enforcer.PIP;

internal interface IAttributeValueCoercer
{
    bool TryCoerce<T>(IReadOnlyCollection<object> values, out IReadOnlyCollection<T> coercedValues);
}
