// Replacement for the MagicOnion client library: marks a generated client, which is not a service
// or hub of its own.
using System;

namespace MagicOnion
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method)]
    public sealed class IgnoreAttribute : Attribute
    {
    }
}
