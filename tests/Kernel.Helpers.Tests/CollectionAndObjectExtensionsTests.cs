/*
 * Pins down two extension helpers by example: UnionTypes merges Type arrays by full name, and
 * CopyObjectProperties copies values between objects that share property names, even across
 * classes.
 */
using Kernel.Helpers.Extensions;

using System;

using Xunit;

namespace Kernel.Helpers.Tests
{
    public class CollectionAndObjectExtensionsTests
    {
        [Fact]
        public void UnionTypes_AppendsOnlyNewFullNames_AndKeepsDuplicatesOfFirst()
        {
            Type[] first = { typeof(string), typeof(string) };

            // Both string entries of first are kept; from the second array only int is new by full
            // name, so it alone is appended.
            Assert.Equal(new[] { typeof(string), typeof(string), typeof(int) }, first.UnionTypes(new[] { typeof(int), typeof(string) }));
            // A null array on either side yields the other array's contents.
            Assert.Equal(new[] { typeof(int) }, ((Type[])null).UnionTypes(new[] { typeof(int) }));
            Assert.Equal(first, first.UnionTypes(null));
        }

        public class Item
        {
            public string Name { get; set; }
            public string Code { get; set; }
            public int Size { get; set; }
            public string ReadOnly => "fixed";
        }

        public class Other
        {
            public string Name { get; set; }
            public long Size { get; set; }
            public string ReadOnly { get; set; }
        }

        [Fact]
        public void CopyObjectProperties_CopiesMatchingWritableNonNullProperties()
        {
            var dest = new Item { Name = "old", Code = "keep", Size = 1 };

            dest.CopyObjectProperties(new Item { Name = "new", Code = null, Size = 2 });
            Assert.Equal(("new", "keep", 2), (dest.Name, dest.Code, dest.Size));

            // Names after the source are excluded, so Name and Size keep "new" and 2 and only Code
            // changes.
            dest.CopyObjectProperties(new Item { Name = "other", Code = "x", Size = 3 }, nameof(Item.Name), nameof(Item.Size));
            Assert.Equal(("new", "x", 2), (dest.Name, dest.Code, dest.Size));

            var other = new Other { Size = 9 };
            // Name matches across types, int Size 2 does not replace long Size 9, and Item's
            // getter-only ReadOnly still serves as a source.
            other.CopyObjectProperties(dest);
            Assert.Equal(("new", 9L, "fixed"), (other.Name, other.Size, other.ReadOnly));

            dest.CopyObjectProperties(dest);
            dest.CopyObjectProperties(null);
            Assert.Equal(("new", "x", 2), (dest.Name, dest.Code, dest.Size));
        }
    }
}
