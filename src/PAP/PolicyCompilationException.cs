/*
 * Reports a failed policy compile, either with the collected errors and warnings or wrapping an
 * exception the compiler threw; in the wrapping case, Errors and Warnings stay empty lists.
 */
using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.PAP;

public class PolicyCompilationException : Exception
{
    public IEnumerable<PolicyCompilationIssue> Errors { get; } = new List<PolicyCompilationIssue>();
    public IEnumerable<PolicyCompilationIssue> Warnings { get; } = new List<PolicyCompilationIssue>();

    public PolicyCompilationException(
        IEnumerable<PolicyCompilationIssue> errors,
        IEnumerable<PolicyCompilationIssue> warnings) : base("Policy failed to compile with compilation errors")
    {
        Errors = errors;
        Warnings = warnings;
    }

    public PolicyCompilationException(Exception inner)
        : base("Policy failed to compile, compiler throw an exception", inner)
    {
        
    }
}
