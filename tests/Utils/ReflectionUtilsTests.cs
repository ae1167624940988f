/*
 * Tests the ReflectionUtils extensions: enum descriptions from Display attributes or split names,
 * the cached EnumInfo list, property get and set helpers on closed generic types, a generated
 * copier, and queries about generic types.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Utils;
using Xunit;

namespace Tests.Utils
{
    public class ReflectionUtilsTests
    {
        private enum Format
        {
            [Display(Name = "Short film", Order = 2)] Short,
            FeatureLengthFilm,
        }

        public class Box<T>
        {
            public T Value { get; set; }
            public string Label { get; set; }
        }

        private class Names : List<string> { }

        [Fact]
        public void EnumsAreDescribedByDisplayNameElseBySplitName()
        {
            Assert.Equal("Short film", Format.Short.Description());
            // With no Display name, Description splits the Pascal-case name at each capital
            // letter.
            Assert.Equal("Feature Length Film", Format.FeatureLengthFilm.Description());

            var infos = EnumInfo<Format>.Infos;
            // EnumInfo differs from Description(): a member with no attribute keeps its raw name,
            // and Order is null where Display gives none.
            Assert.Equal(new[] { "Short film", "FeatureLengthFilm" }, infos.Select(i => i.Description));
            Assert.Equal(new int?[] { 2, null }, infos.Select(i => i.Order));
        }

        [Fact]
        public void SetValue2WorksOnEachConstructionOfAGenericType()
        {
            var boxInt = new Box<int>();
            var boxString = new Box<string>();
            // Box<int> and Box<string> each have their own PropertyInfo, so SetValue2 must work
            // for a value-type and a reference-type construction.
            typeof(Box<int>).GetProperty("Value").SetValue2<int>(boxInt, 5);
            typeof(Box<string>).GetProperty("Value").SetValue2<string>(boxString, "five");
            Assert.Equal(5, boxInt.Value);
            Assert.Equal("five", typeof(Box<string>).GetProperty("Value").GetValue2(boxString));
        }

        [Fact]
        public void CopierFillsOnlyEmptyReferencesButAllValues()
        {
            // The copier copies the members named in the anonymous type. Value, a value type, is
            // always overwritten (1 becomes 9), while Label already holds a string and is kept.
            var copy = ReflectionUtils.CreateCopier<Box<int>>(b => new { b.Value, b.Label });
            var to = new Box<int> { Value = 1, Label = "kept" };
            copy(new Box<int> { Value = 9, Label = "new" }, to);
            Assert.Equal(9, to.Value);
            Assert.Equal("kept", to.Label);
        }

        [Fact]
        public void TypeQueriesSeeThroughGenerics()
        {
            // Names derives from List<string>, so both the open base class and an open interface
            // it implements count; an unrelated generic does not.
            Assert.True(typeof(Names).IsSubClassOfGeneric(typeof(List<>)));
            Assert.True(typeof(Names).IsSubClassOfGeneric(typeof(IEnumerable<>)));
            Assert.False(typeof(Names).IsSubClassOfGeneric(typeof(Box<>)));
            // The element type comes from the generic enumerable that Names implements, so it is
            // string.
            Assert.Equal(typeof(string), typeof(Names).GetEnumerableType());
            // For Nullable<int> the helper returns the wrapped type, int.
            Assert.Equal(typeof(int), typeof(int?).GetNullableType());
        }
    }
}
