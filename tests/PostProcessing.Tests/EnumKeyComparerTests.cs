/*
 * Checks that a Dictionary built with EnumKeyComparer finds, misses and rejects enum keys by their
 * value.
 */
using System;
using System.Collections.Generic;
using UnityEngine.Rendering.PostProcessing;
using Xunit;

namespace PostProcessing.Tests
{
    public class EnumKeyComparerTests
    {
        [Fact]
        public void KeysOfEqualValueFindTheSameEntry()
        {
            var entries = new Dictionary<KeyKind, string>(new EnumKeyComparer());
            entries.Add((KeyKind)1, "one");
            entries.Add((KeyKind)2, "two");

            Assert.Equal("two", entries[(KeyKind)2]);
            Assert.False(entries.ContainsKey((KeyKind)3));
            // A duplicate value throws ArgumentException, as Dictionary.Add does.
            Assert.Throws<ArgumentException>(() => entries.Add((KeyKind)1, "again"));
        }
    }
}
