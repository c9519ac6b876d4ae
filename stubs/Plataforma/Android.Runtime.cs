// Stand-in for Xamarin's Android.Runtime and Android.Icu.Text (no Android here): the attribute and id hook the generated code names.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Icu.Text
{
    public class CaseMap
    {
        CaseMap() { }
    }
}
