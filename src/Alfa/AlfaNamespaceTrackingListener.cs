/*
 * Tracks the current namespace path and its imported namespaces while an ANTLR walk passes over an
 * ALFA parse tree. Each named namespace pushes a frame whose path is the enclosing path joined by
 * a dot and whose imports start as copies of the enclosing frame's imports, and its exit pops that
 * frame. Imports are added to the top frame only, so they reach nested namespaces entered
 * afterwards but not the enclosing one. Subclasses hook in through OnNamespaceFound,
 * VerifyNamespace and VerifyNamespaceImport.
 */
using Alfa.Parser;

using Antlr4.Runtime;

using System.Collections.Generic;
using System.Linq;

namespace Cydetra.Enforcer.Alfa;

class AlfaNamespaceTrackingListener : AlfaBaseListener
{
    protected readonly Stack<FullyQualifiedIdentifierPath> identifierPathStack =
        new Stack<FullyQualifiedIdentifierPath>();

    /// <summary>
    /// Outside any named namespace the path is the empty string and there are no imports.
    /// </summary>
    public string CurrentIdentifierPath => identifierPathStack.Count > 0 ? identifierPathStack.Peek().IdentifierPath : "";
    public IEnumerable<string> CurrentNamespaceImports => identifierPathStack.Count > 0 ? identifierPathStack.Peek().ImportedNamespacesInScope : Enumerable.Empty<string>();


    public NamespaceInfo NamespaceInfo() => new NamespaceInfo(CurrentIdentifierPath, CurrentNamespaceImports);

    protected virtual void OnNamespaceFound(string ns)
    {
    }

    /// <summary>
    /// Null or empty names push nothing, and the matching ExitNamespace pops nothing either.
    /// </summary>
    protected void PushNamespaceStack(string ns, bool isNamespaceDeclaration = false)
    {
        if (string.IsNullOrEmpty(ns)) return;

        // The enclosing imports are read before the push, because afterwards Peek returns the new
        // frame.
        var prevImports = Enumerable.Empty<string>();

        if (identifierPathStack.Count > 0)
            prevImports = identifierPathStack.Peek().ImportedNamespacesInScope;

        if (!string.IsNullOrEmpty(CurrentIdentifierPath))
        {
            // For example, entering namespace "c" while inside "a.b" pushes the path "a.b.c".
            var newNs = $"{CurrentIdentifierPath}.{ns}";

            identifierPathStack.Push(new FullyQualifiedIdentifierPath(newNs));
            if (isNamespaceDeclaration)
                OnNamespaceFound(newNs);
        }
        else
        {
            identifierPathStack.Push(new FullyQualifiedIdentifierPath(ns));
            if (isNamespaceDeclaration)
                OnNamespaceFound(ns);
        }

        ICollection<string> imports = identifierPathStack.Peek().ImportedNamespacesInScope;

        foreach (string import in prevImports)
        {
            imports.Add(import);
        }
    }

    protected void PopNamespaceStack()
    {
        if (identifierPathStack.Count > 0)
        {
            identifierPathStack.Pop();
        }
    }

    public override void EnterNamespace(AlfaParser.NamespaceContext context)
    {
        VerifyNamespace(context);

        PushNamespaceStack(context.namespaceIdentifierDeclaration()?.completeNamespaceIdentifierDeclaration()?.IDENTIFIER()?.GetText(),
            isNamespaceDeclaration: true);

        base.EnterNamespace(context);
    }

    protected virtual void VerifyNamespace(AlfaParser.NamespaceContext context)
    {
    }

    public override void ExitNamespace(AlfaParser.NamespaceContext context)
    {
        // The identifier is re-read with the same null checks as on entry, so a frame is popped
        // only when entry pushed one.
        if (!string.IsNullOrEmpty(context.namespaceIdentifierDeclaration()?.completeNamespaceIdentifierDeclaration()?.IDENTIFIER()?.GetText()))
        {
            PopNamespaceStack();
        }
        base.ExitNamespace(context);
    }

    public override void EnterImportNamespace(AlfaParser.ImportNamespaceContext context)
    {
        VerifyNamespaceImport(context);

        // Requires an enclosing named namespace: with an empty stack Peek throws
        // InvalidOperationException.
        FullyQualifiedIdentifierPath current = identifierPathStack.Peek();

        string? importedNs = context.namespaceIdentifierReference()
            ?.completeNamespaceIdentifierReference()
            ?.IDENTIFIER()
            ?.GetText();

        // An import without an identifier returns before the base call.
        if (importedNs is null)
            return;

        // A wildcard import of "x.y" is stored as "x.y.*".
        importedNs += context.WILDCARD() is null ? string.Empty : ".*";

        current.ImportedNamespacesInScope.Add(importedNs!);
        base.EnterImportNamespace(context);
    }

    protected virtual void VerifyNamespaceImport(AlfaParser.ImportNamespaceContext context)
    {
    }

    protected class FullyQualifiedIdentifierPath
    {
        public FullyQualifiedIdentifierPath(string path)
        {
            IdentifierPath = path;
            ImportedNamespacesInScope = new List<string>();
        }

        public string IdentifierPath { get; }
        /// <summary>
        /// Counters start at 0 in every new frame, so they restart for each namespace.
        /// </summary>
        public int NextAnonymousPolicySuffix { get; set; } = 0;
        public int NextAnonymousPolicySetSuffix { get; set; } = 0;

        public ICollection<string> ImportedNamespacesInScope { get; }

        public override string ToString()
        {
            return $"{IdentifierPath} Imports: {string.Join(", ", ImportedNamespacesInScope)}";
        }
    }
}
