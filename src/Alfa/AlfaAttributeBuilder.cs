/*
 * Turns the attribute symbols in a symbol table into policy attributes keyed by fully qualified
 * name, and reports each problem found along the way to the compiler services. BuildAttributes
 * makes two passes over the same symbols. The first groups every attribute by its category name
 * and id. The second resolves each attribute's value type, category and, for structured
 * attributes, its structured type, and keeps only attributes whose group has a single member.
 * Resolving a category or type records a reference on the found symbol, and duplicate errors are
 * reported after both passes. SetSymbols must be called first, since BuildAttributes reads
 * SymbolTable directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cydetra.Enforcer.Alfa.Compiler;
using Cydetra.Enforcer.Alfa.Compiler.Symbols;
using Cydetra.Enforcer.PAP;
using Cydetra.Enforcer.PolicyModels;

namespace Cydetra.Enforcer.Alfa;

class AlfaAttributeBuilder
{
    /// <summary>
    /// Receives every error raised while building; the constructor rejects null.
    /// </summary>
    private readonly IAlfaCompilerServices compilerServices;

    public AlfaAttributeBuilder(IAlfaCompilerServices compilerServices)
    {
        this.compilerServices = compilerServices ?? throw new ArgumentNullException(nameof(compilerServices));
    }

    /// <summary>
    /// Returns the builder itself so that the call can be chained into BuildAttributes.
    /// </summary>
    public AlfaAttributeBuilder SetSymbols(ISymbolTable symbols)
    {
        SymbolTable = symbols;
        return this;
    }
    public ISymbolTable SymbolTable { get; private set; }

    /// <summary>
    /// Build policy attributes.
    /// </summary>
    public Dictionary<string, AlfaPolicyAttribute> BuildAttributes()
    {
        // Groups symbols by KeyFor, for example category "cat" and id "x" give "cat-x". The key
        // uses the category name as written, so two spellings that resolve to the same category
        // land in separate groups.
        var declaredAttributesByIdAndCategoryKey = new Dictionary<string, IList<AttributeSymbol>>();

        var foundAttributes = new Dictionary<string, AlfaPolicyAttribute>();
        // This pass must finish before the next loop starts, because IsUniqueAttribute only gives
        // a correct answer once every declaration has been grouped.
        foreach (var item in SymbolTable.GetAll().OfType<AttributeSymbol>())
        {
            IdentifyNonUniqueAttributeIds(declaredAttributesByIdAndCategoryKey, item);
        }

        foreach (var item in SymbolTable.GetAll().OfType<AttributeSymbol>())
        {
            // The checks short-circuit in order. An unrecognised type stops before the category
            // lookup, so that symbol gets no category error and adds no category reference. A
            // duplicate still goes through type and category resolution, which records references
            // and may log errors, before it is dropped.
            if (TryGetAttributeType(item, out var valueType) && TryFindCategory(item, out var categoryReference) && !string.IsNullOrWhiteSpace(categoryReference.Value) &&
                IsUniqueAttribute(declaredAttributesByIdAndCategoryKey, item))
            {
                // Keeps the first attribute seen for a fully qualified name, so Add below cannot
                // throw on a repeated name.
                if (foundAttributes.ContainsKey(item.FullyQualifiedName))
                    continue;

                AlfaPolicyAttribute attr;
                if (valueType == PolicyValueType.Structured)
                {
                    // The cast relies on every symbol with a Structured value type being a
                    // StructuredAttributeSymbol; any other symbol would throw InvalidCastException
                    // here.
                    var structuredAttribute = (StructuredAttributeSymbol) item;
                    if (!TryFindStructuredType(structuredAttribute, item, out var structuredType))
                        continue;

                    // Stores the resolved type on the symbol itself as well as on the new
                    // attribute.
                    structuredAttribute.TypeSymbol = structuredType;
                    attr = new AlfaPolicyStructuredAttribute(item.Id, structuredType.Fields, categoryReference.Value, item.FullyQualifiedName) { TypeSymbol = structuredType };
                }
                else
                {
                    attr = new AlfaPolicyAttribute(item.Id, valueType, categoryReference.Value, item.FullyQualifiedName);
                }

                foundAttributes.Add(item.FullyQualifiedName, attr);
            }
        }

        // Every member of a colliding group gets its own error. Two declarations sharing "cat-x"
        // produce two errors, one at each declaration.
        ReportErrorsForNonUniqueAttributeIds(declaredAttributesByIdAndCategoryKey);

        return foundAttributes;
    }

    private bool TryFindCategory(AttributeSymbol attributeSymbol, out CategorySymbol categorySymbol)
    {
        categorySymbol = null;
        // Without a category name, no lookup is attempted.
        if (attributeSymbol.CategoryName == null)
        {
            compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, $"Attribute category value is missing");
            return false;
        }
        // Looks the name up relative to the attribute's namespace. Exactly one category must
        // match: none gives "Undefined", and two or more give "Ambiguous" with every match listed.
        var categories = SymbolTable.Find(attributeSymbol.CategoryName, attributeSymbol.NamespaceInfo).OfType<CategorySymbol>().ToArray();
        if (categories.Length == 0)
        {
            compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, $"Undefined category: {attributeSymbol.CategoryName}");
            return false;
        }
        if (categories.Length > 1)
        {
            var categoryNames = string.Join(", ", categories.Select(c => c.FullyQualifiedName));
            compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, $"Ambiguous category reference {attributeSymbol.CategoryName}, multiple matches found: {categoryNames}");
            return false;
        }
        categorySymbol = categories.Single();
        // The reference is recorded at the span where the category name is written, not at the
        // whole attribute declaration.
        categorySymbol.AddReference(attributeSymbol.File, attributeSymbol.CategoryReferenceRange.Start, attributeSymbol.CategoryReferenceRange.End, attributeSymbol);
        return true;
    }

    private bool TryFindStructuredType(StructuredAttributeSymbol structuredAttribute, AttributeSymbol attributeSymbol, out StructuredTypeSymbol structuredType)
    {
        structuredType = null;
        // Follows the same rule as TryFindCategory: exactly one structured type must match. A
        // match is then recorded as a reference at the type name's span.
        var foundTypes = SymbolTable.Find(structuredAttribute.TypeName, attributeSymbol.NamespaceInfo).OfType<StructuredTypeSymbol>().ToArray();
        if (foundTypes.Length == 0)
        {
            compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, $"Type {structuredAttribute.TypeName} is not defined.");
            return false;
        }
        if (foundTypes.Length > 1)
        {
            var typeNames = string.Join(",", foundTypes.Select(mt => mt.FullyQualifiedName));
            compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, $"Ambiguous type reference {structuredAttribute.TypeName}, multiple matches found: {typeNames}");
            return false;
        }

        structuredType = foundTypes[0];
        structuredType.AddReference(structuredAttribute.File, structuredAttribute.TypeReferenceRange.Start, structuredAttribute.TypeReferenceRange.End, structuredAttribute);
        return true;
    }

    private bool IsUniqueAttribute(Dictionary<string, IList<AttributeSymbol>> declaredAttributesByIdAndCategoryKey, AttributeSymbol attributeSymbol)
    {
        string key = KeyFor(attributeSymbol);
        // After the first pass, this is true only when this symbol is the single member of its
        // group. A key with no group also counts as unique.
        if (declaredAttributesByIdAndCategoryKey.TryGetValue(key, out IList<AttributeSymbol> attributesWithMatchingId))
            return attributesWithMatchingId.Count == 1 && attributesWithMatchingId.Contains(attributeSymbol);

        return true;
    }

    private void IdentifyNonUniqueAttributeIds(Dictionary<string, IList<AttributeSymbol>> declaredAttributesById, AttributeSymbol attributeSymbol)
    {
        string key = KeyFor(attributeSymbol);
        if (declaredAttributesById.TryGetValue(key, out IList<AttributeSymbol> attributesWithMatchingId))
            attributesWithMatchingId.Add(attributeSymbol);
        else
            declaredAttributesById.Add(key, new List<AttributeSymbol> { attributeSymbol });
    }

    private static string KeyFor(AttributeSymbol attributeSymbol)
    {
        return $"{attributeSymbol.CategoryName}-{attributeSymbol.Id}";
    }

    private void ReportErrorsForNonUniqueAttributeIds(Dictionary<string, IList<AttributeSymbol>> declaredAttributesById)
    {
        foreach (var matchingAttributes in declaredAttributesById)
        {
            if (matchingAttributes.Value.Count > 1)
            {
                foreach (var attributeSymbol in matchingAttributes.Value)
                {
                    compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, $"Attribute is not unique. {attributeSymbol.FullyQualifiedName} has id '{attributeSymbol.Id}' and category '{attributeSymbol.CategoryName}'.  This combination is in use by other attributes.");
                }
            }
        }
    }

    private bool TryGetAttributeType(AttributeSymbol attributeSymbol, out PolicyValueType result)
    {
        // Maps the declared type token to a PolicyValueType. A token the helper does not know
        // becomes an error, and the attribute is skipped.
        if (!TokenToValueTypeHelper.TryGetValue(attributeSymbol.TypeToken, out result))
        {
            string msg = $"Unrecognised attribute type in declaration for '{attributeSymbol.FullyQualifiedName}'";
            compilerServices.AddError(attributeSymbol.File, attributeSymbol.Start, attributeSymbol.End, msg);
            return false;
        }
        return true;
    }
}
