/*
 * Common shape for parse contexts that have an identifier, attribute assignments and a start
 * token.
 */
namespace Alfa.Parser {
using IToken = Antlr4.Runtime.IToken;
using ITerminalNode = Antlr4.Runtime.Tree.ITerminalNode;

internal interface IObligationAndAdvice {
	ITerminalNode IDENTIFIER();
	AlfaParser.AttributeAssignmentsContext attributeAssignments();
	IToken Start { get; }
}
} // namespace Alfa.Parser
