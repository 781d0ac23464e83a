/*
 * Attribute that tags a class or method with an AccessRole; several can be stacked on the same
 * target, one role each.
 */
using System;

namespace BRIVATIA.Bend.Shared
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public sealed class AccessRoleAttribute : Attribute
    {
        public AccessRole Role { get; }

        public AccessRoleAttribute(AccessRole role)
        {
            Role = role;
        }
    }
}
