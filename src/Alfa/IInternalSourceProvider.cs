/*
 * Supplies source text as a string through one method.
 */
namespace Cydetra.Enforcer.Alfa;

internal interface IInternalSourceProvider
{
    string GetSource();
}
