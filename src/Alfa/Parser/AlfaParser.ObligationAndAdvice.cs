namespace Alfa.Parser {

// Hand-written companion to the generated AlfaParser.cs: obligation and advice parse contexts
// share one shape (IDENTIFIER, attributeAssignments, Start), so one visitor can compile either.
internal partial class AlfaParser {
	public partial class ObligationContext : IObligationAndAdvice { }

	public partial class AdviceContext : IObligationAndAdvice { }
}
} // namespace Alfa.Parser
