/*
 * A parse-tree listener that exposes a read-only collection of AuthorizationPolicy objects.
 */
using System.Collections.Generic;
using Antlr4.Runtime.Tree;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

internal interface IAlfaCompilerSecondPassListener : IParseTreeListener
{
    IReadOnlyCollection<AuthorizationPolicy> Policies { get; }
}
