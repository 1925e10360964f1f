/*
 * Predicate delegates for filtering methods and types found through reflection.
 */
using System;
using System.Reflection;

namespace LunarConsolePluginInternal
{
    public delegate bool ListMethodsFilter(MethodInfo method);
    public delegate bool ReflectionTypeFilter(Type type);
}
