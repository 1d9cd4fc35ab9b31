/*
 * Marker attribute whose constructor accepts one string and keeps nothing from it.
 */
using System;

namespace A
{
    internal class AssemblyInfoAttribute : System.Attribute
    {
        public AssemblyInfoAttribute(string str)
        {
        }
    }
}
