using System.Collections.Generic;
using Alfa.Parser;

namespace Cydetra.Enforcer.Alfa;

/// <summary>
/// Compiles the obligations and advice of an on permit or on deny block.
/// </summary>
internal interface IAlfaObligationAndAdviceVisitor : IAlfaVisitor<IEnumerable<ObligationAdviceInfo>>
{
}
