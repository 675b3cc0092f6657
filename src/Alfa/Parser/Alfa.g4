/*
 * ALFA policy language grammar (parser and lexer) for Cydetra.Enforcer.
 *
 * Generated code: AlfaParser.cs and AlfaLexer.cs (this folder). The listener and visitor files
 * (IAlfaListener.cs, AlfaBaseListener.cs, IAlfaVisitor.cs, AlfaBaseVisitor.cs) are committed
 * separately and are not regenerated from here.
 *
 * Regenerate (ANTLR 4.13.2 C# code via the npm package antlr-ng 1.0.10, no Java needed), from
 * the repository root:
 *
 *   mkdir -p /tmp/antlrng && (cd /tmp/antlrng && npm i antlr-ng@1.0.10)
 *   rm -rf /tmp/alfa-gen
 *   /tmp/antlrng/node_modules/.bin/antlr-ng -Dlanguage=CSharp -p Alfa.Parser -l true -v true \
 *       -o /tmp/alfa-gen src/Alfa/Parser/Alfa.g4
 *   sed -E 's/^public partial class Alfa(Parser|Lexer) /internal partial class Alfa\1 /' \
 *       /tmp/alfa-gen/AlfaParser.cs > src/Alfa/Parser/AlfaParser.cs
 *   sed -E 's/^public partial class Alfa(Parser|Lexer) /internal partial class Alfa\1 /' \
 *       /tmp/alfa-gen/AlfaLexer.cs > src/Alfa/Parser/AlfaLexer.cs
 *
 * Keep "-l true -v true": without them the context classes lose their EnterRule/ExitRule/Accept
 * methods. Only AlfaParser.cs and AlfaLexer.cs are copied; the listener/visitor files antlr-ng
 * writes to /tmp/alfa-gen are only for comparing method order with the committed ones, and the
 * .interp and .tokens files are not committed either. The sed step makes the two generated
 * classes internal: the committed listener and visitor are internal, and a public parser cannot
 * expose them in its signatures. ObligationContext/AdviceContext get IObligationAndAdvice from
 * the hand-written AlfaParser.ObligationAndAdvice.cs.
 */
grammar Alfa;

// ---------------------------------------------------------------------------------------------
// Parser rules
// ---------------------------------------------------------------------------------------------

// A source file: any number of namespaces.
body
    : namespace* EOF
    ;

// namespace a.b { statement* }
namespace
    : NAMESPACE namespaceIdentifierDeclaration CURLY_OPEN statement* CURLY_CLOSE
    ;

// import a.b     or     import a.b.*
importNamespace
    : IMPORT namespaceIdentifierReference WILDCARD?
    ;

// fieldName : primitiveType
structuredTypeField
    : structuredTypeFieldIdentifierDeclaration COLON primitiveTypes
    ;

// type Name { field : string  other : integer }
structuredType
    : TYPE structuredTypeIdentifierDeclaration CURLY_OPEN structuredTypeField* CURLY_CLOSE
    ;

// category = subjectCat
attributeCategoryAssignment
    : CATEGORY ASSIGN categoryIdentifierReference
    ;

// id = "urn:..."
attributeIdAssignment
    : ID ASSIGN LITERAL_STRING
    ;

// type = string     or     type = SomeStructuredType
attributeTypeAssignment
    : TYPE ASSIGN typeName
    ;

primitiveTypes
    : STRING
    | BOOLEAN
    | INTEGER
    | DOUBLE
    | DATETIME
    | DATE
    | TIME
    | DURATION
    | MONEY
    ;

typeName
    : primitiveTypes
    | structuredTypeIdentifierReference
    ;

// The last input argument of a signature may repeat: string values...
multipleParamsOfTypeName
    : functionSignatureArgument ELLIPSIS
    ;

// bag[string]
bagOfTypeName
    : BAG SQUAREBRACE_OPEN typeName SQUAREBRACE_CLOSE
    ;

// function name = "urn:function:id" { (string a, string b) -> boolean  (bag[string]) -> integer }
functionDeclaration
    : FUNCTION functionIdentifierDeclaration ASSIGN LITERAL_STRING functionSignatureDeclarations
    ;

functionSignatureDeclarations
    : CURLY_OPEN functionSignatureDeclaration* CURLY_CLOSE
    ;

functionSignatureDeclaration
    : functionSignatureInputs ARROW functionSignatureOutputs
    ;

