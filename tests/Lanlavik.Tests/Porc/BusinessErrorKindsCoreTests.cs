/*
 * Uses reflection to read every public static int in BusinessErrorKindsCore and in its public
 * nested types, at any depth. It fails when two of these share a value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Lanlavik.Porc.Core;
using Xunit;

namespace Lanlavik.Tests.Porc
{
    public class BusinessErrorKindsCoreTests
    {
        // A violation is told apart by its error id: no two errors of the Porc core share one.
        [Fact]
        public void NoTwoCoreErrorsShareAnId()
        {
            // Each group holds the names sharing one value. A failure lists them joined by " = ".
            var shared = Ids(typeof(BusinessErrorKindsCore)).GroupBy(pair => pair.Value).Where(group => group.Count() > 1)
                .Select(group => string.Join(" = ", group.Select(pair => pair.Key)));

            Assert.Empty(shared);
        }

        private static IEnumerable<KeyValuePair<string, int>> Ids(Type type)
        {
            // Each name is the declaring type's short name plus the field name, not the full
            // nesting path. GetNestedTypes is applied again to every nested type, so deeper levels
            // are read too.
            return type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly).Where(field => field.FieldType == typeof(int))
                .Select(field => new KeyValuePair<string, int>(type.Name + "." + field.Name, (int)field.GetValue(null)))
                .Concat(type.GetNestedTypes(BindingFlags.Public).SelectMany(Ids));
        }
    }
}
