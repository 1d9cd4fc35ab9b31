using System;
using System.Reflection;
using Xunit;

namespace Tests.ElteNex
{
    /// <summary>The rule wizard's native half resolves the add-in's assemblies for the host.</summary>
    public class RuleBridgeTests
    {
        [Fact]
        public void AnAssemblyAskedForByItsSimpleNameAloneIsLeftToTheRuntime()
        {
            // XAML and Assembly.Load ask by simple name, with no version, culture or key part.
            MethodInfo resolve = Assembly.Load("RuleBridge").GetType("Module1")
                .GetMethod("ResolveEventHandlerForGUIAddon", BindingFlags.NonPublic | BindingFlags.Static);
            Assert.Null(resolve.Invoke(null, new object[] { null, new ResolveEventArgs("NoSuchAddIn") }));
        }
    }
}