// (string a, bag[integer] b, string rest...)   (a repeating argument may only come last)
functionSignatureInputs
    : PAREN_OPEN
      ( functionSignatureArgument (COMMA functionSignatureArgument)* (COMMA multipleParamsOfTypeName)*
      | multipleParamsOfTypeName (COMMA multipleParamsOfTypeName)*
      )?
      PAREN_CLOSE
    ;

functionSignatureOutputs
    : functionSignatureArgument
    ;

functionSignatureArgument
    : functionSignatureNamedArgument
    | functionSignatureAnonymousArgument
    ;

functionSignatureAnonymousArgument
    : typeName
    | bagOfTypeName
    ;

functionSignatureNamedArgument
    : (typeName | bagOfTypeName) functionArgumentIdentifierDeclaration
    ;

// attribute name { category = c  id = "urn:..."  type = string }
attributeDeclaration
    : ATTRIBUTE attributeIdentifierDeclaration attributeBody
    ;

attributeBody
    : CURLY_OPEN (attributeCategoryAssignment | attributeIdAssignment | attributeTypeAssignment)* CURLY_CLOSE
    ;

// rule name? { permit|deny  target clause ...  condition ...  on permit {...}  on deny {...} }
permitDenyRule
    : RULE ruleIdentifierDeclaration? CURLY_OPEN (ruleEffect | target | permitDenyRuleCondition | onPermit | onDeny)* CURLY_CLOSE
    ;

// A reference, by name, to a rule declared elsewhere.
permitDenyRuleReference
    : ruleIdentifierReference
    ;

ruleEffect
    : PERMIT
    | DENY
    ;

// permit condition <booleanExpression>   (a rule without a name, target or obligations)
inlineRuleDefinition
    : ruleEffect CONDITION booleanExpression
    ;

// on permit { obligation X { ... }  advice Y { ... } }
onPermit
    : ON PERMIT CURLY_OPEN (obligation | advice)* CURLY_CLOSE
    ;

onDeny
    : ON DENY CURLY_OPEN (obligation | advice)* CURLY_CLOSE
    ;

// obligation declaredObligationName { attr = expression ... }
obligation
    : OBLIGATION IDENTIFIER attributeAssignments?
    ;

advice
    : ADVICE IDENTIFIER attributeAssignments?
    ;

attributeAssignments
    : CURLY_OPEN attributeAssignment* CURLY_CLOSE
    ;

// attr = expression   (the expression must be the last child)
attributeAssignment
    : attributeIdentifierReference ASSIGN expression
    ;

attributeDesignator
    : attributeDesignatorWithFilter
    | attributeFilterWithoutDesignator
    | attributeIdentifierReference MUSTBEPRESENT?
    ;

// structuredAttr[ booleanExpression over its fields ].field
attributeDesignatorWithFilter
    : attributeIdentifierReference SQUAREBRACE_OPEN filterBooleanExpression SQUAREBRACE_CLOSE DOT structuredTypeFieldIdentifierReference
    ;

// structuredAttr[ booleanExpression over its fields ]
attributeFilterWithoutDesignator
    : attributeIdentifierReference SQUAREBRACE_OPEN filterBooleanExpression SQUAREBRACE_CLOSE
    ;

filterBooleanExpression
    : booleanExpression
    ;

// policyset name? { target ...  apply combiner  policy/policyset/reference ...  on permit/deny }
policyset
    : POLICYSET policyIdentifierDeclaration? CURLY_OPEN policysetBody CURLY_CLOSE
    ;

policysetBody
    : (target | policyCombinator | policysetPolicy)*
    ;

policysetPolicy
    : policyset
    | policy
    | policyIdentifierReference
    | onPermit
    | onDeny
    ;

// target clause <booleanExpression> clause <booleanExpression> ...
target
    : TARGET clause*
    ;

policyCombinator
    : APPLY
      ( COMBINE_DENY_OVERRIDES
      | COMBINE_PERMIT_OVERRIDES
      | COMBINE_FIRST_APPLICABLE
      | COMBINE_ONLY_ONE_APPLICABLE
      | COMBINE_DENY_UNLESS_PERMIT
      | COMBINE_PERMIT_UNLESS_DENY
      )
    ;

// policy name? { target ...  apply combiner  rules ...  on permit/deny }
policy
    : POLICY policyIdentifierDeclaration? CURLY_OPEN policyBody CURLY_CLOSE
    ;

