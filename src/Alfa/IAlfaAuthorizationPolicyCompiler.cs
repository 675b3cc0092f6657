/*
 * Declares a policy compiler contract that also exposes a symbol table and two attribute sets,
 * plus the symbol query interface; each query returns a sequence, so one name can match several
 * symbols or none.
 */
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa
{
    internal interface IAlfaAuthorizationPolicyCompilerWithMetadata : IAuthorizationPolicyCompiler
    {
        ISymbolLookup SymbolTable { get; }
        IEnumerable<AlfaPolicyAttribute> Attributes { get; }
        IEnumerable<AlfaPolicyAttribute> ReferencedAttributes { get; }
    }
    
    internal interface ISymbolLookup
    {
        IEnumerable<Symbol> Find(string symbolName);
        IEnumerable<Symbol> Find(string symbolName, IEnumerable<string> namespacesInScope);
        IEnumerable<Symbol> All();
    }
}
