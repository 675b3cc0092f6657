using System;
using System.Collections.Generic;

namespace Cydetra.Enforcer.Alfa.CodeCompletionCore;

/// <summary>
/// Collection of candidates.
/// </summary>
internal class CandidatesCollection : IEquatable<CandidatesCollection>
{
    /// <summary>
    /// Candidate tokens.
    /// </summary>
    internal IDictionary<int, IList<int>> Tokens { get; } = new Dictionary<int, IList<int>>();

    /// <summary>
    /// Rule candidates.
    /// </summary>
    internal IDictionary<int, CandidateRule> Rules { get; } = new Dictionary<int, CandidateRule>();

    /// <summary>
    /// Default constructor.
    /// </summary>
    public CandidatesCollection()
    {
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="other">Other candidates collection to copy from.</param>
    public CandidatesCollection(CandidatesCollection other)
    {
        // The entries go into this instance's own dictionaries, but each token list value is the
        // same list object as in the source.
        foreach (var e in other.Tokens) Tokens.Add(e);
        foreach (var e in other.Rules) Rules.Add(e);
    }

    /// <summary>
    /// Clears the collection.
    /// </summary>
    public void Clear()
    {
        Tokens.Clear();
        Rules.Clear();
    }

    /// <summary>
    /// Equality check.
    /// </summary>
    /// <param name="other">Other candidate collection to compare with.</param>
    /// <returns>Is equal.</returns>
    public bool Equals(CandidatesCollection other)
    {
        if (other == null) return false;
        if (ReferenceEquals(this, other)) return true;

        // object.Equals on the dictionaries compares references, not contents, so a collection
        // made with the copy constructor compares unequal to its source.
        return Equals(Tokens, other.Tokens) && Equals(Rules, other.Rules);
    }

    /// <summary>
    /// Equality check.
    /// </summary>
    /// <param name="obj">Object to compare with.</param>
    /// <returns>Is equal.</returns>
    public override bool Equals(object obj)
    {
        if (obj == null) return false;
        if (ReferenceEquals(this, obj)) return true;
        if (obj.GetType() != GetType()) return false;
        return Equals((CandidatesCollection)obj);
    }

    /// <summary>
    /// Gets the hash code.
    /// </summary>
    public override int GetHashCode()
    {
        unchecked
        {
            // Hashes the dictionary references, matching Equals; unchecked lets the multiply by
            // 397 wrap on overflow.
            return ((Tokens != null ? Tokens.GetHashCode() : 0) * 397) ^ (Rules != null ? Rules.GetHashCode() : 0);
        }
    }
}