policyBody
    : (target | policyCombinator | permitDenyRule | permitDenyRuleReference | inlineRuleDefinition | onPermit | onDeny)*
    ;

permitDenyRuleCondition
    : CONDITION booleanExpression
    ;

clause
    : CLAUSE booleanExpression
    ;

// all(expression)
all
    : ALL PAREN_OPEN expression PAREN_CLOSE
    ;

functionParameters
    : expression (COMMA expression)*
    ;

// name(arg, arg, ...)
function
    : functionIdentifierReference PAREN_OPEN functionParameters? PAREN_CLOSE
    ;

literal
    : LITERAL_STRING COLON DATETIME   # stringToDateTime
    | LITERAL_STRING COLON DATE       # stringToDate
    | LITERAL_STRING COLON TIME       # stringToTime
    | LITERAL_STRING COLON DURATION   # stringToDuration
    | LITERAL_STRING COLON IDENTIFIER # stringToError
    | LITERAL_STRING                  # literalString
    | LITERAL_INTEGER                 # literalInteger
    | LITERAL_DOUBLE                  # literalDouble
    | LITERAL_DOUBLE COLON MONEY      # doubleToMoney
    | LITERAL_INTEGER COLON MONEY     # integerToMoney
    ;

literalBoolean
    : booleanLiterals
    ;

// Arithmetic over values; * and / bind tighter than + and -.
expression
    : PAREN_OPEN expression PAREN_CLOSE
    | unaryExpression
    | expression op=(OP_TIMES | OP_DIV) expression
    | expression op=(OP_PLUS | OP_MINUS) expression
    | literal
    | literalBoolean
    | all
    | function
    | attributeDesignator
    ;

// -value
unaryExpression
    : op=OP_MINUS (literal | function | attributeDesignator)
    ;

booleanLiterals
    : TRUE  # literalBooleanTrue
    | FALSE # literalBooleanFalse
    ;

// not x     or     not ( booleanExpression )
inverseBooleanExpression
    : NOT PAREN_OPEN booleanExpression PAREN_CLOSE
    | NOT (booleanExpressionIdentifierReference | booleanFunction | booleanAll | booleanLiterals | inverseBooleanExpression)
    ;

// condition Name = booleanExpression
conditionDefinition
    : CONDITION conditionIdentifierDeclaration ASSIGN booleanExpression
    ;

booleanFunction
    : function
    ;

booleanAll
    : all
    ;

// A boolean attribute, a named condition or a boolean let expression; attr mustbepresent
booleanExpressionIdentifierReference
    : booleanIdentifierReference
    | attributeIdentifierReference MUSTBEPRESENT
    ;

// Comparisons of values, combined with and/&& (tighter) and or/||.
booleanExpression
    : PAREN_OPEN booleanExpression PAREN_CLOSE
    | expression op=(OP_EQ | OP_NEQ | OP_LT | OP_LTE | OP_GT | OP_GTE) expression
    | booleanExpression op=(OPR_AND | OP_LOGICAL_AND) booleanExpression
    | booleanExpression op=(OPR_OR | OP_LOGICAL_OR) booleanExpression
    | inverseBooleanExpression
    | booleanAll
    | booleanFunction
    | booleanExpressionIdentifierReference
    | booleanLiterals
    ;

// let name : boolean = booleanExpression
// let name : integer = expression   (also a structured type name, bag[primitive], bag[Structured])
letExpression
    : LET letExpressionIdentifierDeclaration COLON singularBooleanType ASSIGN booleanExpression # singularBooleanLetExpression
    | LET letExpressionIdentifierDeclaration COLON
      (nonBooleanPrimitiveTypes | structuredTypeIdentifierReference | bagOfPrimitiveType | bagOfStructuredType)
      ASSIGN letExpressionBody                                                                 # regularLetExpression
    ;

nonBooleanPrimitiveTypes
    : STRING
    | INTEGER
    | DOUBLE
    | DATETIME
    | DATE
    | TIME
    | DURATION
    | MONEY
    ;

bagOfPrimitiveType
    : BAG SQUAREBRACE_OPEN primitiveTypes SQUAREBRACE_CLOSE
    ;

singularBooleanType
    : BOOLEAN
    ;

bagOfStructuredType
    : BAG SQUAREBRACE_OPEN structuredTypeIdentifierReference SQUAREBRACE_CLOSE
    ;

letExpressionBody
    : expression
    ;

