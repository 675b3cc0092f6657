/*
 * Try-style access to a build date: it returns success and the date.
 */
using System;

namespace Cydetra.Enforcer.License;

internal interface IBuildDateProvider
{
    bool TryGetBuildDate(out DateTime buildDate);
}
