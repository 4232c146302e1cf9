/*
 * Checks the com.ootii array helpers against list behaviour. RemoveAt takes the array by ref and
 * hands back a shorter one. Sort and Contains work on the array as it stands.
 */
using System.Linq;
using com.ootii.Collections;
using Xunit;

public class ArrayExtTests
{
    [Fact]
    public void RemoveAtSortAndContainWorkLikeAList()
    {
        var items = new[] { 5, 1, 4, 2, 3 };
        // Removing index 2 from {5, 1, 4, 2, 3} drops the 4, and the ref variable then holds the
        // four-element result.
        ArrayExt.RemoveAt(ref items, 2);
        Assert.Equal(new[] { 5, 1, 2, 3 }, items);
        items.Sort((a, b) => a.CompareTo(b));
        Assert.Equal(new[] { 1, 2, 3, 5 }, items);
        Assert.True(items.Contains(5));
        Assert.False(items.Contains(4));
    }

    [Fact]
    public void RemoveAtLeavesAnEmptyArrayOrABadIndexAlone()
    {
        var empty = new string[0];
        ArrayExt.RemoveAt(ref empty, 0);
        Assert.Empty(empty);
        var items = new[] { "a", "b" };
        var before = items;
        ArrayExt.RemoveAt(ref items, 2);
        ArrayExt.RemoveAt(ref items, -1);
        // Assert.Same shows that an index past the end, or below zero, leaves the variable on the
        // very same array.
        Assert.Same(before, items);
    }
}
