// Stand-in for the maker's enum extension that reads the [AttachBinderData] label of a member.
using System;
using System.Reflection;

namespace Pro.Common
{
    public static class AttachBinderDataExtensions
    {
        /// <summary>The member's label; its name when it has none.</summary>
        public static string GetAttachBinderData(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            return field?.GetCustomAttribute<AttachBinderDataAttribute>()?.Label ?? value.ToString();
        }
    }
}