// obligation Name = "urn:obligation:id"
obligationNameDeclaration
    : OBLIGATION obligationIdentifierDeclaration ASSIGN LITERAL_STRING
    ;

// advice Name = "urn:advice:id"
adviceNameDeclaration
    : ADVICE adviceIdentifierDeclaration ASSIGN LITERAL_STRING
    ;

// category Name = "urn:category:id"
attributeCategoryNameDeclaration
    : CATEGORY categoryIdentifierDeclaration ASSIGN LITERAL_STRING
    ;

statement
    : namespace
    | importNamespace
    | attributeCategoryNameDeclaration
    | attributeDeclaration
    | structuredType
    | obligationNameDeclaration
    | adviceNameDeclaration
    | functionDeclaration
    | conditionDefinition
    | letExpression
    | policyset
    | policy
    | permitDenyRule
    ;

// ---- identifier declarations and references ----
// Each is either complete (an IDENTIFIER, which may be dotted) or incomplete (an
// IDENTIFIER followed by a dangling '.', as while typing in an editor).
categoryIdentifierDeclaration
    : completeCategoryIdentifierDeclaration
    | incompleteCategoryIdentifierDeclaration
    ;

adviceIdentifierDeclaration
    : completeAdviceIdentifierDeclaration
    | incompleteAdviceIdentifierDeclaration
    ;

obligationIdentifierDeclaration
    : completeObligationIdentifierDeclaration
    | incompleteObligationIdentifierDeclaration
    ;

policyIdentifierDeclaration
    : completePolicyIdentifierDeclaration
    | incompletePolicyIdentifierDeclaration
    ;

attributeIdentifierDeclaration
    : completeAttributeIdentifierDeclaration
    | incompleteAttributeIdentifierDeclaration
    ;

namespaceIdentifierDeclaration
    : completeNamespaceIdentifierDeclaration
    | incompleteNamespaceIdentifierDeclaration
    ;

ruleIdentifierDeclaration
    : completeRuleIdentifierDeclaration
    | incompleteRuleIdentifierDeclaration
    ;

functionArgumentIdentifierDeclaration
    : completeFunctionArgumentIdentifierDeclaration
    | incompleteFunctionArgumentIdentifierDeclaration
    ;

functionIdentifierDeclaration
    : completeFunctionIdentifierDeclaration
    | incompleteFunctionIdentifierDeclaration
    ;

conditionIdentifierDeclaration
    : completeConditionIdentifierDeclaration
    | incompleteConditionIdentifierDeclaration
    ;

structuredTypeIdentifierDeclaration
    : completeStructuredTypeIdentifierDeclaration
    | incompleteStructuredTypeIdentifierDeclaration
    ;

structuredTypeFieldIdentifierDeclaration
    : completeStructuredTypeFieldIdentifierDeclaration
    | incompleteStructuredTypeFieldIdentifierDeclaration
    ;

letExpressionIdentifierDeclaration
    : completeLetExpressionIdentifierDeclaration
    | incompleteLetExpressionIdentifierDeclaration
    ;

functionIdentifierReference
    : completeFunctionIdentifierReference
    | incompleteFunctionIdentifierReference
    ;

namespaceIdentifierReference
    : completeNamespaceIdentifierReference
    | incompleteNamespaceIdentifierReference
    ;

categoryIdentifierReference
    : completeCategoryIdentifierReference
    | incompleteCategoryIdentifierReference
    ;

policyIdentifierReference
    : completePolicyIdentifierReference
    | incompletePolicyIdentifierReference
    ;

obligationIdentifierReference
    : completeObligationIdentifierReference
    | incompleteObligationIdentifierReference
    ;

attributeIdentifierReference
    : completeAttributeIdentifierReference
    | incompleteAttributeIdentifierReference
    ;

adviceIdentifierReference
    : completeAdviceIdentifierReference
    | incompleteAdviceIdentifierReference
    ;

ruleIdentifierReference
    : completeRuleIdentifierReference
    | incompleteRuleIdentifierReference
    ;

booleanIdentifierReference
    : completeBooleanIdentifierReference
    | incompleteBooleanIdentifierReference
    ;

structuredTypeIdentifierReference
    : completeStructuredTypeIdentifierReference
    | incompleteStructuredTypeIdentifierReference
    ;

structuredTypeFieldIdentifierReference
    : completeStructuredTypeFieldIdentifierReference
    | incompleteStructuredTypeFieldIdentifierReference
    ;

