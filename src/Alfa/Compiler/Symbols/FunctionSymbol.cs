using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa.Compiler.Symbols
{
    /// <summary>
    /// Function with any number of overloads; TryFindSignature picks the overload that fits a
    /// call's argument list.
    /// </summary>
    class FunctionSymbol : Symbol, IFunctionSymbol
    {
        readonly IList<FunctionSignature> signatures;

        internal FunctionSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string id, string declaredInFile, bool isUserCode)
            : this(name, namespaceInfo, declaringToken, id, null, declaredInFile, isUserCode) {}

        internal FunctionSymbol(string name, NamespaceInfo namespaceInfo, IToken declaringToken, string id, IList<FunctionSignature> signatures, string declaredInFile, bool isUserCode) 
            : base(name, true, namespaceInfo, declaringToken, declaredInFile, isUserCode)
        {
            Id = id ?? throw new ArgumentNullException(nameof(id));
            // A null list becomes an empty one, and then no call matches. A given list is kept,
            // not copied, so changes made through Signatures affect matching.
            this.signatures = signatures ?? new List<FunctionSignature>();
        }

        public string Id { get; }
      
        public ICollection<FunctionSignature> Signatures => signatures;

        /// <summary>
        /// Four passes, in order, stopping at the first hit: fixed-arity exact, fixed-arity with
        /// implicit bag, params exact, params with implicit bag. Earlier passes win, so a
        /// fixed-arity implicit-bag match is preferred over an exact params match.
        /// </summary>
        public bool TryFindSignature(FunctionArgument[] args, out FunctionSignature signature)
        {
            signature = null;

            if (TryFindArgumentMatch(args, IsArgumentExactMatch, out signature))
            {
                return true;
            }

            if (TryFindArgumentMatch(args, IsArgumentMatchWithImplicitBag, out signature))
            {
                return true;
            }

            if (TryFindParamsMatch(args, IsArgumentExactMatch, IsParamsArgumentExactMatch, out signature))
            {
                return true;
            }

            return TryFindParamsMatch(args, IsArgumentMatchWithImplicitBag, IsParamsArgumentMatchWithImplicitBag, out signature);
        }

        /// <summary>
        /// Implicit match refers to those call site arguments that do not match the function signature arguments but can be treated
        /// as a BagOf.
        /// As a signature could have several params arguments, we need to compare them with call site arguments individually. 
        /// This method is analysing that scenario to answer the question of whether the current call site params arg can be matched
        /// to the current signature arg.
        /// E.g. f(allowedUsers: Bag): indicates that allowedUsers will be a Bag of Strings.
        /// Methods applied with the following call site arguments can match the signature:
        /// f(allowedUsers: string)
        /// f(allowedUsers: bag, allowedUsers: string)
        /// f(allowedUsers: bag, allowedUsers: string, allowedUsers: string, allowedUsers: bag)
        /// </summary>
        bool IsParamsArgumentMatchWithImplicitBag(FunctionArgument signatureArgument, FunctionArgument callSiteArgument)
        {
            // The call-site argument may be a single value or a bag, as long as the value types
            // agree and the params argument is BagOf.
            return IsParamsArgumentExactMatch(signatureArgument, callSiteArgument) || 
                   (signatureArgument.ValueType == callSiteArgument.ValueType && 
                    signatureArgument.ArgumentType == FunctionArgumentType.BagOf);
        }

        static bool IsArgumentExactMatch(FunctionArgument signatureArgument, FunctionArgument callSiteArgument)
        {
            return signatureArgument.Equals(callSiteArgument);
        }

        /// <summary>
        /// Only ArgumentType and ValueType are compared. The Multiple quantity of the params
        /// argument therefore does not stop a single call-site argument from matching.
        /// </summary>
        static bool IsParamsArgumentExactMatch(FunctionArgument signatureArgument, FunctionArgument callSiteArgument)
        {
            return callSiteArgument.ArgumentType == signatureArgument.ArgumentType && callSiteArgument.ValueType == signatureArgument.ValueType;
        }

        /// <summary>
        /// Implicit match refers to those call site arguments that do not match the function signature arguments but can be treated
        /// as a BagOf.
        /// E.g. f(allowedUsers: Bag): indicates that allowedUsers will be a Bag of Strings.
        /// Methods applied with in the following form match the signature having a Bag as an input argument:
        /// f(allowedUsers: string)
        /// f(allowedUsers: bag)
        /// </summary>
        static bool IsArgumentMatchWithImplicitBag(FunctionArgument signatureArgument, FunctionArgument callSiteArgument)
        {
            // Accepts any call-site argument kind when the value types agree and the signature
            // side is BagOf.
            return IsArgumentExactMatch(signatureArgument, callSiteArgument) ||
                (signatureArgument.ValueType == callSiteArgument.ValueType && 
                 signatureArgument.ArgumentType == FunctionArgumentType.BagOf);
        }

        /// <summary>
        /// Considers only fixed-arity signatures with exactly as many arguments as the call. The
        /// first compatible one in list order wins.
        /// </summary>
        bool TryFindArgumentMatch(FunctionArgument[] args, Func<FunctionArgument, FunctionArgument, bool> isCompatible, out FunctionSignature signature)
        {
            signature = null;

            for (int index = 0; index < signatures.Count; index++)
            {
                FunctionSignature potentialSignature = signatures[index];

                // Params signatures are left to TryFindParamsMatch.
                if (HasParamsArg(potentialSignature))
                {
                    continue;
                }

                bool potentialSignatureMatch = true;
                FunctionArgument[] signatureArguments = potentialSignature.Arguments;
                if (signatureArguments.Length != args.Length)
                {
                    continue;
                }

                for (int i = 0; i < signatureArguments.Length; i++)
                {
                    FunctionArgument signatureArgument = signatureArguments[i];
                    FunctionArgument callSiteArgument = args[i];

                    if (!isCompatible(signatureArgument, callSiteArgument))
                    {
                        potentialSignatureMatch = false;
                        break;
                    }
                }

                if (potentialSignatureMatch)
                {
                    signature = potentialSignature;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Among params signatures that accept every argument, picks the one with the most fixed
        /// arguments. Ties keep the earliest in list order because the comparison is strict.
        /// </summary>
        bool TryFindParamsMatch(FunctionArgument[] args,
            Func<FunctionArgument, FunctionArgument, bool> isCompatible,
            Func<FunctionArgument, FunctionArgument, bool> isParamsCompatible,
            out FunctionSignature signature)
        {
            // let's find the highest number matches consuming all the inputs
            signature = null;
            int bestScore = 0;

            foreach (FunctionSignature potentialSignature in signatures)
            {
                if (!HasParamsArg(potentialSignature)) continue;
                // All fixed arguments must be supplied, but the params part may receive none. E.g.
                // f(a, params b) takes one or more arguments.
                if (args.Length < potentialSignature.Arguments.Length - 1) continue;

                // we're dealing with params signatures here
                int numberOfNonParams = potentialSignature.Arguments.Length - 1;
                int potentialSignatureScore = 0;
                bool potentialSignatureMatch = true;
                FunctionArgument signatureParamsArgument;

                for (int i = 0; i < numberOfNonParams; i++)
                {
                    FunctionArgument signatureArgument = potentialSignature.Arguments[i];
                    FunctionArgument callSiteArgument = args[i];

                    if (!isCompatible(signatureArgument, callSiteArgument))
                    {
                        potentialSignatureMatch = false;
                        break;
                    }

                    // The final score equals the number of fixed arguments, since any mismatch
                    // drops the signature.
                    potentialSignatureScore++;
                }

                if (!potentialSignatureMatch)
                {
                    continue;
                }

                // The last argument is the params one, and every remaining call-site argument must
                // fit it.
                signatureParamsArgument = potentialSignature.Arguments.Last();

                for (int i = numberOfNonParams; i < args.Length; i++)
                {
                    FunctionArgument callSiteArgument = args[i];

                    if (!isParamsCompatible(signatureParamsArgument, callSiteArgument))
                    {
                        potentialSignatureMatch = false;
                        break;
                    }
                }

                if (!potentialSignatureMatch)
                {
                    continue;
                }
                // E.g. for args (string, string, string), f(params string) scores 0 and f(string,
                // params string) scores 1, so the latter is chosen. The null test lets a first
                // match with score 0 be taken.
                if (signature == null || potentialSignatureScore > bestScore)
                {
                    signature = potentialSignature;
                    bestScore = potentialSignatureScore;
                }
            }

            return signature != null;
        }

        bool HasParamsArg(FunctionSignature potentialSignature)
        {
            // A signature counts as params when its last argument has Multiple quantity.
            return potentialSignature.Arguments.LastOrDefault()?.ArgumentQuantity == FunctionArgumentQuantity.Multiple;
        }

        public override void Accept(ISymbolVisitor symbolVisitor)
        {
            symbolVisitor.Visit(this);
        }
    }
    /// <summary>
    /// Compares signatures by argument list only: same length and pairwise equal arguments in the
    /// same order.
    /// </summary>
    class FunctionInputArgumentEqualityComparer : IEqualityComparer<FunctionSignature>
    {
        public bool Equals(FunctionSignature x, FunctionSignature y)
        {
            // Null signatures throw rather than comparing as equal.
            if (x == null)
            {
                throw new ArgumentNullException(nameof(x));
            }
            if (y == null)
            {
                throw new ArgumentNullException(nameof(y));
            }

            // Signatures of different lengths are never equal.
            if (x.Arguments.Length < y.Arguments.Length) return false;
            if (x.Arguments.Length > y.Arguments.Length) return false;

            for (int i = 0; i < x.Arguments.Length; i++)
            {
                FunctionArgument xArgument = x.Arguments[i];
                FunctionArgument yArgument = y.Arguments[i];
                if (!xArgument.Equals(yArgument))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Order-sensitive, matching Equals. E.g. two arguments with hashes a and b give (13*7 +
        /// a)*7 + b, which wraps on overflow unless the build enables checked arithmetic.
        /// </summary>
        public int GetHashCode(FunctionSignature obj)
        {
            int hash = 13;
            foreach (FunctionArgument e in obj.Arguments)
            {
                hash = (hash * 7) + e.GetHashCode();
            }

            return hash;
        }
    }
}
