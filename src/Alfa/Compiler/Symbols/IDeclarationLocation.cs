/*
 * Source file name plus start and end positions of a symbol.
 */
using Cydetra.Enforcer.PAP;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols;

internal interface IDeclarationLocation
{
    string File { get; }
    SourcePosition Start { get; }
    SourcePosition End { get; }
}