completeCategoryIdentifierDeclaration : IDENTIFIER ;
completeAdviceIdentifierDeclaration : IDENTIFIER ;
completeObligationIdentifierDeclaration : IDENTIFIER ;
completePolicyIdentifierDeclaration : IDENTIFIER ;
completeAttributeIdentifierDeclaration : IDENTIFIER ;
completeNamespaceIdentifierDeclaration : IDENTIFIER ;
completeRuleIdentifierDeclaration : IDENTIFIER ;
completeFunctionArgumentIdentifierDeclaration : IDENTIFIER ;
completeFunctionIdentifierDeclaration : IDENTIFIER ;
completeConditionIdentifierDeclaration : IDENTIFIER ;
completeStructuredTypeIdentifierDeclaration : IDENTIFIER ;
completeStructuredTypeFieldIdentifierDeclaration : IDENTIFIER ;
completeLetExpressionIdentifierDeclaration : IDENTIFIER ;

completeFunctionIdentifierReference : IDENTIFIER ;
completeNamespaceIdentifierReference : IDENTIFIER ;
completeCategoryIdentifierReference : IDENTIFIER ;
completePolicyIdentifierReference : IDENTIFIER ;
completeObligationIdentifierReference : IDENTIFIER ;
completeAttributeIdentifierReference : IDENTIFIER ;
completeAdviceIdentifierReference : IDENTIFIER ;
completeRuleIdentifierReference : IDENTIFIER ;
completeBooleanIdentifierReference : IDENTIFIER ;
completeStructuredTypeIdentifierReference : IDENTIFIER ;
completeStructuredTypeFieldIdentifierReference : IDENTIFIER ;

incompleteCategoryIdentifierDeclaration : incompleteIdentifier ;
incompleteAdviceIdentifierDeclaration : incompleteIdentifier ;
incompleteObligationIdentifierDeclaration : incompleteIdentifier ;
incompletePolicyIdentifierDeclaration : incompleteIdentifier ;
incompleteAttributeIdentifierDeclaration : incompleteIdentifier ;
incompleteNamespaceIdentifierDeclaration : incompleteIdentifier ;
incompleteRuleIdentifierDeclaration : incompleteIdentifier ;
incompleteFunctionArgumentIdentifierDeclaration : incompleteIdentifier ;
incompleteFunctionIdentifierDeclaration : incompleteIdentifier ;
incompleteConditionIdentifierDeclaration : incompleteIdentifier ;
incompleteStructuredTypeIdentifierDeclaration : incompleteIdentifier ;
incompleteStructuredTypeFieldIdentifierDeclaration : incompleteIdentifier ;
incompleteLetExpressionIdentifierDeclaration : incompleteIdentifier ;

incompleteFunctionIdentifierReference : incompleteIdentifier ;
incompleteNamespaceIdentifierReference : incompleteIdentifier ;
incompleteCategoryIdentifierReference : incompleteIdentifier ;
incompletePolicyIdentifierReference : incompleteIdentifier ;
incompleteObligationIdentifierReference : incompleteIdentifier ;
incompleteAttributeIdentifierReference : incompleteIdentifier ;
incompleteAdviceIdentifierReference : incompleteIdentifier ;
incompleteRuleIdentifierReference : incompleteIdentifier ;
incompleteBooleanIdentifierReference : incompleteIdentifier ;
incompleteStructuredTypeIdentifierReference : incompleteIdentifier ;
incompleteStructuredTypeFieldIdentifierReference : incompleteIdentifier ;

incompleteIdentifier : IDENTIFIER DOT ;

// ---- single constructs followed by end of input (for editor tooling) ----
namespaceToEOF : namespace EOF ;
attributeDeclarationToEOF : attributeDeclaration EOF ;
obligationNameDeclarationToEOF : obligationNameDeclaration EOF ;
adviceNameDeclarationToEOF : adviceNameDeclaration EOF ;
attributeCategoryNameDeclarationToEOF : attributeCategoryNameDeclaration EOF ;
importNamespaceToEOF : importNamespace EOF ;
attributeDesignatorToEOF : attributeDesignator EOF ;
permitDenyRuleToEOF : permitDenyRule EOF ;
policyToEOF : policy EOF ;
policysetToEOF : policyset EOF ;
booleanExpressionToEOF : booleanExpression EOF ;
expressionToEOF : expression EOF ;
functionToEOF : function EOF ;
functionDeclarationToEOF : functionDeclaration EOF ;
conditionDefinitionToEOF : conditionDefinition EOF ;
inlineRuleDefinitionToEOF : inlineRuleDefinition EOF ;
letExpressionToEOF : letExpression EOF ;

