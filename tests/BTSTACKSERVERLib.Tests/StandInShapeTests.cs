using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace BTSTACKSERVERLib.Tests
{
    // 003 is built against the managed stand-in of BtwHeadsetIfClass off Windows and against this
    // interop library on Windows: both must offer the same members and delegates.
    public class StandInShapeTests
    {
        /// <summary>
        /// Builds a comparable text from full type names and parameter names, so a renamed
        /// parameter or a changed ref parameter type makes the shapes differ.
        /// </summary>
        static string Describe(MethodInfo method)
        {
            return method.ReturnType.FullName + " " + method.Name + "(" + string.Join(", ", method.GetParameters().Select(p => p.ParameterType.FullName + " " + p.Name)) + ")";
        }

        [Fact]
        public void StandInHasTheShapeOfTheInteropClass()
        {
            string path = typeof(StandInShapeTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "StandInPath").Value;
            // Loading from bytes gives a separate assembly even if its identity matches the
            // interop one; NotSame guards against comparing the interop library with itself.
            Assembly standIn = Assembly.Load(File.ReadAllBytes(path));
            Assembly interop = typeof(BtwHeadsetIfClass).Assembly;
            Assert.NotSame(interop, standIn);

            Type[] interopTypes = new[] { typeof(BtwHeadsetIfClass) }.Concat(interop.GetTypes().Where(t => t.Name.StartsWith("_IBtwHeadsetIfEvents_") && t.Name.EndsWith("EventHandler"))).ToArray();
            // The class plus fifteen delegate types make 16, so a missing or extra delegate fails
            // here before any shape is compared.
            Assert.Equal(16, interopTypes.Length);
            foreach (Type interopType in interopTypes)
            {
                Type standInType = standIn.GetType(interopType.FullName, true);
                // DeclaredOnly leaves out inherited members, so for delegates only their own
                // methods such as Invoke are compared. Sorting makes member order irrelevant.
                Func<Type, string[]> members = t => t.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(Describe).OrderBy(s => s).ToArray();
                Assert.Equal(members(interopType), members(standInType));
            }
        }
    }
}
