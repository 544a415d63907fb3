/*
 * xUnit tests for ReplaceFilter and FilterController, both of which change the given list of lines
 * in place rather than returning a new one. They fix the order in which replacements and filters
 * are applied and show that a duplicate key is rejected.
 */
using System;
using System.Collections.Generic;
using CommonUtil;
using Xunit;

namespace CommonUtil.Tests
{
    public class FilterTests
    {
        [Fact]
        public void ReplaceFilterReplacesEveryOccurrenceInPlace()
        {
            ReplaceFilter filter = new ReplaceFilter();
            filter.Add("old", "new");
            List<string> lines = new List<string> { "old and old", "none", "old" };

            filter.DoFilter(lines);

            Assert.Equal(new List<string> { "new and new", "none", "new" }, lines);
        }

        [Fact]
        public void ReplaceFilterReplacementsBuildOnEachOther()
        {
            ReplaceFilter filter = new ReplaceFilter();
            filter.Add("a", "b");
            filter.Add("b", "c");
            List<string> lines = new List<string> { "ab" };

            // Replacements run in the order they were added over the whole line: "ab" becomes "bb"
            // after a→b, then "cc" after b→c.
            filter.DoFilter(lines);

            Assert.Equal(new List<string> { "cc" }, lines);
        }

        [Fact]
        public void ReplaceFilterRejectsDuplicateKey()
        {
            ReplaceFilter filter = new ReplaceFilter();
            filter.Add("a", "b");

            // A second Add with an existing key throws instead of replacing the earlier value.
            Assert.Throws<ArgumentException>(() => filter.Add("a", "c"));
        }

        [Fact]
        public void FilterControllerRunsFiltersInOrder()
        {
            ReplaceFilter xToY = new ReplaceFilter();
            xToY.Add("x", "y");
            ReplaceFilter yToZ = new ReplaceFilter();
            yToZ.Add("y", "z");
            FilterController controller = new FilterController();
            // Filters run in the order they were added: yToZ turns "xy" into "xz", then xToY gives
            // "yz"; the reverse order would give "zz".
            controller.addFilter(yToZ);
            controller.addFilter(xToY);
            List<string> lines = new List<string> { "xy" };

            controller.DoFilter(lines);

            Assert.Equal(new List<string> { "yz" }, lines);
        }

        [Fact]
        public void FilterControllerWithoutFiltersKeepsLines()
        {
            List<string> lines = new List<string> { "keep", "these" };

            // With no filters added, the lines come back unchanged.
            new FilterController().DoFilter(lines);

            Assert.Equal(new List<string> { "keep", "these" }, lines);
        }
    }
}