// ---------------------------------------------------------------------------------------------
// Lexer rules. Their order fixes the token type numbers (see the contract at the top).
// ---------------------------------------------------------------------------------------------

// 1..32: keywords
NAMESPACE     : 'namespace' ;
IMPORT        : 'import' ;
POLICYSET     : 'policyset' ;
POLICY        : 'policy' ;
RULE          : 'rule' ;
TARGET        : 'target' ;
CLAUSE        : 'clause' ;
CONDITION     : 'condition' ;
APPLY         : 'apply' ;
PERMIT        : 'permit' ;
DENY          : 'deny' ;
ON            : 'on' ;
OBLIGATION    : 'obligation' ;
ADVICE        : 'advice' ;
ATTRIBUTE     : 'attribute' ;
CATEGORY      : 'category' ;
ID            : 'id' ;
TYPE          : 'type' ;
FUNCTION      : 'function' ;
LET           : 'let' ;
BAG           : 'bag' ;
NOT           : 'not' ;
TRUE          : 'true' ;
FALSE         : 'false' ;
MUSTBEPRESENT : 'mustbepresent' ;
ALL           : 'all' ;
COMBINE_DENY_OVERRIDES      : 'denyOverrides' ;
COMBINE_PERMIT_OVERRIDES    : 'permitOverrides' ;
COMBINE_FIRST_APPLICABLE    : 'firstApplicable' ;
COMBINE_ONLY_ONE_APPLICABLE : 'onlyOneApplicable' ;
COMBINE_DENY_UNLESS_PERMIT  : 'denyUnlessPermit' ;
COMBINE_PERMIT_UNLESS_DENY  : 'permitUnlessDeny' ;

// 33..41: primitive type keywords (TokenToValueTypeHelper)
STRING   : 'string' ;
BOOLEAN  : 'boolean' ;
INTEGER  : 'integer' ;
DOUBLE   : 'double' ;
DATETIME : 'dateTime' ;
DATE     : 'date' ;
TIME     : 'time' ;
DURATION : 'duration' ;
MONEY    : 'money' ;

// 42..61: comparison and logical operators, punctuation
OP_EQ             : '==' ;
OP_NEQ            : '!=' ;
OP_LT             : '<' ;
OP_LTE            : '<=' ;
OP_GT             : '>' ;
OP_GTE            : '>=' ;
OP_LOGICAL_AND    : '&&' ;
OP_LOGICAL_OR     : '||' ;
OPR_AND           : 'and' ;
OPR_OR            : 'or' ;
ASSIGN            : '=' ;
PAREN_OPEN        : '(' ;
PAREN_CLOSE       : ')' ;
CURLY_OPEN        : '{' ;
CURLY_CLOSE       : '}' ;
SQUAREBRACE_OPEN  : '[' ;
SQUAREBRACE_CLOSE : ']' ;
COMMA             : ',' ;
COLON             : ':' ;
ARROW             : '->' ;

// 62..65: arithmetic operators (ArithmeticFunctionIdentifier)
OP_PLUS  : '+' ;
OP_MINUS : '-' ;
OP_TIMES : '*' ;
OP_DIV   : '/' ;

// 66..74
WILDCARD        : '.*' ;
ELLIPSIS        : '...' ;
DOT             : '.' ;
// "text" or 'text'; a backslash escapes the next character (kept as written).
LITERAL_STRING  : '"' (~["\\\r\n] | '\\' .)* '"'
                | '\'' (~['\\\r\n] | '\\' .)* '\''
                ;
LITERAL_DOUBLE  : [0-9]+ '.' [0-9]+ ;
LITERAL_INTEGER : [0-9]+ ;
LINE_COMMENT    : '//' ~[\r\n]* -> channel(HIDDEN) ;
BLOCK_COMMENT   : '/*' .*? '*/' -> channel(HIDDEN) ;
WS              : [ \t\r\n\f]+ -> channel(HIDDEN) ;

// 75: identifiers, possibly dotted (a.b.c)
IDENTIFIER : IDENTIFIER_PART ('.' IDENTIFIER_PART)* ;

fragment IDENTIFIER_PART : [a-zA-Z_] [a-zA-Z0-9_]* ;
